/*
 * Request with a Tur, a Yon, a required CariId, a Tutar and a VadeTarihi; Durum defaults to
 * Portfoyde and Aktif to true.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class CekSenetReq : MellanexDto
{
    public CekSenetTuru Tur { get; set; }
    public CekSenetYon Yon { get; set; }
    public Guid CariId { get; set; }
    public decimal Tutar { get; set; }
    public DateTime VadeTarihi { get; set; }
    public string? BankaAdi { get; set; }
    /// <summary>
    /// BankaAdi and SeriNo are optional strings.
    /// </summary>
    public string? SeriNo { get; set; }
    public CekSenetDurumu Durum { get; set; } = CekSenetDurumu.Portfoyde;
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
