namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Muhasebe fiş türü.
/// </summary>
public enum FisTuru
{
    /// <summary>
    /// Mahsup: Kasa hareketi olmayan, alacak-borç düzenlemeleri için düzenlenen fiş.
    /// </summary>
    Mahsup = 1,

    /// <summary>
    /// Tahsilat: Kasa veya bankaya para girişi ile birlikte düzenlenen fiş.
    /// </summary>
    Tahsil = 2,

    /// <summary>
    /// Tediye: Kasa veya bankadan para çıkışı ile birlikte düzenlenen fiş.
    /// </summary>
    Tediye = 3,

    /// <summary>
    /// Açılış fişi: Dönem başı açılış kaydı.
    /// </summary>
    Acilis = 4,

    /// <summary>
    /// Kapanış fişi: Dönem sonu kapanış kaydı.
    /// </summary>
    Kapanis = 5
}
