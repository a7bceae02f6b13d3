using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;
using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// Wraps a journal report over a date range: its entries, starting empty, and grand debit and
/// credit totals held as plain values.
/// </summary>
public class YevmiyeRaporRes
{
    public DateTime BaslangicTarihi { get; set; }
    public DateTime BitisTarihi { get; set; }
    public List<YevmiyeKaydiRes> Kayitlar { get; set; } = new();
    public decimal GenelBorc { get; set; }
    public decimal GenelAlacak { get; set; }
}
