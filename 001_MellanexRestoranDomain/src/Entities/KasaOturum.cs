using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Kasa oturumu — her adisyon bir kasa oturumu altinda acilir.
/// </summary>
public class KasaOturum : MellanexBaseEntity, ISubeliVarlik
{
    /// <summary>
    /// Shift scoped to a branch; the device and zone are optional.
    /// </summary>
    public Guid SubeId { get; set; }
    public Guid? CihazId { get; set; }
    public string? Ad { get; set; }
    /// <summary>
    /// Bolge is text, and BolgeSalonId is the hall link.
    /// </summary>
    public string? Bolge { get; set; }
    public Guid? BolgeSalonId { get; set; }
    /// <summary>
    /// Oturumu acan personel.
    /// </summary>
    public Guid AcanPersonelId { get; set; }
    /// <summary>
    /// Oturumu kapatan personel.
    /// </summary>
    public Guid? KapatanPersonelId { get; set; }
    /// <summary>
    /// The closing fields stay null while the shift is open.
    /// </summary>
    public KasaOturumDurum Durum { get; set; }
    /// <summary>
    /// Opening float entered when the shift starts.
    /// </summary>
    public decimal AcilisTutari { get; set; }
    /// <summary>
    /// Counted cash at close; null until the shift is closed.
    /// </summary>
    public decimal? SayilanKapanisTutari { get; set; }
    /// <summary>
    /// Opening time is always set; closing time only once the shift closes.
    /// </summary>
    public DateTime AcilisTarihi { get; set; }
    public DateTime? KapanisTarihi { get; set; }
    /// <summary>
    /// Oturumun ait oldugu modul — bkz. <see cref="RaporModulu"/>.
    /// </summary>
    public RaporModulu Modul { get; set; } = RaporModulu.Restoran;

    /// <summary>
    /// Staff and device navigations mirror the id fields above.
    /// </summary>
    public virtual Cihaz? Cihaz { get; set; }
    public virtual Personel AcanPersonel { get; set; } = default!;
    public virtual Personel? KapatanPersonel { get; set; }
    /// <summary>
    /// Orders opened under this shift.
    /// </summary>
    public virtual ICollection<Adisyon> Adisyonlar { get; set; } = default!;
}
