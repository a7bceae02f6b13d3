/*
 * Asynchronous contract to a remote QR menu server; every member takes the server address and a
 * cancellation token. KayitOlAsync alone takes lisansAnahtari and a yenile flag, while all the
 * others take gizliAnahtar.
 */
using Mellanex.Restoran.Application.Dtos.QrMenu;

namespace Mellanex.Restoran.Application.Abstractions.QrMenu;

public interface IQrMenuSunucuIstemcisi
{
    Task<QrKayitYaniti> KayitOlAsync(string sunucuAdresi, string lisansAnahtari, QrKayitIstegi kayit, bool yenile, CancellationToken iptal);
    Task<QrGonderimYaniti> MenuGonderAsync(string sunucuAdresi, string gizliAnahtar, QrMenuPaketi paket, CancellationToken iptal);
    /// <summary>
    /// Sends raw image bytes paired with a caller-supplied hash and returns no result.
    /// </summary>
    Task GorselYukleAsync(string sunucuAdresi, string gizliAnahtar, string hash, byte[] icerik, CancellationToken iptal);
    Task<QrGonderimYaniti> YayinaAlAsync(string sunucuAdresi, string gizliAnahtar, long surum, CancellationToken iptal);
    Task YayindanKaldirAsync(string sunucuAdresi, string gizliAnahtar, CancellationToken iptal);
    /// <summary>
    /// Both fetch methods take a long sonSira and return read-only lists.
    /// </summary>
    Task<IReadOnlyList<QrSinyalMesaji>> OlaylariGetirAsync(string sunucuAdresi, string gizliAnahtar, long sonSira, CancellationToken iptal);
    Task<IReadOnlyList<QrSiparisKaydi>> SiparisleriGetirAsync(string sunucuAdresi, string gizliAnahtar, long sonSira, CancellationToken iptal);
    Task SiparisAlindiAsync(string sunucuAdresi, string gizliAnahtar, Guid siparisId, CancellationToken iptal);
    /// <summary>
    /// The validity is given in whole minutes as an int.
    /// </summary>
    Task<QrGarsonJetonYaniti> GarsonJetonuUretAsync(string sunucuAdresi, string gizliAnahtar, string masaNo, int gecerlilikDakikasi, CancellationToken iptal);
    Task GarsonAtandiAsync(string sunucuAdresi, string gizliAnahtar, string masaNo, string garsonAdi, CancellationToken iptal);
}
