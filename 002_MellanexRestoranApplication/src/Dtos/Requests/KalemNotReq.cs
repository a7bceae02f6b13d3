/*
 * Carries one nullable Not string, so both null and empty are allowed.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KalemNotReq : MellanexDto
{
    public string? Not { get; set; }
}
