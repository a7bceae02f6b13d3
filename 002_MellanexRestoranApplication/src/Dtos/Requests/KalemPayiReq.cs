/*
 * Pairs a KalemId with a decimal Miktar, so fractional amounts fit.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KalemPayiReq : MellanexDto
{
    public Guid KalemId { get; set; }
    public decimal Miktar { get; set; }
}
