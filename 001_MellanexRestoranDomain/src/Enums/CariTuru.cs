namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Cari hesabın türünü ifade eder.
/// </summary>
public enum CariTuru
{
    /// <summary>
    /// Müşteri.
    /// </summary>
    Musteri = 1,

    /// <summary>
    /// Tedarikçi.
    /// </summary>
    Tedarikci = 2
}
