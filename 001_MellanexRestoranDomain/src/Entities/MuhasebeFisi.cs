/*
 * An accounting voucher for a branch, with its number, type, date, responsible staff member,
 * stored debit and credit totals, and its lines.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Muhasebe fişi belgesi; borç ve alacak toplamlarını ve
/// <see cref="MuhasebeFisSatiri"/> satırlarını taşır.
/// </summary>
public class MuhasebeFisi:MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }

    public string FisNo { get; set; } = string.Empty;

    public FisTuru FisTuru { get; set; }

    public DateTime Tarih { get; set; }
    
    /// <summary>
    /// BorcToplam and AlacakToplam are stored values that this type does not recompute from
    /// Satirlar, so they have to be set whenever lines change.
    /// </summary>
    public decimal BorcToplam { get; set; }
    
    public decimal AlacakToplam { get; set; }
    public string? Aciklama { get; set; }
    
    public Guid PersonelId { get; set; }
    
    /// <summary>
    /// Satirlar starts as an empty List, so lines can be added to a new voucher right away.
    /// </summary>
    public virtual ICollection<MuhasebeFisSatiri> Satirlar { get; set; } = new List<MuhasebeFisSatiri>();
}
