/*
 * Response carrying a single nullable TaramaPdf string, which is null when unset.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class TaramaRes : MellanexDto
{
    public string? TaramaPdf {get;set;}
}
