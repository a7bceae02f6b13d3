/*
 * A branch's request to the center for a PaylasimSablonu, tracking status from Beklemede, the
 * request and reply times, the chosen template and any rejection reason.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Bir şubenin merkezden <see cref="PaylasimSablonu"/> paylaşımı talep etmesi.
/// </summary>
public class MerkezPaylasimIstegi:MellanexBaseEntity
{
    public string? SubeKimligi { get; set; }
    
    public string SubeAdi { get; set; } = string.Empty;

    public PaylasimDurumu Durum { get; set; } = PaylasimDurumu.Beklemede;

    public DateTime IstekTarihi { get; set; }
    
    public DateTime? YanitTarihi { get; set; }
    /// <summary>
    /// SablonId is nullable, so a request can exist with no template attached yet.
    /// </summary>
    public Guid? SablonId { get; set; }
    public string? RedNedeni { get; set; }
    public string Token { get; set; } = string.Empty;
}
