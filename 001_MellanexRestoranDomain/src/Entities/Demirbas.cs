/*
 * Keeps a fixed asset of one branch with its purchase date and cost, a depreciation rate and a
 * current state.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Demirbas kaydi.
/// </summary>
public class Demirbas : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string? Kod { get; set; }
    /// <summary>
    /// Category is free text here, not a reference to another entity.
    /// </summary>
    public string? Kategori { get; set; }
    public DateTime AlisTarihi { get; set; }
    public decimal AlisBedeli { get; set; }
    public decimal AmortismanOrani { get; set; }
    /// <summary>
    /// New assets start in the Kullanimda state.
    /// </summary>
    public DemirbasDurumu Durum { get; set; } = DemirbasDurumu.Kullanimda;
    public string? Aciklama { get; set; }
}
