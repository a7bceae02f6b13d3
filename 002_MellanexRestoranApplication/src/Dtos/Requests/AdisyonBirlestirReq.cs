/*
 * Request holding a single Guid, KaynakAdisyonId, and nothing else.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class AdisyonBirlestirReq : MellanexDto
{
    public Guid KaynakAdisyonId { get; set; }
}
