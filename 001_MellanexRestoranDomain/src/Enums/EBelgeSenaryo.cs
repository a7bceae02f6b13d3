namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// E-belge senaryoları.
/// </summary>
public enum EBelgeSenaryo
{
    /// <summary>Temel e-fatura.</summary>
    TemelFatura = 1,

    /// <summary>Ticari e-fatura.</summary>
    TicariFatura = 2,

    /// <summary>e-Arşiv fatura.</summary>
    EArsiv = 3,

    /// <summary>Temel e-irsaliye.</summary>
    TemelIrsaliye = 4,

    /// <summary>Sevk e-irsaliyesi.</summary>
    SevkIrsaliye = 5
}
