/*
 * Carries one decimal Miktar, which defaults to 0 when left unset.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KalemMiktarReq : MellanexDto
{
    public decimal Miktar { get; set; }
}
