namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Satın alma belgesinin yaşam döngüsündeki durumu.
/// </summary>
public enum BelgeDurumu
{
    /// <summary>
    /// Henüz tamamlanmamış belge.
    /// </summary>
    Taslak = 1,

    /// <summary>
    /// Onaylanmış belge. Teslim alma beklenir.
    /// </summary>
    Onaylandi = 2,

    /// <summary>
    /// Belgenin bir kısmı teslim alındı, geri kalanı bekliyor.
    /// </summary>
    KismiSevk = 3,

    /// <summary>
    /// Belgenin tüm kalemleri teslim alındı.
    /// </summary>
    Sevkedildi = 4,

    /// <summary>
    /// Teslim alınmış belgenin fatura bilgisi kaydedildi.
    /// </summary>
    Faturalandi = 5,

    /// <summary>
    /// Belge kapandı.
    /// </summary>
    Kapandi = 6,

    /// <summary>
    /// İptal edilmiş belge.
    /// </summary>
    Iptal = 7
}
