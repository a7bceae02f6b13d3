/*
 * Returns a Jeton, an OnaylayanAdi and an int GecerlilikDakika; both strings default to empty.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class YetkiOnayRes : MellanexDto
{
    public string Jeton { get; set; } = string.Empty;
    public string OnaylayanAdi { get; set; } = string.Empty;
    public int GecerlilikDakika { get; set; }
}
