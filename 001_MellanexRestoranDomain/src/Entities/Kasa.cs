using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Kasa hesabi.
/// </summary>
public class Kasa : MellanexBaseEntity, ISubeliVarlik
{
    /// <summary>
    /// Cash account scoped to a branch.
    /// </summary>
    public Guid SubeId { get; set; }
    public string Ad { get; set; } = string.Empty;
    /// <summary>
    /// Doviz kodu — varsayilan "TRY".
    /// </summary>
    public string DovizKodu { get; set; } = "TRY";
    /// <summary>
    /// Hesabin acilis bakiyesi.
    /// </summary>
    public decimal AcilisBakiyesi { get; set; }
    /// <summary>
    /// The person responsible is free text, not a staff link.
    /// </summary>
    public string? Sorumlu { get; set; }
    /// <summary>
    /// Free-text note for the cash account.
    /// </summary>
    public string? Aciklama { get; set; }
}
