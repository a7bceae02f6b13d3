/*
 * Status record keyed by Id and tied to a TicariBelgeId. It carries an Ettn, an EBelgeTipi,
 * EBelgeSenaryo and EBelgeDurumu, optional BelgeNo and ZarfId, response and error text, and two
 * timestamps.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class EBelgeRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid TicariBelgeId { get; set; }

    /// <summary>E-belgenin UUID'si.</summary>
    public Guid Ettn { get; set; }

    public EBelgeTipi Tip { get; set; }
    public EBelgeSenaryo Senaryo { get; set; }
    public EBelgeDurumu Durum { get; set; }

    /// <summary>GİB'in belgeye atadığı resmi numara.</summary>
    public string? BelgeNo { get; set; }

    public string? ZarfId { get; set; }

    /// <summary>
    /// Both nullable, and nothing here ties which of them is filled to Durum; that is left to the
    /// producer.
    /// </summary>
    public string? GibYaniti { get; set; }
    public string? HataMesaji { get; set; }
    /// <summary>
    /// Nullable DateTime values, so unset timestamps stay null rather than DateTime.MinValue.
    /// </summary>
    public DateTime? GonderimTarihi { get; set; }
    public DateTime? YanitTarihi { get; set; }

    public string? IptalNedeni { get; set; }
}
