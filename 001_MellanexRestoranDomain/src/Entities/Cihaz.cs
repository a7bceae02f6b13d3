/*
 * Describes a registered device of one branch: an identifier string, a display name, an optional
 * till name, IP address and region hall, the application it runs, and when it was last seen. Its
 * sessions are reached through Oturumlar.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Kayitli cihaz.
/// </summary>
public class Cihaz : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    /// <summary>
    /// Cihazin kimligi.
    /// </summary>
    public string CihazKimligi { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public string? KasaAdi { get; set; }
    /// <summary>
    /// Optional link to a Salon. BolgeSalon is the matching navigation and is null when this id is
    /// null.
    /// </summary>
    public Guid? BolgeSalonId { get; set; }
    public string? IpAdresi { get; set; }
    public CihazUygulamasi Uygulama { get; set; }
    public DateTime SonGorulmeTarihi { get; set; }

    public virtual Salon? BolgeSalon { get; set; }
    public virtual ICollection<PersonelOturum> Oturumlar { get; set; } = default!;
}
