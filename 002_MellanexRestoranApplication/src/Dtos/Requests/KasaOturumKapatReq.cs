/*
 * Carries only SayilanKapanisTutari, a decimal that defaults to 0.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KasaOturumKapatReq : MellanexDto
{
    public decimal SayilanKapanisTutari { get; set; }
}
