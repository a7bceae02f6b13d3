/*
 * Carries a short summary of one adisyon: its Id and AdisyonNo, sales type, table name and
 * GenelToplam.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class AcikAdisyonOzetRes : MellanexDto
{
    public Guid Id { get; set; }
    public long AdisyonNo { get; set; }
    public SatisTipi SatisTipi { get; set; }
    public string MasaAdi { get; set; }
    public decimal GenelToplam { get; set; }
}
