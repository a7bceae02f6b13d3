/*
 * Holds one row of figures keyed by an int Saat, with its NetCiro and AdisyonSayisi.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class SaatlikCiroRes : MellanexDto
{
    public int Saat { get; set; }
    public decimal NetCiro { get; set; }
    public int AdisyonSayisi { get; set; }
}
