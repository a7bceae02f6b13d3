/*
 * One row per Tarih with a decimal NetCiro and an int AdisyonSayisi, the Tarih-keyed counterpart
 * of AylikCiroRes.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class GunlukCiroRes : MellanexDto
{
    public DateTime Tarih { get; set; }

    public decimal NetCiro { get; set; }

    public int AdisyonSayisi { get; set; }
}
