/*
 * Records a guest's stay request for a branch: its room type, an optional concrete room, the
 * dates, the head counts, the pricing and the booking status.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Rezervasyon. <see cref="OdaId"/> henüz atanmamış olabilir; oda tipi her zaman bellidir.
/// </summary>
public class Rezervasyon : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid MisafirId { get; set; }
    public Guid OdaTipiId { get; set; }
    /// <summary>
    /// Nullable, unlike OdaTipiId, so a booking can exist before a specific room is chosen.
    /// </summary>
    public Guid? OdaId { get; set; }
    public Guid PersonelId { get; set; }
    public DateTime GirisTarihi { get; set; }
    public DateTime CikisTarihi { get; set; }
    /// <summary>
    /// Stored as its own value. It is not computed from GirisTarihi and CikisTarihi in this class.
    /// </summary>
    public short GeceSayisi { get; set; }
    /// <summary>
    /// Starts at 1 adult, while CocukSayisi starts at 0.
    /// </summary>
    public short YetiskinSayisi { get; set; } = 1;
    public short CocukSayisi { get; set; }
    public decimal GecelikFiyat { get; set; }
    /// <summary>
    /// Stored, not derived here from GecelikFiyat and GeceSayisi.
    /// </summary>
    public decimal ToplamTutar { get; set; }
    public decimal Kapora { get; set; }
    /// <summary>
    /// New bookings default to Beklemede status and the Dogrudan channel.
    /// </summary>
    public RezervasyonDurumu Durum { get; set; } = RezervasyonDurumu.Beklemede;
    public RezervasyonKanali Kanal { get; set; } = RezervasyonKanali.Dogrudan;
    public string? Notlar { get; set; }

    public virtual Misafir Misafir { get; set; } = null!;
    public virtual OdaTipi OdaTipi { get; set; } = null!;
    public virtual Oda? Oda { get; set; }
}
