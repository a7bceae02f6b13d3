/*
 * Carries only a KuryeDurumu value, which is the enum value 0 when unset.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KuryeDurumReq : MellanexDto
{
    public KuryeDurumu Durum { get; set; }
}
