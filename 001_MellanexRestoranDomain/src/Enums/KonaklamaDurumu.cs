namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Konaklama kaydının durumu.
/// </summary>
public enum KonaklamaDurumu
{
    /// <summary>
    /// Devam eden konaklama.
    /// </summary>
    Acik = 1,

    /// <summary>
    /// Kapanmış konaklama.
    /// </summary>
    Kapandi = 2,

    /// <summary>
    /// İptal edilmiş konaklama.
    /// </summary>
    Iptal = 3
}
