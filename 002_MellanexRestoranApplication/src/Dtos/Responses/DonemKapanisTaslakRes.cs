/*
 * Describes a period-closing draft in three nested levels. The draft holds the date range, income
 * and expense totals, the outcome and closability flags, an optional warning and a list of
 * vouchers. Each voucher holds its own description, totals and lines, and each line holds an
 * account code with a debit and a credit amount. Every list starts empty and every account code
 * and voucher description starts as an empty string, never null.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;
using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class DonemKapanisSatiriRes
{
    public string HesapKodu { get; set; } = string.Empty;
    public string? HesapAdi { get; set; }
    public decimal Borc { get; set; }
    public decimal Alacak { get; set; }
}

public class DonemKapanisFisRes
{
    public string Aciklama { get; set; } = string.Empty;
    public decimal BorcToplam { get; set; }
    public decimal AlacakToplam { get; set; }
    public List<DonemKapanisSatiriRes> Satirlar { get; set; } = new();
}

public class DonemKapanisTaslakRes
{
    public DateTime BaslangicTarihi { get; set; }
    public DateTime BitisTarihi { get; set; }
    public decimal GelirToplam { get; set; }
    public decimal GiderToplam { get; set; }
    public decimal Sonuc { get; set; }
    public bool KarMi { get; set; }
    public bool KapatilabilirMi { get; set; }
    public string? Uyari { get; set; }
    public List<DonemKapanisFisRes> Fisler { get; set; } = new();
}
