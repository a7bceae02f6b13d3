namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Belge türü.
/// </summary>
public enum BelgeTuru
{
    /// <summary>
    /// Satış faturası (Müşteri için).
    /// </summary>
    SatisFaturasi = 1,

    /// <summary>
    /// Alış faturası (Tedarikçi için).
    /// </summary>
    AlisFaturasi = 2,

    /// <summary>
    /// Satış iade belgesi (Müşteri için).
    /// </summary>
    SatisIade = 3,

    /// <summary>
    /// Alış iade belgesi (Tedarikçi için).
    /// </summary>
    AlisIade = 4,

    /// <summary>
    /// Masraf faturası.
    /// </summary>
    MasrafFaturasi = 5,

    /// <summary>
    /// Giden irsaliye (Satış sevk belgesi).
    /// </summary>
    GidenIrsaliye = 6,

    /// <summary>
    /// Gelen irsaliye (Alış sevk belgesi).
    /// </summary>
    GelenIrsaliye = 7,

    /// <summary>
    /// Teklif belgesi.
    /// </summary>
    Teklif = 8,

    /// <summary>
    /// Alınan sipariş (Müşteriden).
    /// </summary>
    AlinanSiparis = 9,

    /// <summary>
    /// Verilen sipariş (Tedarikçiye).
    /// </summary>
    VerilenSiparis = 10
}
