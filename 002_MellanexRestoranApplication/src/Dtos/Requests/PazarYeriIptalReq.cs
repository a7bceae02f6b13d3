/*
 * Carries a single integer NedenId, which is 0 when not set.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class PazarYeriIptalReq : MellanexDto
{
    public int NedenId { get; set; }
}
