namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Demirbaş sayımında bir kalemin sonucu.
/// </summary>
public enum DemirbasSayimDurumu
{
    /// <summary>
    /// Yerinde bulundu.
    /// </summary>
    Mevcut = 1,

    /// <summary>
    /// Bulunamadı.
    /// </summary>
    Bulunamadi = 2,

    /// <summary>
    /// Hasarlı bulundu.
    /// </summary>
    Hasarli = 3,

    /// <summary>
    /// Kayıtta olmayan fazla kalem.
    /// </summary>
    Fazla = 4,
}
