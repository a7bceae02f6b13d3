/*
 * Carries one Neden string, which defaults to empty rather than null.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KalemDurumDegistirReq : MellanexDto
{
    public string Neden { get; set; } = string.Empty;
}
