/*
 * Carries OdaNo, an OdaTipiId, a Kat number, an OdaDurumu that starts as Bos, an optional Aciklama
 * and Aktif true.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class OdaReq : MellanexDto
{
    public string OdaNo { get; set; } = string.Empty;
    public Guid OdaTipiId { get; set; }
    public short Kat { get; set; }
    public OdaDurumu Durum { get; set; } = OdaDurumu.Bos;
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
