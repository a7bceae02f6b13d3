using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Adisyon / Masa / Mutfak fişi / Rezervasyon olaylarının kuyruğu.
/// </summary>
public class OlayKuyrugu:MellanexBaseEntity
{
    /// <summary>
    /// Monotonic sequence for ordering events. It is a long to avoid overflow.
    /// </summary>
    public long Sira { get; set; }

    public OlayKanal Kanal { get; set; }

    public string AgregaTipi { get; set; } = string.Empty;

    public Guid AgregaId { get; set; }

    public string OlayTipi { get; set; }  = string.Empty;

    /// <summary>
    /// Olayın detaylı bilgileri — JSON serileştirilmiş.
    /// </summary>
    public string Veri { get; set; }  = string.Empty;

    /// <summary>
    /// Null means the event has not been processed yet.
    /// </summary>
    public DateTime? IslenmeTarihi { get; set; }
}
