/*
 * Pairs a CariBakiyeRes summary with its CariHareketRes rows; both start non-null, as a fresh
 * object and an empty list.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class CariEkstreRes : MellanexDto
{
    public CariBakiyeRes Ozet { get; set; } = new CariBakiyeRes();

    public IList<CariHareketRes> Hareketler { get; set; } = new List<CariHareketRes>();
}
