namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// ÖKC işlem türü.
/// </summary>
public enum OkcIslemTuru
{
    /// <summary>
    /// Kart okutulur.
    /// </summary>
    KartOkutulur = 1,

    /// <summary>
    /// Bilgilendirme fişi.
    /// </summary>
    BilgilendirmeFisi = 2
}
