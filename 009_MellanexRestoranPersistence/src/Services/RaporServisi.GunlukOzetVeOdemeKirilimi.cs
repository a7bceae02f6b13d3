/*
 * Builds a daily sales report from a day's receipt list and fetches a payment-type breakdown for a
 * date range. RaporuKur filters the receipts in memory and derives counts, sums and the channel
 * and product breakdowns from them. OdemeKirilimiGetirAsync turns the date range and module into a
 * filter expression and hands it to the overload that takes one.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;

namespace Mellanex.Restoran.Persistence.Services;

public partial class RaporServisi : IRaporServisi
{
    /// <summary>
    /// Fiş listesinden özet ve kırılımları türetir.
    /// </summary>
    private static GunlukSatisRaporRes RaporuKur(
        DateTime gun,
        List<GunlukFisRes> fisler,
        RaporModulu modul)
    {
        // Only paid receipts count as sales; cancelled ones are counted separately from the full
        // list.
        var satisFisleri = fisler.Where(f => f.Durum == AdisyonDurum.Odendi).ToList();
        var aktifler = satisFisleri.Where(f => !f.IadeMi).ToList();
        var iadeFisleri = satisFisleri.Where(f => f.IadeMi).ToList();
        // Net turnover includes return receipts as well, while counts, subtotals and channel
        // figures use only non-return receipts.
        var netCiro = satisFisleri.Sum(f => f.GenelToplam);

        // Worked example for the average: three non-return receipts totalling 100 give 33.33.
        // Product quantities subtract return lines, so 5 sold and 2 returned of one product give
        // 3. Product amounts add SatirToplam with no sign change. Channel and product lists are
        // ordered by amount, highest first.
        return new GunlukSatisRaporRes
        {
            Tarih = gun,
            Modul = modul,
            FisSayisi = aktifler.Count,
            IptalFisSayisi = fisler.Count(f => f.Durum == AdisyonDurum.Iptal),
            IadeFisSayisi = iadeFisleri.Count,
            MisafirSayisi = aktifler.Sum(f => f.MisafirSayisi),
            AraToplam = aktifler.Sum(f => f.AraToplam),
            IndirimToplami = aktifler.Sum(f => f.IndirimTutari),
            IkramToplami = aktifler
                .SelectMany(f => f.Kalemler)
                .Where(k => k.Durum == KalemDurum.Ikram)
                .Sum(k => k.SatirToplam),
            IadeToplami = iadeFisleri.Sum(f => f.GenelToplam),
            KdvToplami = satisFisleri.Sum(f => f.KdvTutari),
            NetCiro = netCiro,
            // Fiş başına ortalama yalnız kapanmış fişler üzerinden;
            // açık adisyonlar toplamı otursa da fişi sayılmaz.
            OrtalamaFisTutari = aktifler.Count > 0
                ? Math.Round(aktifler.Sum(f => f.GenelToplam) / aktifler.Count, 2)
                : 0,
            KanalKirilimi = aktifler
                .GroupBy(f => f.SatisTipi)
                .Select(g => new GunlukKanalOzetRes
                {
                    SatisTipi = g.Key,
                    FisSayisi = g.Count(),
                    Tutar = g.Sum(f => f.GenelToplam)
                })
                .OrderByDescending(o => o.Tutar)
                .ToList(),
            UrunKirilimi = satisFisleri
                .SelectMany(f => f.Kalemler)
                .Where(k => k.Durum == KalemDurum.Aktif || k.Durum == KalemDurum.Iade)
                .GroupBy(k => new { k.UrunAdi, k.KategoriAdi })
                .Select(g => new UrunSatisOzetRes
                {
                    UrunAdi = g.Key.UrunAdi,
                    KategoriAdi = g.Key.KategoriAdi,
                    ToplamMiktar = g.Sum(k => k.Durum == KalemDurum.Iade ? -k.Miktar : k.Miktar),
                    ToplamTutar = g.Sum(k => k.SatirToplam)
                })
                .OrderByDescending(o => o.ToplamTutar)
                .ToList(),
            Fisler = fisler
        };
    }

    private Task<List<OdemeTipiOzetRes>> OdemeKirilimiGetirAsync(
        DateTime baslangic,
        DateTime bitis,
        RaporModulu modul)
    {
        // The quick-sale module keeps only quick-sale orders, and any other module keeps all the
        // rest. Both ends of the date range are inclusive.
        var hizliSatisMi = modul == RaporModulu.HizliSatis;
        return OdemeKirilimiGetirAsync(w =>
            w.RowCreatedDate >= baslangic &&
            w.RowCreatedDate <= bitis &&
            (hizliSatisMi
                ? w.Adisyon.SatisTipi == SatisTipi.HizliSatis
                : w.Adisyon.SatisTipi != SatisTipi.HizliSatis));
    }
}
