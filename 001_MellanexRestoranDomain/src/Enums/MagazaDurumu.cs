namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Menünün ya da online sipariş ekranının siparişe açık olup olmadığını tutan anahtar.
/// </summary>
public enum MagazaDurumu
{
    /// <summary>Durum platformdan okunamadı.</summary>
    Bilinmiyor = 0,
    /// <summary>
    /// The store is open for orders. The other three values are all closed states and differ only
    /// in how long the closure lasts.
    /// </summary>
    Acik = 1,

    /// <summary>
    /// Bugün kapalı.
    /// </summary>
    BugunKapali = 2,

    /// <summary>
    /// Belirli bir tarihe kadar kapalı.
    /// </summary>
    TarihiKadarKapali = 3,

    /// <summary>
    /// Elle açılana kadar kapalı.
    /// </summary>
    SuresizKapali = 4
}
