/*
 * Request tying a required BankaId to an optional CariId, with a Tur, Tarih, Tutar and optional
 * DekontNo; Aktif starts true.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class BankaHareketReq : MellanexDto
{
    public Guid BankaId { get; set; }

    /// <summary>
    /// Taraflı hareketlerde hangi cariye ait olduğu; boş geçilebilir.
    /// </summary>
    public Guid? CariId { get; set; }

    public BankaHareketTuru Tur { get; set; }
    public DateTime Tarih { get; set; }
    /// <summary>
    /// Tutar carries no sign rule, and nothing in this class relates it to Tur.
    /// </summary>
    public decimal Tutar { get; set; }
    public string? DekontNo { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
