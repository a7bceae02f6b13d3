namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// e-Fatura / e-Arşiv / e-İrsaliye.
/// </summary>
public enum EBelgeTipi
{
    /// <summary>
    /// EArsiv is 2 here but 3 in EBelgeSenaryo, so the two enums cannot be converted by number.
    /// </summary>
    EFatura = 1,
    EArsiv = 2,
    EIrsaliye = 3
}
