using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// E-Belge — bir ticari belgeye (<see cref="TicariBelgeId"/>) bagli E-Fatura/E-Arsiv/E-Irsaliye kaydi
/// ve gonderim durumu. Ayarlar icin bkz. <see cref="EBelgeAyar"/>.
/// </summary>
public class EBelge : MellanexBaseEntity, ISubeliVarlik
{
    /// <summary>
    /// Electronic document rows are branch scoped like their settings.
    /// </summary>
    public Guid SubeId { get; set; }
    /// <summary>
    /// Bu elektronik belgenin dayandigi ticari belge.
    /// </summary>
    public Guid TicariBelgeId { get; set; }
    /// <summary>
    /// Ettn is the document's unique universal identifier, separate from the entity id.
    /// </summary>
    public Guid Ettn { get; set; }
    public EBelgeTipi Tip { get; set; }
    public EBelgeSenaryo Senaryo { get; set; }
    /// <summary>
    /// A new document starts as a draft until it is sent.
    /// </summary>
    public EBelgeDurumu Durum { get; set; } = EBelgeDurumu.Taslak;
    /// <summary>
    /// GIB'in fatura numarasi.
    /// </summary>
    public string? BelgeNo { get; set; }
    /// <summary>
    /// Sender and receiver labels are used for routing the invoice.
    /// </summary>
    public string? GondericiEtiket { get; set; }
    public string? AliciEtiket { get; set; }
    /// <summary>
    /// Zarf kimligi.
    /// </summary>
    public string? ZarfId { get; set; }
    /// <summary>
    /// GIB'den donen yanit.
    /// </summary>
    public string? GibYaniti { get; set; }
    /// <summary>
    /// The error message holds the last failure text; the signed XML is the content that was sent.
    /// </summary>
    public string? HataMesaji { get; set; }
    public string? ImzaliXml { get; set; }
    /// <summary>
    /// Both dates stay null until sending and a reply happen.
    /// </summary>
    public DateTime? GonderimTarihi { get; set; }
    public DateTime? YanitTarihi { get; set; }
    /// <summary>
    /// The cancellation reason is filled only when the document is cancelled.
    /// </summary>
    public string? IptalNedeni { get; set; }
    /// <summary>
    /// Required link to the source trade document.
    /// </summary>
    public virtual TicariBelge TicariBelge { get; set; } = default!;
}
