namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Diğer gelirin hangi hedefe girdiği.
/// </summary>
public enum GelirOdemeTipi
{
    /// <summary>Kasaya giriş.</summary>
    Nakit = 1,

    /// <summary>Bankaya giriş.</summary>
    Banka = 2,

    /// <summary>Cariye bağlanır, kasaya girmez.</summary>
    Cari = 3,

    /// <summary>
    /// Numbered 4, the same as GiderOdemeTipi.KrediKarti; both enums give each payment target the
    /// same number.
    /// </summary>
    KrediKarti = 4
}
