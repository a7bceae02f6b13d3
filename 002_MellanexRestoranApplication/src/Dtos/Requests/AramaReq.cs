/*
 * Holds a Telefon string, empty by default, and an optional Ad.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class AramaReq
{
    public string Telefon { get; set; } = string.Empty;
    public string? Ad { get; set; }
}
