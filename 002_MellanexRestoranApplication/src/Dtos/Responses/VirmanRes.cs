/*
 * Response where the source and the target each have a nullable Kasa id and a nullable Banka id,
 * with KaynakAdi and HedefAdi as optional display names.
 */
using Mellanex.Restoran.Application.Dtos.Common;

using Mellanex.Library.DTO.Common;

using System;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class VirmanRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public DateTime Tarih { get; set; }
    public decimal Tutar { get; set; }
    /// <summary>
    /// Nothing here makes the Kasa and Banka ids exclusive, so both, one or neither may be set on
    /// each side.
    /// </summary>
    public Guid? KaynakKasaId { get; set; }
    public Guid? KaynakBankaId { get; set; }
    public Guid? HedefKasaId { get; set; }
    public Guid? HedefBankaId { get; set; }
    public string? KaynakAdi { get; set; }
    public string? HedefAdi { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }
}
