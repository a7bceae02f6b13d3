/*
 * Carries only a CekSenetDurumu value; it does not derive from MellanexDto.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class CekSenetDurumReq
{
    public CekSenetDurumu Durum { get; set; }
}
