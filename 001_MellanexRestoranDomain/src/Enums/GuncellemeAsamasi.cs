namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Güncellemenin bulunduğu aşama.
/// </summary>
public enum GuncellemeAsamasi
{
    /// <summary>Hiçbir güncelleme yok.</summary>
    Bosta = 0,
    /// <summary>
    /// The implicit values follow Bosta = 0, running from Indiriliyor = 1 to Hata = 5. Inserting a
    /// member shifts every later number.
    /// </summary>
    Indiriliyor,
    Dogrulaniyor,
    Aciliyor,
    Kuruluyor,
    Hata
}
