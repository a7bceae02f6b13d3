/*
 * Row keyed by an Ettn Guid with optional GondericiVkn, GondericiUnvan and BelgeNo strings, a
 * Tarih and a decimal Tutar. It has no Id and does not implement IMellanexIdDto.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class GelenEBelgeRes : MellanexDto
{
    public Guid Ettn { get; set; }

    public string? GondericiVkn { get; set; }

    public string? GondericiUnvan { get; set; }

    public string? BelgeNo { get; set; }

    public DateTime Tarih { get; set; }

    public decimal Tutar { get; set; }
}
