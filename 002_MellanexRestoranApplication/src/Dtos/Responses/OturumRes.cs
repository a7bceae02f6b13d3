/*
 * Describes a staff session on a device: the staff member, the device identity, name and id, the
 * CihazUygulamasi app, the start and last request times, and a count of closed sessions. It has an
 * Id but does not implement IMellanexIdDto.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class OturumRes : MellanexDto
{
    public Guid Id { get; set; }
    public Guid PersonelId { get; set; }
    public string? PersonelAdi { get; set; }
    public string CihazKimligi { get; set; } = string.Empty;
    public string CihazAdi { get; set; } = string.Empty;
    public Guid CihazId { get; set; }
    public CihazUygulamasi Uygulama { get; set; }
    public DateTime BaslangicTarihi { get; set; }
    public DateTime SonIstekTarihi { get; set; }
    public int KapatilanOturumSayisi { get; set; }
}
