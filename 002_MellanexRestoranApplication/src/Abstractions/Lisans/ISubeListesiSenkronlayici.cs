using Mellanex.Restoran.Application.Dtos.Lisans;

namespace Mellanex.Restoran.Application.Abstractions.Lisans;

/// <summary>
/// İşletmenin kardeş-şube envanterini merkezle eşitler.
/// </summary>
public interface ISubeListesiSenkronlayici
{
    /// <summary>
    /// Syncs the sibling-branch list with the centre and returns the outcome.
    /// </summary>
    Task<SubeSenkronSonucu> SenkronlaAsync(CancellationToken jeton);
}
