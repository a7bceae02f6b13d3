/*
 * Carries a single Neden string, which is empty rather than null by default.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class QrSiparisRedReq : MellanexDto
{
    public string Neden { get; set; } = string.Empty;
}
