/*
 * Builds a KokpitRaporRes for the HizliSatis module or for all other sales. GetirAsync loads, in
 * one query, every paid or cancelled adisyon closed since the earliest comparison start, converts
 * its dates to local time, and computes period summaries, trends and this month's breakdowns in
 * memory. Only the best sellers and the payment split query the database again, limited to this
 * month's paid ids.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>Kokpit (yönetim paneli) raporu: dönem özetleri, trendler ve bu ayın kırılımları. Yalnız ödenmiş adisyonlar ciroya girer.</summary>
public class KokpitRaporServisi(RestoranDbContext context)
{
    /// <summary>
    /// Adisyon copy with Acilis and Kapanis already in local time; IkramToplami sums its Ikram line
    /// totals.
    /// </summary>
    private sealed record Fis(Guid Id, AdisyonDurum Durum, SatisTipi SatisTipi, Guid PersonelId, string PersonelAdi, DateTime Acilis, DateTime Kapanis,
        decimal GenelToplam, decimal KdvTutari, decimal IndirimTutari, decimal IkramToplami, short MisafirSayisi);

    public async Task<KokpitRaporRes> GetirAsync(RaporModulu modul)
    {
        // One local now anchors every range and every trend day.
        var simdi = KokpitDonemHesaplayici.YerelSimdi();
        // One range per RaporDonemi value, each with current and previous bounds; a new enum value
        // adds a Donemler entry automatically.
        var araliklar = Enum.GetValues<RaporDonemi>().Select(d => KokpitDonemHesaplayici.AralikHesapla(d, simdi)).ToList();
        // Converted with UtcyeCevir before the query compares it with KapanisTarihi; AylikTrend
        // sees only rows loaded after this bound, so its months go back no further.
        var enEski = KokpitDonemHesaplayici.UtcyeCevir(araliklar.Min(a => a.OncekiBaslangic));
        var hizliSatisMi = modul == RaporModulu.HizliSatis;
        // The KapanisTarihi >= enEski test also drops rows whose KapanisTarihi is null, which the
        // later KapanisTarihi!.Value relies on. The decimal? cast with ?? 0 gives 0 when SQL SUM
        // finds no Ikram lines.
        var fisler = (await context.Adisyonlar.AsNoTracking()
            .Where(w => !w.RowIsDeleted && (w.Durum == AdisyonDurum.Odendi || w.Durum == AdisyonDurum.Iptal) && w.KapanisTarihi >= enEski
                && (hizliSatisMi ? w.SatisTipi == SatisTipi.HizliSatis : w.SatisTipi != SatisTipi.HizliSatis))
            .Select(s => new { s.Id, s.Durum, s.SatisTipi, s.AcanPersonelId, PersonelAdi = s.AcanPersonel.Ad + " " + s.AcanPersonel.Soyad, s.AcilisTarihi,
                s.KapanisTarihi, s.GenelToplam, s.KdvTutari, s.IndirimTutari, s.MisafirSayisi,
                Ikram = s.Kalemler.Where(k => !k.RowIsDeleted && k.Durum == KalemDurum.Ikram).Sum(k => (decimal?)k.SatirToplam) ?? 0 })
            .ToListAsync())
            .Select(s => new Fis(s.Id, s.Durum, s.SatisTipi, s.AcanPersonelId, s.PersonelAdi, KokpitDonemHesaplayici.YerelSaateCevir(s.AcilisTarihi),
                KokpitDonemHesaplayici.YerelSaateCevir(s.KapanisTarihi!.Value), s.GenelToplam, s.KdvTutari, s.IndirimTutari, s.Ikram, s.MisafirSayisi))
            .ToList();
        var odenen = fisler.Where(f => f.Durum == AdisyonDurum.Odendi).ToList();
        // Both bounds are inclusive; revenue reads odenen and never the cancelled rows in fisler.
        List<Fis> Aralikta(DateTime bas, DateTime bit) => odenen.Where(f => f.Kapanis >= bas && f.Kapanis <= bit).ToList();

        // First throws if no range has Donem Aylik.
        var ay = araliklar.First(a => a.Donem == RaporDonemi.Aylik);
        var buAy = Aralikta(ay.Baslangic, ay.Bitis);
        // Serves as the Contains filter for the two database queries below, limiting them to this
        // month's paid adisyonlar.
        var buAyIdleri = buAy.Select(f => f.Id).ToList();

        // Grouped lists hold only groups that have rows, with no zero entries; EnCokSatanlar keeps
        // the top ten products by ToplamTutar over Aktif lines, and SaatlikYogunluk groups by
        // local closing hour.
        return new KokpitRaporRes
        {
            OlusturmaTarihi = simdi,
            Modul = modul,
            Donemler = araliklar.Select(a =>
            {
                var d = Aralikta(a.Baslangic, a.Bitis);
                // Cancelled rows come from fisler; IptalTutari sums their GenelToplam.
                var iptal = fisler.Where(f => f.Durum == AdisyonDurum.Iptal && f.Kapanis >= a.Baslangic && f.Kapanis <= a.Bitis).ToList();
                // Only Masa rows count toward the table time; the int cast truncates, so an
                // average of 42.8 minutes becomes 42, and no Masa rows gives null.
                var masa = d.Where(f => f.SatisTipi == SatisTipi.Masa).ToList();
                // KdvHaricCiro subtracts the summed KdvTutari, e.g. 1180 − 180 = 1000.
                var ciro = d.Sum(f => f.GenelToplam);
                // Zero guests gives KisiBasiOrtalama 0; otherwise ciro / misafir is rounded to two
                // places, e.g. 250 / 3 = 83.33.
                var misafir = d.Sum(f => f.MisafirSayisi);
                var onceki = Aralikta(a.OncekiBaslangic, a.OncekiBitis);
                var oncekiCiro = onceki.Sum(f => f.GenelToplam);
                return new DonemOzetRes
                {
                    Donem = a.Donem, BaslangicTarihi = a.Baslangic, BitisTarihi = a.Bitis, NetCiro = ciro, KdvHaricCiro = ciro - d.Sum(f => f.KdvTutari),
                    IndirimToplami = d.Sum(f => f.IndirimTutari), IkramToplami = d.Sum(f => f.IkramToplami), AdisyonSayisi = d.Count, MisafirSayisi = misafir,
                    OrtalamaAdisyonTutari = d.Count > 0 ? Math.Round(ciro / d.Count, 2) : 0, KisiBasiOrtalama = misafir > 0 ? Math.Round(ciro / misafir, 2) : 0,
                    OrtalamaMasaSuresiDk = masa.Count > 0 ? (int)masa.Average(f => (f.Kapanis - f.Acilis).TotalMinutes) : null,
                    IptalAdisyonSayisi = iptal.Count, IptalTutari = iptal.Sum(f => f.GenelToplam),
                    OncekiBaslangicTarihi = a.OncekiBaslangic, OncekiBitisTarihi = a.OncekiBitis, OncekiNetCiro = oncekiCiro,
                    OncekiAdisyonSayisi = onceki.Count, DegisimTutari = ciro - oncekiCiro, DegisimYuzdesi = KokpitDonemHesaplayici.DegisimYuzdesi(ciro, oncekiCiro)
                };
            }).ToList(),
            GunlukTrend = Enumerable.Range(0, 30).Select(i => simdi.Date.AddDays(i - 29)).Select(g =>
            {
                // i = 0 is today minus 29 days and i = 29 is today; each day ends one tick before
                // the next midnight.
                var d = Aralikta(g, g.AddDays(1).AddTicks(-1));
                // Days without paid rows still yield zero entries, so the list always has 30
                // items.
                return new GunlukCiroRes { Tarih = g, NetCiro = d.Sum(f => f.GenelToplam), AdisyonSayisi = d.Count };
            }).ToList(),
            AylikTrend = odenen.GroupBy(f => new { f.Kapanis.Year, f.Kapanis.Month }).OrderBy(g => g.Key.Year).ThenBy(g => g.Key.Month)
                .Select(g => new AylikCiroRes { Yil = g.Key.Year, Ay = g.Key.Month, NetCiro = g.Sum(f => f.GenelToplam), AdisyonSayisi = g.Count() }).ToList(),
            EnCokSatanlar = await context.AdisyonKalemleri.AsNoTracking()
                .Where(w => buAyIdleri.Contains(w.AdisyonId) && !w.RowIsDeleted && w.Durum == KalemDurum.Aktif)
                .GroupBy(g => new { g.UrunId, g.Urun.Ad, KategoriAdi = g.Urun.Kategori != null ? g.Urun.Kategori.Ad : null })
                .Select(s => new UrunSatisOzetRes { UrunId = s.Key.UrunId, UrunAdi = s.Key.Ad, KategoriAdi = s.Key.KategoriAdi, ToplamMiktar = s.Sum(x => x.Miktar), ToplamTutar = s.Sum(x => x.SatirToplam) })
                .OrderByDescending(o => o.ToplamTutar).Take(10).ToListAsync(),
            OdemeDagilimi = await context.Odemeler.AsNoTracking()
                .Where(w => !w.RowIsDeleted && buAyIdleri.Contains(w.AdisyonId))
                .GroupBy(g => new { g.OdemeTipiId, g.OdemeTipi.Ad, g.OdemeTipi.NakitMi, g.OdemeTipi.CariMi, g.OdemeTipi.KasayaGirer })
                .Select(s => new OdemeTipiOzetRes { OdemeTipiId = s.Key.OdemeTipiId, OdemeTipiAdi = s.Key.Ad, NakitMi = s.Key.NakitMi, CariMi = s.Key.CariMi,
                    KasayaGirer = s.Key.KasayaGirer, Adet = s.Count(), ToplamTutar = s.Sum(x => x.Tutar) })
                .OrderByDescending(o => o.ToplamTutar).ToListAsync(),
            KanalKirilimi = buAy.GroupBy(f => f.SatisTipi).Select(g => new SatisKanaliOzetRes { SatisTipi = g.Key, AdisyonSayisi = g.Count(), NetCiro = g.Sum(f => f.GenelToplam) })
                .OrderByDescending(o => o.NetCiro).ToList(),
            SaatlikYogunluk = buAy.GroupBy(f => f.Kapanis.Hour).OrderBy(g => g.Key)
                .Select(g => new SaatlikCiroRes { Saat = g.Key, NetCiro = g.Sum(f => f.GenelToplam), AdisyonSayisi = g.Count() }).ToList(),
            PersonelPerformansi = buAy.GroupBy(f => new { f.PersonelId, f.PersonelAdi })
                .Select(g => new PersonelCiroRes { PersonelId = g.Key.PersonelId, PersonelAdi = g.Key.PersonelAdi, AdisyonSayisi = g.Count(), NetCiro = g.Sum(f => f.GenelToplam) })
                .OrderByDescending(o => o.NetCiro).ToList()
        };
    }
}
