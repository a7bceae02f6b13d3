namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Demirbaşın kullanım durumu.
/// </summary>
public enum DemirbasDurumu
{
    /// <summary>
    /// Kullanımda (varsayılan).
    /// </summary>
    Kullanimda = 1,

    /// <summary>
    /// Satıldı.
    /// </summary>
    Satildi = 2,

    /// <summary>
    /// Hurda edildi.
    /// </summary>
    Hurda = 3,

    /// <summary>
    /// Kayıp.
    /// </summary>
    Kayip = 4,
}
