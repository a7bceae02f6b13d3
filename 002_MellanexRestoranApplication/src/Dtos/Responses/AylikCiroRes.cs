/*
 * One row keyed by Yil and Ay, with a decimal NetCiro total and an int AdisyonSayisi count.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class AylikCiroRes : MellanexDto
{
    public int Yil { get; set; }

    public int Ay { get; set; }

    public decimal NetCiro { get; set; }

    public int AdisyonSayisi { get; set; }
}
