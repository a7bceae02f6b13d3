using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Cariyle yapılmış, periyodik bir bedeli olan anlaşma — kira, servis sözleşmesi gibi.
/// </summary>
public class Sozlesme : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid CariId { get; set; }

    public string Baslik { get; set; } = string.Empty;
    public DateTime BaslangicTarihi { get; set; }
    /// <summary>Belirsiz süreliyse boş.</summary>
    public DateTime? BitisTarihi { get; set; }
    /// <summary>
    /// The amount charged per period.
    /// </summary>
    public decimal Tutar { get; set; }
    /// <summary>
    /// The period is stored separately from the amount, so it sets how often the amount applies.
    /// </summary>
    public SozlesmePeriyodu Periyot { get; set; }
    public SozlesmeDurumu Durum { get; set; }
    public string? Aciklama { get; set; }

    public virtual Cari Cari { get; set; } = null!;
}
