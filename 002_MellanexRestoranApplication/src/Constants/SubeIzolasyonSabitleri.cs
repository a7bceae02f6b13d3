namespace Mellanex.Restoran.Application.Constants;

/// <summary>Şube izolasyonunda kullanılan denetleyici ve yöntem listeleri.</summary>
public static class SubeIzolasyonSabitleri
{
    /// <summary>Veri kayıtları taşıyan, şube filtresi zorunlu denetleyiciler.</summary>
    public static readonly IReadOnlySet<string> OperasyonelDenetleyiciler =
        new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Adisyonlar", "KasaOturumlari", "KasaHareketler",
            "Teslimatlar", "QrSiparisleri", "PazarYeriSiparisleri",
            "KdsKuyrug", "Fisler", "CariHesaplar",
        };

    /// <summary>Yalnız okuma yöntemleri.</summary>
    public static readonly IReadOnlySet<string> OkumaYontemleri =
        new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "GET", "HEAD", "OPTIONS" };
}
