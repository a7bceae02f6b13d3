/*
 * Builds an income/expense summary for an inclusive date range by loading matching income and
 * expense receipts and aggregating them in memory. RaporAsync runs two queries, then derives
 * totals, net profit, a per-expense-type breakdown and a per-month breakdown. Both monthly loops
 * share one dictionary through AySatiriBul, so income and expenses of the same month accumulate on
 * one row.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Gelir/gider ozet raporu (tarih araligi + ay kirilimi + gider turu kirilimi).
/// </summary>
public class GelirGiderRaporServisi : IGelirGiderRaporServisi
{
    RestoranDbContext dbContext;

    public GelirGiderRaporServisi(RestoranDbContext context)
    {
        this.dbContext = context;
    }

    static readonly string[] AyAdlari = { "Ocak", "Şubat", "Mart", "Nisan", "Mayıs", "Haziran",
                                          "Temmuz", "Ağustos", "Eylül", "Ekim", "Kasım", "Aralık" };

    public async Task<MellanexResultDto<GelirGiderRaporRes>> RaporAsync(DateTime baslangicTarihi, DateTime bitisTarihi)
    {
        // Dropping the time part makes the range start at midnight of the start day.
        var bas = DateTime.SpecifyKind(baslangicTarihi.Date, DateTimeKind.Unspecified);
        // Stretches the end to the last tick of its day, so an end of the 15th at 14:00 becomes
        // the 15th at 23:59:59.9999999 and that whole day is included.
        var bit = DateTime.SpecifyKind(bitisTarihi.Date, DateTimeKind.Unspecified).AddDays(1).AddTicks(-1);

        var gelirler = await dbContext.GelirFisleri
            .Where(g => g.Tarih >= bas && g.Tarih <= bit)
            .Select(g => new { g.Tarih, g.Tutar })
            .ToListAsync();

        var giderler = await dbContext.GiderFisleri
            .Where(g => g.Tarih >= bas && g.Tarih <= bit)
            .Select(g => new { g.Tarih, g.Tutar, TuruAdi = g.GiderTuru != null ? g.GiderTuru.Ad : null })
            .ToListAsync();

        var rapor = new GelirGiderRaporRes
        {
            ToplamGelir = gelirler.Sum(g => g.Tutar),
            ToplamGider = giderler.Sum(g => g.Tutar)
        };
        rapor.NetKar = rapor.ToplamGelir - rapor.ToplamGider;

        // All null-named expenses fall into one group; groups are listed largest total first.
        rapor.GiderTuruKirilimi = giderler
            .GroupBy(g => g.TuruAdi ?? "Tanımsız")
            .Select(grup => new AdTutarRes { Ad = grup.Key, Tutar = grup.Sum(x => x.Tutar) })
            .OrderByDescending(x => x.Tutar)
            .ToList();

        // Ay bazlı kirilim
        var aylar = new Dictionary<(int Yil, int Ay), GelirGiderAyRes>();

        foreach (var gelir in gelirler)
        {
            var satir = AySatiriBul(aylar, gelir.Tarih);
            satir.Gelir += gelir.Tutar;
        }

        foreach (var gider in giderler)
        {
            var satir = AySatiriBul(aylar, gider.Tarih);
            satir.Gider += gider.Tutar;
        }

        // Only months that have at least one receipt get a row; rows are sorted chronologically.
        rapor.AylikSatirlar = aylar.Values
            .OrderBy(a => a.Yil).ThenBy(a => a.Ay)
            .Select(a =>
            {
                // Net is set here because it needs both loops' sums to be complete.
                a.Net = a.Gelir - a.Gider;
                return a;
            })
            .ToList();

        return new MellanexResultDto<GelirGiderRaporRes>() { Result = rapor };
    }

    static GelirGiderAyRes AySatiriBul(Dictionary<(int Yil, int Ay), GelirGiderAyRes> aylar, DateTime tarih)
    {
        var key = (tarih.Year, tarih.Month);

        // Returning the existing row lets the income and expense loops add to the same object.
        if (aylar.TryGetValue(key, out var mevcut))
        {
            return mevcut;
        }

        var yeni = new GelirGiderAyRes
        {
            Yil = tarih.Year,
            Ay = tarih.Month,
            Donem = $"{AyAdlari[tarih.Month - 1]} {tarih.Year}"
        };

        aylar[key] = yeni;
        return yeni;
    }
}
