using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>Kurye atama adayı.</summary>
public sealed record KuryeAdayi(
    Guid KuryeId,
    KuryeDurumu Durum,
    int AcikTeslimatSayisi,
    int EnCokEszamanliPaket,
    double? Enlem,
    double? Boylam,
    DateTime? SonAtamaTarihi);
