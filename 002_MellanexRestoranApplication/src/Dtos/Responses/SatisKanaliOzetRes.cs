/*
 * Holds one row per SatisTipi value, with its AdisyonSayisi as an int and NetCiro as a decimal.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class SatisKanaliOzetRes : MellanexDto
{
    public SatisTipi SatisTipi { get; set; }
    public int AdisyonSayisi { get; set; }
    public decimal NetCiro { get; set; }
}
