/*
 * Carries one Neden string, which is empty by default rather than null.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class EBelgeIptalReq : MellanexDto
{
    /// <summary>İptal nedeni.</summary>
    public string Neden { get; set; } = string.Empty;
}
