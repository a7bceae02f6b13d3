/*
 * Carries one decimal IndirimTutari, and its sign and range are unchecked here.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class IndirimUygulaReq : MellanexDto
{
    public decimal IndirimTutari { get; set; }
}
