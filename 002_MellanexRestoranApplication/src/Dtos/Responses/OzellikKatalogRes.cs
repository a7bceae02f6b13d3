/*
 * Flat response record in which four strings default to empty, Bit is an int that is zero unless
 * set, and UstKod may be null.
 */
namespace Mellanex.Restoran.Application.Dtos.Responses;

public class OzellikKatalogRes
{
    public string Kod { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public string Modul { get; set; } = string.Empty;
    public string Tur { get; set; } = string.Empty;
    public int Bit { get; set; }
    public string? UstKod { get; set; }
}
