/*
 * Static helpers for purchase orders. A transition table decides which status changes are allowed,
 * and TeslimSonrasiDurum derives the status from each line's ordered and received quantities. The
 * remaining methods compute remaining and over-delivery limits, rounded totals, days overdue,
 * percentage price change and a formatted order number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Hesaplamalar.Stok;

public static class SatinAlmaHesaplayici
{
    /// <summary>
    /// Allows receiving up to 10% above the ordered amount: ordered 100 and received 95 gives
    /// EnFazlaTeslim = 110 - 95 = 15.
    /// </summary>
    private const decimal FazlaTeslimToleransi = 1.10m;

    /// <summary>
    /// Statuses with an empty array are terminal. KismenTeslimAlindi lists itself so repeated
    /// partial receipts pass GecisGecerliMi.
    /// </summary>
    private static readonly Dictionary<SatinAlmaDurumu, SatinAlmaDurumu[]> GecerliGecisler = new()
    {
        [SatinAlmaDurumu.Taslak] = [
            SatinAlmaDurumu.Gonderildi, SatinAlmaDurumu.Iptal
        ],
        [SatinAlmaDurumu.Gonderildi] = [
            SatinAlmaDurumu.KismenTeslimAlindi, SatinAlmaDurumu.TeslimAlindi, SatinAlmaDurumu.Iptal
        ],
        [SatinAlmaDurumu.KismenTeslimAlindi] = [
            SatinAlmaDurumu.KismenTeslimAlindi, SatinAlmaDurumu.TeslimAlindi, SatinAlmaDurumu.Kapandi
        ],
        [SatinAlmaDurumu.TeslimAlindi] = [],
        [SatinAlmaDurumu.Kapandi] = [],
        [SatinAlmaDurumu.Iptal] = []
    };

    public static bool GecisGecerliMi(SatinAlmaDurumu mevcut, SatinAlmaDurumu hedef)
        => GecerliGecisler.TryGetValue(mevcut, out var hedefler) && hedefler.Contains(hedef);

    public static bool TeslimAlinabilirMi(SatinAlmaDurumu durum)
        => durum is SatinAlmaDurumu.Gonderildi or SatinAlmaDurumu.KismenTeslimAlindi;

    public static bool DuzenlenebilirMi(SatinAlmaDurumu durum)
        => durum == SatinAlmaDurumu.Taslak;

    public static SatinAlmaDurumu TeslimSonrasiDurum(IEnumerable<(decimal SiparisMiktari, decimal TeslimAlinan)> satirlar)
    {
        var liste = satirlar.ToList();
        // The Count check matters because All is true on an empty list. An order with no lines
        // would otherwise count as fully received; here it falls through to Gonderildi.
        if (liste.Count > 0 && liste.All(s => s.TeslimAlinan >= s.SiparisMiktari))
            return SatinAlmaDurumu.TeslimAlindi;
        return liste.Any(s => s.TeslimAlinan > 0)
            ? SatinAlmaDurumu.KismenTeslimAlindi
            : SatinAlmaDurumu.Gonderildi;
    }

    public static decimal EnFazlaTeslim(decimal siparis, decimal teslimAlinan)
        => Math.Max(0, siparis * FazlaTeslimToleransi - teslimAlinan);

    public static decimal Kalan(decimal siparis, decimal teslimAlinan)
        => Math.Max(0, siparis - teslimAlinan);

    public static decimal Toplam(IEnumerable<(decimal Miktar, decimal BirimFiyat)> satirlar)
        => decimal.Round(satirlar.Sum(s => s.Miktar * s.BirimFiyat), SatinAlmaSabitleri.TutarOndalik);

    public static int? GecikmeGunu(DateTime? beklenen, SatinAlmaDurumu durum, DateTime simdi)
    {
        // Delay is only reported while goods can still be received, so delivered, closed or
        // cancelled orders never show as late.
        if (beklenen is null || !TeslimAlinabilirMi(durum))
            return null;
        // Compares calendar dates only: expected on the 1st and now the 4th at any hour gives 3,
        // while zero or negative gives null.
        var gun = (simdi.Date - beklenen.Value.Date).Days;
        return gun > 0 ? gun : null;
    }

    public static decimal? FiyatDegisimYuzdesi(decimal onceki, decimal son)
        => onceki <= 0 ? null : decimal.Round((son - onceki) / onceki * 100m, 1);

    public static string SiparisNo(DateTime tarih, int gununSirasi)
        => "SA" + tarih.ToString("yyMMdd") + "-" + gununSirasi.ToString().PadLeft(SatinAlmaSabitleri.SiparisNoSiraHanesi, '0');
}
