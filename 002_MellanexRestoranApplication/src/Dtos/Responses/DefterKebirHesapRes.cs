/*
 * Carries one account's block of a ledger report, keyed by a non-null account code, with summed
 * amounts, a balance and a nested list of movement rows that starts empty rather than null.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;
using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class DefterKebirHesapRes
{
    public string HesapKodu { get; set; } = string.Empty;
    public string? HesapAdi { get; set; }
    public decimal BorcToplam { get; set; }
    public decimal AlacakToplam { get; set; }
    public decimal Bakiye { get; set; }
    public List<DefterKebirHareketRes> Hareketler { get; set; } = new();
}
