namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Kategori düğmelerinin ekrandaki konumu.
/// </summary>
public enum KategoriKonumu
{
    /// <summary>
    /// Üst şerit.
    /// </summary>
    Ust = 1,

    /// <summary>
    /// Soldaki dikey şerit.
    /// </summary>
    Sol = 2,

    /// <summary>
    /// Sağdaki dikey şerit.
    /// </summary>
    Sag = 3,

    /// <summary>
    /// Alt şerit.
    /// </summary>
    Alt = 4
}
