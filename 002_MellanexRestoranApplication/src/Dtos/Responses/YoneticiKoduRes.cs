/*
 * Returns a Kod, empty by default, with an int GecerlilikSaniye.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class YoneticiKoduRes : MellanexDto
{
    public string Kod { get; set; } = string.Empty;
    public int GecerlilikSaniye { get; set; }
}
