using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Otelde bir odanın fiziksel kaydı — oda numarası, kat, tipi ve
/// anlık durumu.
/// </summary>
public class Oda:MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid OdaTipiId { get; set; }
    public string OdaNo { get; set; } = string.Empty;
    public short Kat { get; set; }
    /// <summary>
    /// New rooms start as Bos (vacant).
    /// </summary>
    public OdaDurumu Durum { get; set; } = OdaDurumu.Bos;
    public string? Aciklama { get; set; }

    public virtual OdaTipi? OdaTipi { get; set; }
}
