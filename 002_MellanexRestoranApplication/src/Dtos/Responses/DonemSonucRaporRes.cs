/*
 * Holds a period result report over a date range: separate income and expense item lists, their
 * totals, the net result and a profit flag. The totals and the flag are plain settable values, so
 * nothing here keeps them consistent with the lists.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;
using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class DonemSonucRaporRes
{
    public DateTime BaslangicTarihi { get; set; }
    public DateTime BitisTarihi { get; set; }
    public List<DonemSonucKalemiRes> Gelirler { get; set; } = new();
    public List<DonemSonucKalemiRes> Giderler { get; set; } = new();
    public decimal GelirToplam { get; set; }
    public decimal GiderToplam { get; set; }
    public decimal Sonuc { get; set; }
    public bool KarMi { get; set; }
}
