namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>
/// Teslimat ödeme kontrolünün döndürdüğü durumlar.
/// </summary>
public enum TeslimatOdemeHatasi
{
    /// <summary>
    /// Yok is implicitly zero, so a default result means no error.
    /// </summary>
    Yok,

    OdemeZorunlu,

    OnOdemeliOdemeAlinmaz,

    SatirGecersiz,

    SatirSiniri,

    ToplamUyusmuyor,

    TipBulunamadi,

    CariKabulEdilmez
}
