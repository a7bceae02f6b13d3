/*
 * Request with a Baslik, an optional CariId and KasaId, a Tarih, a Tutar, a KdvOrani and a
 * GelirOdemeTipi; Aktif starts true.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class GelirFisiReq : MellanexDto
{
    public string Baslik { get; set; } = string.Empty;
    public Guid? CariId { get; set; }
    public Guid? KasaId { get; set; }
    public DateTime Tarih { get; set; }
    public decimal Tutar { get; set; }
    /// <summary>
    /// KdvOrani is a bare decimal with no range check here.
    /// </summary>
    public decimal KdvOrani { get; set; }
    public GelirOdemeTipi OdemeTipi { get; set; }
    public string? BelgeNo { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
