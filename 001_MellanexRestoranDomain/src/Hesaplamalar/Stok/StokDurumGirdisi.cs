using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Hesaplamalar.Stok;

/// <summary>
/// Bir stok kaleminin uyarı/rapor değerlendirmesi için gereken bütün değerleri
/// tek nesnede toplar.
/// </summary>
/// <remarks>Hesaplayıcılar bu tipi alır; veritabanı tipi bilmezler.</remarks>
public sealed record StokDurumGirdisi(
    decimal MevcutMiktar,
    decimal YoldakiMiktar,
    decimal KritikSeviye,
    decimal MaksimumSeviye,
    int TedarikSuresiGun,
    SiparisPlani Plan,
    decimal TuketimToplami,
    decimal FireToplami,
    DateTime? SonHareketTarihi,
    DateTime? EnYakinSkt,
    DateTime Simdi);
