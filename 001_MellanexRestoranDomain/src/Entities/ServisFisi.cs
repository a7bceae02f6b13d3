/*
 * Records a service ticket for a branch's account. It holds the subject, the equipment, the fault,
 * the status, the arrival and delivery dates, and the fee.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Servis fişi — müşteri, cihaz, bulunan arıza, yapılan iş.
/// </summary>
public class ServisFisi : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid CariId { get; set; }
    /// <summary>
    /// Optional, so a ticket can exist without an assigned staff member.
    /// </summary>
    public Guid? PersonelId { get; set; }

    public string Konu { get; set; } = string.Empty;
    public string? Ekipman { get; set; }
    public string? ArizaAciklama { get; set; }
    /// <summary>
    /// Has no initializer, so a new ticket holds the enum's zero value.
    /// </summary>
    public ServisDurumu Durum { get; set; }
    public DateTime GelisTarihi { get; set; }
    /// <summary>
    /// Stays null until a delivery date is set.
    /// </summary>
    public DateTime? TeslimTarihi { get; set; }
    public decimal Ucret { get; set; }
    public string? Aciklama { get; set; }

    public virtual Cari Cari { get; set; } = null!;
    public virtual Personel? Personel { get; set; }
}
