/*
 * Represents a room with its number, a required room type id plus an optional type name, a floor,
 * an OdaDurumu status, a description and an active flag, exposing its Id through IMellanexIdDto.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class OdaRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string OdaNo { get; set; } = string.Empty;
    public Guid OdaTipiId { get; set; }
    public string? OdaTipiAdi { get; set; }
    public short Kat { get; set; }
    public OdaDurumu Durum { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }
}
