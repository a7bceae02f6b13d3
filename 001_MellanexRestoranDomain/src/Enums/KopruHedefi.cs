namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Köprü bağlantısının hedef uygulaması.
/// </summary>
public enum KopruHedefi
{
    /// <summary>
    /// No member is 0, so an unset value names neither target.
    /// </summary>
    Boss = 1,
    Mudur = 2
}
