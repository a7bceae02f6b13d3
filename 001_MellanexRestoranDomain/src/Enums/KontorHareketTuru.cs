namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Kontör hareketinin türü.
/// </summary>
public enum KontorHareketTuru
{
    /// <summary>
    /// Kontör yükleme.
    /// </summary>
    Yukleme = 1,

    /// <summary>
    /// Kontör tahsisi.
    /// </summary>
    Tahsis = 2,

    /// <summary>
    /// Kontör düşümü.
    /// </summary>
    Dusum = 3,

    /// <summary>
    /// Kontör iadesi.
    /// </summary>
    Iade = 4
}
