/*
 * Wraps an official trial balance over a date range: its rows, starting empty, and grand debit and
 * credit totals stored separately from the rows.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;
using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class ResmiMizanRaporRes
{
    public DateTime BaslangicTarihi { get; set; }
    public DateTime BitisTarihi { get; set; }
    public List<ResmiMizanSatiriRes> Satirlar { get; set; } = new();
    public decimal GenelBorc { get; set; }
    public decimal GenelAlacak { get; set; }
}
