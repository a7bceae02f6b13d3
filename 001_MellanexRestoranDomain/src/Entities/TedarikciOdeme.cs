/*
 * Records a single payment made to a supplier, with its amount, date, note and the staff member
 * who made it.
 */
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Tedarikçiye yapılan ödeme.
/// </summary>
public class TedarikciOdeme : MellanexBaseEntity
{
    public Guid TedarikciId { get; set; }
    public Guid PersonelId { get; set; }
    /// <summary>
    /// Has no sign or range check in this class.
    /// </summary>
    public decimal Tutar { get; set; }
    public string? Aciklama { get; set; }
    public DateTime OdemeTarihi { get; set; }

    public virtual Tedarikci Tedarikci { get; set; } = null!;
    public virtual Personel Personel { get; set; } = null!;
}
