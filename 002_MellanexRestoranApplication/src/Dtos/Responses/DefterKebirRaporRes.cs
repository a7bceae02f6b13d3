/*
 * Wraps a ledger report: the date range it covers plus the per-account blocks, whose list starts
 * empty so callers can add to it without a null check.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;
using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class DefterKebirRaporRes
{
    public DateTime BaslangicTarihi { get; set; }
    public DateTime BitisTarihi { get; set; }
    public List<DefterKebirHesapRes> Hesaplar { get; set; } = new();
}
