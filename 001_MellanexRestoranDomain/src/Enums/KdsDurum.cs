namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Mutfak ekranındaki bir satırın hazırlık aşaması.
/// </summary>
public enum KdsDurum
{
    /// <summary>
    /// The stages run in preparation order from 1 to 4, and Iptal comes last at 5.
    /// </summary>
    Bekliyor = 1,
    Hazirlaniyor = 2,
    Hazir = 3,
    TeslimEdildi = 4,
    Iptal = 5
}
