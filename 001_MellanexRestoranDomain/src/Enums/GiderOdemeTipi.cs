namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Giderin hangi hesaptan ödendiği.
/// </summary>
public enum GiderOdemeTipi
{
    /// <summary>Kasadan ödeme.</summary>
    Nakit = 1,

    /// <summary>Bankadan ödeme.</summary>
    Banka = 2,

    /// <summary>Cari hesaba yazılan borç.</summary>
    Cari = 3,

    /// <summary>
    /// Numbered 4, the same as GelirOdemeTipi.KrediKarti; both enums give each payment target the
    /// same number.
    /// </summary>
    KrediKarti = 4
}
