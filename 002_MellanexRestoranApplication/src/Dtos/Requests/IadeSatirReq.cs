/*
 * Pairs one AdisyonKalemId with a decimal Miktar, and checks no sign.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class IadeSatirReq : MellanexDto
{
    public Guid AdisyonKalemId { get; set; }
    public decimal Miktar { get; set; }
}
