/*
 * Summarises one staff member's sales as an adisyon count and net revenue, with the name
 * defaulting to an empty string.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class PersonelCiroRes : MellanexDto
{
    public Guid PersonelId { get; set; }
    public string PersonelAdi { get; set; } = string.Empty;
    public int AdisyonSayisi { get; set; }
    public decimal NetCiro { get; set; }
}
