/*
 * Request tying a required KasaId to an optional CariId, with a Tur, Tarih, Tutar and optional
 * BelgeNo; Aktif starts true.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KasaHareketReq : MellanexDto
{
    public Guid KasaId { get; set; }

    /// <summary>
    /// Taraflı hareketlerde hangi cariye ait olduğu; boş geçilebilir.
    /// </summary>
    public Guid? CariId { get; set; }

    public KasaHareketTuru Tur { get; set; }
    public DateTime Tarih { get; set; }
    /// <summary>
    /// Tutar carries no sign rule, and nothing in this class links it to Tur.
    /// </summary>
    public decimal Tutar { get; set; }
    public string? BelgeNo { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
