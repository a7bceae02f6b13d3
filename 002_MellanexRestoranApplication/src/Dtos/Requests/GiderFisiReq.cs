/*
 * Request with a required GiderTuruId, optional MasrafMerkeziId and CariId, a Tarih, Tutar,
 * KdvOrani and GiderOdemeTipi; Aktif starts true.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class GiderFisiReq : MellanexDto
{
    /// <summary>
    /// GiderTuruId is non-nullable, so an omitted value arrives as Guid.Empty.
    /// </summary>
    public Guid GiderTuruId { get; set; }
    public Guid? MasrafMerkeziId { get; set; }
    public Guid? CariId { get; set; }
    public DateTime Tarih { get; set; }
    public decimal Tutar { get; set; }
    public decimal KdvOrani { get; set; }
    public GiderOdemeTipi OdemeTipi { get; set; }
    public string? BelgeNo { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
