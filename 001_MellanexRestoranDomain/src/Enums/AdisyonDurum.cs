namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Adisyonun durumunu ifade eder.
/// </summary>
public enum AdisyonDurum
{
    /// <summary>
    /// Açık adisyon.
    /// </summary>
    Acik = 1,

    /// <summary>
    /// Ödenmiş adisyon.
    /// </summary>
    Odendi = 2,

    /// <summary>
    /// İptal edilmiş adisyon.
    /// </summary>
    Iptal = 3,

    /// <summary>
    /// Başka bir adisyonla birleştirilmiş adisyon.
    /// </summary>
    Birlestirildi = 4
}
