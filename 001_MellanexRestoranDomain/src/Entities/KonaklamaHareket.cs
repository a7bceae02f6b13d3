/*
 * One money movement on a stay, linked by KonaklamaId, with its kind, amount, date, description
 * and the staff member who made it.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

public class KonaklamaHareket:MellanexBaseEntity
{
    public Guid KonaklamaId { get; set; }

    /// <summary>
    /// İşlemi yapan personel.
    /// </summary>
    public Guid PersonelId { get; set; }

    public KonaklamaHareketTuru Tur { get; set; }
    public decimal Tutar { get; set; }
    public DateTime Tarih { get; set; }
    /// <summary>
    /// New instances get an empty description instead of null.
    /// </summary>
    public string Aciklama { get; set; } = string.Empty;

    public virtual Konaklama Konaklama { get; set; } = null!;
}
