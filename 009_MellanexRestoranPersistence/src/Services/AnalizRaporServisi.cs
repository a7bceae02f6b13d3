/*
 * Builds the analysis report from paid, non-deleted bills closed in a time range, grouped by the
 * requested breakdown. Product and category breakdowns are aggregated in the database from bill
 * lines, the payment-type breakdown from payments, and every other breakdown from bills loaded
 * into memory and keyed there. After the rows are built, RaporuKur adds shares, totals, sort order
 * and averages. KarsilastirmayiUygulaAsync then writes change figures into those same row objects,
 * either against the neighbouring row or against an equally long preceding period fetched through
 * the same pipeline.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Analiz ekranının raporunu hesaplar.
///
/// Kapanmış adisyonlar seçilen aralık ve süzgeçlere göre seçilen kırılımda
/// gruplanır. Ürün ve kategori kırılımı kalemlerden, ödeme kırılımı
/// ödemelerden, diğer kırılımlar adisyonların kendisinden hesaplanır.
/// </summary>
public sealed partial class AnalizRaporServisi
{
    /// <summary>
    /// Every query below starts from this context's Adisyonlar set with AsNoTracking, so nothing
    /// loaded here is change-tracked.
    /// </summary>
    private readonly RestoranDbContext _context;

    /// <summary>
    /// Offset in hours, kept as a double so AddHours inside the hour and weekday filters can be
    /// translated into the database query.
    /// </summary>
    private static readonly double TurkiyeSaatFarki = ZamanSabitleri.TurkiyeUtcFarki.TotalHours;

    public AnalizRaporServisi(RestoranDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// The order matters: RaporuKur computes shares and sorts the rows first, and the comparison
    /// step then mutates those same row objects in rapor.Satirlar.
    /// </summary>
    public async Task<AnalizRaporRes> GetirAsync(AnalizSorgusuReq sorgu, DateTime baslangic, DateTime bitis)
    {
        var satirlar = await SatirlariGetirAsync(sorgu, baslangic, bitis);
        var rapor = RaporuKur(sorgu, satirlar);

        // For non-time breakdowns this issues a second full set of queries for the preceding
        // period.
        await KarsilastirmayiUygulaAsync(rapor, sorgu, baslangic, bitis);
        return rapor;
    }

    private async Task<List<AnalizSatiriRes>> SatirlariGetirAsync(AnalizSorgusuReq sorgu, DateTime baslangic, DateTime bitis)
    {
        // Urun and Kategori go to the line-based path and OdemeTipi to the payment-based path; any
        // other value, including all time breakdowns, uses the bill-based path.
        return sorgu.Kirilim switch
        {
            RaporKirilimi.Urun or RaporKirilimi.Kategori => await KalemKirilimiGetirAsync(sorgu, baslangic, bitis),
            RaporKirilimi.OdemeTipi => await OdemeKirilimiGetirAsync(sorgu, baslangic, bitis),
            _ => await AdisyonKirilimiGetirAsync(sorgu, baslangic, bitis),
        };
    }

    /// <summary>
    /// Zaman kırılımlarında her satır kendinden önceki satırla karşılaştırılır.
    /// Diğer kırılımlarda aynı satır, seçilen aralıkla aynı süredeki hemen
    /// önceki dönemle eşleştirilir.
    /// </summary>
    private async Task KarsilastirmayiUygulaAsync(AnalizRaporRes rapor, AnalizSorgusuReq sorgu, DateTime baslangic, DateTime bitis)
    {
        if (ZamanKirilimiMi(sorgu.Kirilim))
        {
            // Time slices are compared with each other inside the current range, so no extra query
            // is needed.
            OncekiSatirlaKarsilastir(rapor);
            return;
        }

        // The previous period ends one tick before baslangic and is as long as the current one.
        // For a seven-day range from midnight to one tick before the next midnight, sure is seven
        // days minus a tick, so the previous window also runs from midnight to one tick before
        // midnight, exactly seven days earlier.
        var sure = bitis - baslangic;
        var onceki_bitis = baslangic.AddTicks(-1);

        var oncekiler = await SatirlariGetirAsync(sorgu, onceki_bitis - sure, onceki_bitis);
        // Previous rows are summed per key; a key missing there yields 0 through
        // GetValueOrDefault, which makes DegisimYuzdesi null.
        var oncekiCiroBelligi = oncekiler.GroupBy(g => g.Anahtar)
            .ToDictionary(k => k.Key, v => v.Sum(s => s.NetCiro));

        foreach (var satir in rapor.Satirlar)
            DegisimiYaz(satir, oncekiCiroBelligi.GetValueOrDefault(satir.Anahtar));

        // This total includes previous-period keys that have no row in the current report.
        rapor.OncekiToplamNetCiro = oncekiler.Sum(s => s.NetCiro);
        rapor.KarsilastirmaVarMi = true;
    }

    /// <summary>
    /// Zaman kırılımlarında satırlar anahtara göre sıralanır ve her satır
    /// bir önceki dilimin kendi satırıyla eşleştirilir.
    /// </summary>
    private static void OncekiSatirlaKarsilastir(AnalizRaporRes rapor)
    {
        // A sorted copy is used so the display order already set in rapor.Satirlar is left
        // unchanged. Ordinal order is chronological because the keys are zero-padded hours,
        // weekday numbers 0 to 6, or year-first dates.
        var doneme_gore = rapor.Satirlar.OrderBy(o => o.Anahtar, StringComparer.Ordinal).ToList();

        // Each row is compared with the previous row that exists, so a slice with no sales is
        // skipped rather than treated as zero; the first row gets no comparison.
        for (var i = 1; i < doneme_gore.Count; i++)
            DegisimiYaz(doneme_gore[i], doneme_gore[i - 1].NetCiro);

        rapor.KarsilastirmaVarMi = doneme_gore.Count > 1;
    }

    private static void DegisimiYaz(AnalizSatiriRes satir, decimal oncekiCiro)
    {
        satir.OncekiNetCiro = oncekiCiro;
        // A percentage is produced only when the earlier figure is positive: net 1200 against 1000
        // gives 20.00, and 0 or a negative earlier value gives null.
        satir.DegisimYuzdesi = oncekiCiro > 0
            ? Math.Round((satir.NetCiro - oncekiCiro) / oncekiCiro * 100, 2)
            : null;
    }

    /// <summary>
    /// When a product or category filter is set, bill-based rows take revenue from the matching
    /// lines instead of the bill totals.
    /// </summary>
    private static bool KalemSuzgeciVarMi(AnalizSorgusuReq sorgu) => sorgu.UrunId.HasValue || sorgu.KategoriId.HasValue;

    private static bool ZamanKirilimiMi(RaporKirilimi kirilim) =>
        kirilim is RaporKirilimi.Saat or RaporKirilimi.HaftaGunu or RaporKirilimi.Gun or RaporKirilimi.Hafta or RaporKirilimi.Ay;

    /// <summary>
    /// Seçilen aralıkta kapanmış, silinmemiş adisyonlar. Hızlı satış raporu
    /// yalnız hızlı satışları, diğer raporlar hızlı satış dışındakileri alır.
    /// </summary>
    private IQueryable<Adisyon> AdisyonSorgusu(AnalizSorgusuReq sorgu, DateTime baslangic, DateTime bitis)
    {
        // The Modul switch decides whether quick sales are the only bills included or are excluded
        // entirely.
        var hizliSatisMi = sorgu.Modul == RaporModulu.HizliSatis;

        // KapanisTarihi is compared inclusively at both ends, and a bill with no closing date
        // cannot satisfy the range.
        var sorgu_kumesi = _context.Adisyonlar
            .AsNoTracking()
            .Where(w => !w.RowIsDeleted
                && w.Durum == AdisyonDurum.Odendi
                && w.KapanisTarihi >= baslangic
                && w.KapanisTarihi <= bitis
                && (hizliSatisMi ? w.SatisTipi == SatisTipi.HizliSatis : w.SatisTipi != SatisTipi.HizliSatis));

        return SuzgecleriUygula(sorgu_kumesi, sorgu);
    }

    /// <summary>Ekranda işaretlenen süzgeçleri adisyon sorgusuna uygular.</summary>
    private static IQueryable<Adisyon> SuzgecleriUygula(IQueryable<Adisyon> sorguKumesi, AnalizSorgusuReq sorgu)
    {
        if (sorgu.SatisTipi.HasValue)
            sorguKumesi = sorguKumesi.Where(w => w.SatisTipi == sorgu.SatisTipi);

        if (sorgu.PersonelId.HasValue)
            sorguKumesi = sorguKumesi.Where(w => w.AcanPersonelId == sorgu.PersonelId);

        if (sorgu.MasaId.HasValue)
            sorguKumesi = sorguKumesi.Where(w => w.MasaId == sorgu.MasaId);

        if (sorgu.SubeId.HasValue)
            sorguKumesi = sorguKumesi.Where(w => w.SubeId == sorgu.SubeId);

        // This keeps bills with at least one matching live line; the lines themselves are narrowed
        // separately wherever lines are aggregated.
        if (sorgu.UrunId.HasValue)
            sorguKumesi = sorguKumesi.Where(w => w.Kalemler.Any(k => k.UrunId == sorgu.UrunId && !k.RowIsDeleted));

        if (sorgu.KategoriId.HasValue)
            sorguKumesi = sorguKumesi.Where(w => w.Kalemler.Any(k => k.Urun.KategoriId == sorgu.KategoriId && !k.RowIsDeleted));

        // The hour is taken after shifting the stored closing time by the fixed offset, so the
        // filter matches the local clock hour.
        if (sorgu.Saat.HasValue)
            sorguKumesi = sorguKumesi.Where(w => w.KapanisTarihi.Value.AddHours(TurkiyeSaatFarki).Hour == sorgu.Saat);

        // The weekday is renumbered so Monday is 0 and Sunday is 6; Sunday (DayOfWeek 0) becomes
        // (0 + 6) % 7 = 6.
        if (sorgu.HaftaGunu.HasValue)
            sorguKumesi = sorguKumesi.Where(w => ((int)w.KapanisTarihi.Value.AddHours(TurkiyeSaatFarki).DayOfWeek + 6) % 7 == sorgu.HaftaGunu);

        if (sorgu.OdemeTipiId.HasValue)
            sorguKumesi = sorguKumesi.Where(w => w.Odemeler.Any(o => o.OdemeTipiId == sorgu.OdemeTipiId && !o.RowIsDeleted));

        return sorguKumesi;
    }

    private async Task<List<AnalizSatiriRes>> AdisyonKirilimiGetirAsync(AnalizSorgusuReq sorgu, DateTime baslangic, DateTime bitis)
    {
        // Bills are projected to a flat record and loaded, because the grouping key needs
        // local-time conversion done in memory. Missing navigations become null names instead of
        // failing.
        var adisyonlar = await AdisyonSorgusu(sorgu, baslangic, bitis)
            .Select(s => new AdisyonSatiri(s.Id, s.KapanisTarihi!.Value, s.SatisTipi, s.AcanPersonelId,
                s.AcanPersonel == null ? null : s.AcanPersonel.Ad + " " + s.AcanPersonel.Soyad,
                s.MasaId, s.Masa == null ? null : s.Masa.MasaNo,
                s.Masa == null || s.Masa.Salon == null ? null : s.Masa.Salon.Ad,
                s.SubeId, s.Sube == null ? null : s.Sube.Ad,
                (int)s.MisafirSayisi, s.GenelToplam, s.KdvTutari, s.IndirimTutari))
            .ToListAsync();

        // Line summaries come from a separate query built with the same filters, then are joined
        // back by bill id.
        var ozetler = await KalemOzetleriGetirAsync(sorgu, baslangic, bitis);
        var kalemBazliMi = KalemSuzgeciVarMi(sorgu);

        // AnalizAnahtari is a record, so grouping compares all four fields and not only Deger.
        return adisyonlar.GroupBy(g => AnahtarUret(g, sorgu.Kirilim))
            .Select(s => SatirKur(s.Key, s.ToList(), ozetler, kalemBazliMi))
            .ToList();
    }

    /// <summary>
    /// Raporun ürün adedi, ikram ve kalem bazlı ciro toplamları her adisyonun
    /// kendi kalemlerinden hesaplanır ve sonuç AdisyonId anahtarlı bir
    /// sözlükte döner.
    /// </summary>
    private async Task<Dictionary<Guid, KalemOzeti>> KalemOzetleriGetirAsync(AnalizSorgusuReq sorgu, DateTime baslangic, DateTime bitis)
    {
        // Starts from the same bill set as the bill rows so each summary belongs to a bill that
        // can appear in the report.
        var kalemler = AdisyonSorgusu(sorgu, baslangic, bitis)
            .SelectMany(s => s.Kalemler)
            .Where(w => !w.RowIsDeleted);

        // The bill filter only requires one matching line, so non-matching lines are dropped here
        // as well.
        if (sorgu.UrunId.HasValue)
            kalemler = kalemler.Where(w => w.UrunId == sorgu.UrunId);

        if (sorgu.KategoriId.HasValue)
            kalemler = kalemler.Where(w => w.Urun.KategoriId == sorgu.KategoriId);

        // Grouping and summing run in the database. Only Aktif lines add to quantity and revenue,
        // and only Ikram lines add to the complimentary total. KdvHaric strips tax per line: 118
        // at a rate of 18 gives 118 / 1.18 = 100.
        var gruplar = await kalemler
            .GroupBy(g => g.AdisyonId)
            .Select(s => new
            {
                AdisyonId = s.Key,
                Adet = s.Sum(x => x.Durum == KalemDurum.Aktif ? x.Miktar : 0m),
                Ikram = s.Sum(x => x.Durum == KalemDurum.Ikram ? x.SatirToplam : 0m),
                Ciro = s.Sum(x => x.Durum == KalemDurum.Aktif ? x.SatirToplam : 0m),
                KdvHaric = s.Sum(x => x.Durum == KalemDurum.Aktif ? x.SatirToplam / (1 + x.KdvOrani / 100) : 0m),
            })
            .ToListAsync();

        // Keys are unique because each group is one AdisyonId.
        return gruplar.ToDictionary(k => k.AdisyonId,
            v => new KalemOzeti(v.Adet, v.Ikram, v.Ciro, v.KdvHaric));
    }

    /// <summary>
    /// A bill with no matching lines contributes zeros instead of being dropped from the row.
    /// </summary>
    private static KalemOzeti OzetGetir(Dictionary<Guid, KalemOzeti> ozetler, Guid adisyonId) =>
        ozetler.TryGetValue(adisyonId, out var ozet) ? ozet : new KalemOzeti(0, 0, 0, 0);

    /// <summary>
    /// Quantity and complimentary totals always come from the line summaries. Revenue, net-of-tax
    /// revenue and discount switch to line-based values only when kalemBazliMi is set, and the
    /// discount is then reported as 0.
    /// </summary>
    private static AnalizSatiriRes SatirKur(AnalizAnahtari anahtar, List<AdisyonSatiri> adisyonlar, Dictionary<Guid, KalemOzeti> kalemOzetleri, bool kalemBazliMi) =>
        OrtalamalariYaz(new AnalizSatiriRes
        {
            Anahtar = anahtar.Deger,
            Etiket = anahtar.Etiket,
            AltEtiket = anahtar.AltEtiket,
            DetayTarihi = anahtar.DetayTarihi,
            AdisyonSayisi = adisyonlar.Count,
            MisafirSayisi = adisyonlar.Sum(s => s.MisafirSayisi),
            NetCiro = kalemBazliMi ? adisyonlar.Sum(s => OzetGetir(kalemOzetleri, s.Id).Ciro) : adisyonlar.Sum(s => s.GenelToplam),
            KdvHaricCiro = kalemBazliMi ? Math.Round(adisyonlar.Sum(s => OzetGetir(kalemOzetleri, s.Id).KdvHaric), 2) : adisyonlar.Sum(s => s.GenelToplam - s.KdvTutari),
            IndirimToplami = kalemBazliMi ? 0m : adisyonlar.Sum(s => s.IndirimTutari),
            UrunAdedi = adisyonlar.Sum(s => OzetGetir(kalemOzetleri, s.Id).Adet),
            IkramToplami = adisyonlar.Sum(s => OzetGetir(kalemOzetleri, s.Id).Ikram),
        });

    private static AnalizAnahtari AnahtarUret(AdisyonSatiri adisyon, RaporKirilimi kirilim)
    {
        // The grouping key uses KokpitDonemHesaplayici's local-time conversion, not the fixed-hour
        // shift used in the filters.
        var yerel = KokpitDonemHesaplayici.YerelSaateCevir(adisyon.Kapanis);

        return kirilim switch
        {
            RaporKirilimi.Gun => GunAnahtari(yerel),
            RaporKirilimi.Hafta => HaftaAnahtari(yerel),
            RaporKirilimi.Ay => AyAnahtari(yerel),
            RaporKirilimi.Saat => SaatAnahtari(yerel),
            RaporKirilimi.HaftaGunu => HaftaGunuAnahtari(yerel),
            RaporKirilimi.Personel => PersonelAnahtari(adisyon),
            RaporKirilimi.Masa => MasaAnahtari(adisyon),
            RaporKirilimi.Sube => SubeAnahtari(adisyon),
            _ => KanalAnahtari(adisyon),
        };
    }

    private static AnalizAnahtari GunAnahtari(DateTime yerel)
    {
        var gun = yerel.Date;
        // Deger and DetayTarihi share the year-first form, which makes ordinal sorting
        // chronological; the day name is indexed by DayOfWeek, so Sunday is index 0.
        return new AnalizAnahtari(gun.ToString("yyyy-MM-dd"), gun.ToString("dd.MM.yyyy"), TarihAdlari.Gunler[(int)gun.DayOfWeek], gun.ToString("yyyy-MM-dd"));
    }

    /// <summary>Hafta pazartesiyle başlar; anahtarı o pazartesinin tarihi taşır.</summary>
    private static AnalizAnahtari HaftaAnahtari(DateTime yerel)
    {
        // This is the number of days back to Monday: Wednesday gives (3 + 6) % 7 = 2 and Sunday
        // gives 6.
        var gerileme = ((int)yerel.DayOfWeek + 6) % 7;
        var pazartesi = yerel.Date.AddDays(-gerileme);
        var pazar = pazartesi.AddDays(6);

        // The key is the Monday's date, and the sub-label names the month of that Monday even when
        // the week ends in the next month.
        return new AnalizAnahtari(
            pazartesi.ToString("yyyy-MM-dd"),
            $"{pazartesi:dd.MM} - {pazar:dd.MM}",
            $"{TarihAdlari.Aylar[pazartesi.Month - 1]} {pazartesi.Year}");
    }

    /// <summary>
    /// The key is a four-digit year, a hyphen and a two-digit month, so ordinal order matches
    /// calendar order.
    /// </summary>
    private static AnalizAnahtari AyAnahtari(DateTime yerel) =>
        new($"{yerel.Year:D4}-{yerel.Month:D2}", $"{TarihAdlari.Aylar[yerel.Month - 1]} {yerel.Year}");

    /// <summary>
    /// The upper bound wraps at midnight: hour 23 gives the key 23 and the range 23:00 - 00:00.
    /// </summary>
    private static AnalizAnahtari SaatAnahtari(DateTime yerel) =>
        new($"{yerel.Hour:D2}", $"{yerel.Hour:D2}:00", $"{yerel.Hour:D2}:00 - {(yerel.Hour + 1) % 24:D2}:00");

    private static AnalizAnahtari HaftaGunuAnahtari(DateTime yerel)
    {
        // The key uses the Monday-first number 0 to 6, while the label is still looked up by
        // DayOfWeek.
        var sira = ((int)yerel.DayOfWeek + 6) % 7;
        return new AnalizAnahtari($"{sira}", TarihAdlari.Gunler[(int)yerel.DayOfWeek]);
    }

    /// <summary>
    /// Bills with no opener share the empty key and are reported together under the undefined
    /// label.
    /// </summary>
    private static AnalizAnahtari PersonelAnahtari(AdisyonSatiri adisyon) =>
        new(adisyon.PersonelId?.ToString() ?? string.Empty, adisyon.PersonelAdi ?? "Tanımsız");

    private static AnalizAnahtari MasaAnahtari(AdisyonSatiri adisyon) =>
        new(adisyon.MasaId?.ToString() ?? string.Empty, adisyon.MasaAdi ?? "Tanımsız", adisyon.SalonAdi);

    /// <summary>
    /// SubeId cannot be null, so the empty-key fallback used for staff and tables is not needed
    /// here.
    /// </summary>
    private static AnalizAnahtari SubeAnahtari(AdisyonSatiri adisyon) =>
        new(adisyon.SubeId.ToString(), adisyon.SubeAdi ?? "Tanımsız");

    /// <summary>
    /// Every breakdown not handled above lands here and is keyed by the sales type's enum name.
    /// </summary>
    private static AnalizAnahtari KanalAnahtari(AdisyonSatiri adisyon) =>
        new(adisyon.SatisTipi.ToString(), KanalAdlari.Getir(adisyon.SatisTipi));

    private async Task<List<AnalizSatiriRes>> KalemKirilimiGetirAsync(AnalizSorgusuReq sorgu, DateTime baslangic, DateTime bitis)
    {
        var kalemler = KalemSorgusu(sorgu, baslangic, bitis);

        return sorgu.Kirilim == RaporKirilimi.Urun
            ? await UrunKirilimiGetirAsync(kalemler)
            : await KategoriKirilimiGetirAsync(kalemler);
    }

    /// <summary>
    /// Null-or-equal checks keep both optional filters in one translatable expression, so lines of
    /// other products or categories inside a matching bill are excluded.
    /// </summary>
    private IQueryable<AdisyonKalem> KalemSorgusu(AnalizSorgusuReq sorgu, DateTime baslangic, DateTime bitis) =>
        AdisyonSorgusu(sorgu, baslangic, bitis)
            .SelectMany(s => s.Kalemler)
            .Where(w => !w.RowIsDeleted
                && (sorgu.UrunId == null || w.UrunId == sorgu.UrunId)
                && (sorgu.KategoriId == null || w.Urun.KategoriId == sorgu.KategoriId));

    private static async Task<List<AnalizSatiriRes>> UrunKirilimiGetirAsync(IQueryable<AdisyonKalem> kalemler)
    {
        // Names are part of the group key so they can be returned with the totals. Bills are
        // counted distinct, so a product on two lines of one bill counts that bill once. Tax is
        // extracted from gross: 118 at 18 gives 118 * 18 / 118 = 18.
        var gruplar = await kalemler.GroupBy(g => new { g.UrunId, Etiket = g.Urun.Ad, AltEtiket = g.Urun.Kategori == null ? null : g.Urun.Kategori.Ad })
            .Select(s => new
            {
                s.Key.UrunId,
                s.Key.Etiket,
                s.Key.AltEtiket,
                AdisyonSayisi = s.Select(x => x.AdisyonId).Distinct().Count(),
                Adet = s.Sum(x => x.Durum == KalemDurum.Aktif ? x.Miktar : 0m),
                Ciro = s.Sum(x => x.Durum == KalemDurum.Aktif ? x.SatirToplam : 0m),
                Ikram = s.Sum(x => x.Durum == KalemDurum.Ikram ? x.SatirToplam : 0m),
                Kdv = s.Sum(x => x.Durum == KalemDurum.Aktif ? x.SatirToplam * x.KdvOrani / (100 + x.KdvOrani) : 0m),
            })
            .ToListAsync();

        // Line-based rows leave guest count and discount at their defaults, so per-guest averages
        // come out as 0.
        return gruplar.Select(s => KalemSatiriKur(s.UrunId, s.Etiket, s.AltEtiket, s.AdisyonSayisi, s.Adet, s.Ciro, s.Ikram, s.Kdv)).ToList();
    }

    private static async Task<List<AnalizSatiriRes>> KategoriKirilimiGetirAsync(IQueryable<AdisyonKalem> kalemler)
    {
        // A product without a category is grouped under a null category, which KalemSatiriKur
        // turns into an empty key and the undefined label.
        var gruplar = await kalemler.GroupBy(g => new { g.Urun.KategoriId, Etiket = g.Urun.Kategori == null ? null : g.Urun.Kategori.Ad })
            .Select(s => new
            {
                s.Key.KategoriId,
                s.Key.Etiket,
                AdisyonSayisi = s.Select(x => x.AdisyonId).Distinct().Count(),
                Adet = s.Sum(x => x.Durum == KalemDurum.Aktif ? x.Miktar : 0m),
                Ciro = s.Sum(x => x.Durum == KalemDurum.Aktif ? x.SatirToplam : 0m),
                Ikram = s.Sum(x => x.Durum == KalemDurum.Ikram ? x.SatirToplam : 0m),
                Kdv = s.Sum(x => x.Durum == KalemDurum.Aktif ? x.SatirToplam * x.KdvOrani / (100 + x.KdvOrani) : 0m),
            })
            .ToListAsync();

        return gruplar.Select(s => KalemSatiriKur(s.KategoriId, s.Etiket, null, s.AdisyonSayisi, s.Adet, s.Ciro, s.Ikram, s.Kdv)).ToList();
    }

    /// <summary>
    /// Net-of-tax revenue is gross revenue minus extracted tax, rounded to two places.
    /// </summary>
    private static AnalizSatiriRes KalemSatiriKur(Guid? anahtar, string? etiket, string? altEtiket, int adisyonSayisi, decimal adet, decimal ciro, decimal ikram, decimal kdv) =>
        OrtalamalariYaz(new AnalizSatiriRes
        {
            Anahtar = anahtar?.ToString() ?? string.Empty,
            Etiket = etiket ?? "Tanımsız",
            AltEtiket = altEtiket,
            AdisyonSayisi = adisyonSayisi,
            UrunAdedi = adet,
            NetCiro = ciro,
            KdvHaricCiro = Math.Round(ciro - kdv, 2),
            IkramToplami = ikram,
        });

    private async Task<List<AnalizSatiriRes>> OdemeKirilimiGetirAsync(AnalizSorgusuReq sorgu, DateTime baslangic, DateTime bitis)
    {
        // Payments come from the same filtered bills; the payment-type filter then also drops
        // other payments of those bills.
        var odemeler = AdisyonSorgusu(sorgu, baslangic, bitis)
            .SelectMany(s => s.Odemeler)
            .Where(w => !w.RowIsDeleted && (sorgu.OdemeTipiId == null || w.OdemeTipiId == sorgu.OdemeTipiId));

        // Tutar sums all live payments of a type, and bills are counted distinct per type.
        var gruplar = await odemeler.GroupBy(g => new { g.OdemeTipiId, Etiket = g.OdemeTipi.Ad, g.OdemeTipi.NakitMi })
            .Select(s => new
            {
                s.Key.OdemeTipiId,
                s.Key.Etiket,
                s.Key.NakitMi,
                AdisyonSayisi = s.Select(x => x.AdisyonId).Distinct().Count(),
                Tutar = s.Sum(x => x.Tutar),
            })
            .ToListAsync();

        // Payment rows carry only a bill count and an amount, so revenue-per-bill is the only
        // nonzero average.
        return gruplar.Select(s => OrtalamalariYaz(new AnalizSatiriRes
        {
            Anahtar = s.OdemeTipiId.ToString(),
            Etiket = s.Etiket,
            AltEtiket = s.NakitMi ? "Nakit" : "Nakit dışı",
            AdisyonSayisi = s.AdisyonSayisi,
            NetCiro = s.Tutar,
        })).ToList();
    }

    private static AnalizRaporRes RaporuKur(AnalizSorgusuReq sorgu, List<AnalizSatiriRes> satirlar)
    {
        var toplamNet = satirlar.Sum(s => s.NetCiro);
        // The day count is taken from the request's own dates and includes both ends: the first to
        // the seventh of a month gives 7.
        var gunSayisi = (sorgu.BitisTarihi.Date - sorgu.BaslangicTarihi.Date).Days + 1;

        // Each row's share of total net revenue is rounded to two places; when the total is not
        // positive every share is 0.
        foreach (var satir in satirlar)
            satir.CiroPayi = toplamNet > 0 ? Math.Round(satir.NetCiro / toplamNet * 100, 2) : 0;

        // Rows are ordered with SiralamaAnahtari: time breakdowns by ascending key, all others by
        // descending net revenue because the sort key is the negated revenue.
        return OrtalamalariYaz(new AnalizRaporRes
        {
            BaslangicTarihi = sorgu.BaslangicTarihi.Date,
            BitisTarihi = sorgu.BitisTarihi.Date,
            Modul = sorgu.Modul,
            Kirilim = sorgu.Kirilim,
            GunSayisi = gunSayisi,
            SatirSayisi = satirlar.Count,
            ToplamAdisyon = satirlar.Sum(s => s.AdisyonSayisi),
            ToplamMisafir = satirlar.Sum(s => s.MisafirSayisi),
            ToplamUrunAdedi = satirlar.Sum(s => s.UrunAdedi),
            ToplamNetCiro = toplamNet,
            ToplamKdvHaric = satirlar.Sum(s => s.KdvHaricCiro),
            ToplamIndirim = satirlar.Sum(s => s.IndirimToplami),
            ToplamIkram = satirlar.Sum(s => s.IkramToplami),
            Satirlar = satirlar.OrderBy(o => SiralamaAnahtari(sorgu.Kirilim, o)).ToList(),
        }, gunSayisi);
    }

    /// <summary>
    /// Zaman ekseninde anahtara göre artan sırayla, diğer boyutlarda en yüksek
    /// cirodan başlar.
    /// </summary>
    private static (int, string, decimal) SiralamaAnahtari(RaporKirilimi kirilim, AnalizSatiriRes satir) =>
        kirilim is RaporKirilimi.Saat or RaporKirilimi.HaftaGunu or RaporKirilimi.Gun or RaporKirilimi.Hafta or RaporKirilimi.Ay
            ? (0, satir.Anahtar, 0)
            : (0, string.Empty, -satir.NetCiro);

    /// <summary>Satır, gün, adisyon ve kişi başı ortalamalar.</summary>
    private static AnalizRaporRes OrtalamalariYaz(AnalizRaporRes rapor, int gunSayisi)
    {
        // Average revenue per row; an empty report gives 0 instead of dividing by zero.
        rapor.KumeOrtalamaCiro = rapor.SatirSayisi > 0 ? Math.Round(rapor.ToplamNetCiro / rapor.SatirSayisi, 2) : 0;
        rapor.KumeOrtalamaAdisyon = rapor.SatirSayisi > 0 ? Math.Round((decimal)rapor.ToplamAdisyon / rapor.SatirSayisi, 2) : 0;
        // Daily average over the inclusive day count, even for days with no sales.
        rapor.GunlukOrtalamaCiro = gunSayisi > 0 ? Math.Round(rapor.ToplamNetCiro / gunSayisi, 2) : 0;
        // The total bill count is the sum of the rows' counts.
        rapor.OrtalamaAdisyonTutari = rapor.ToplamAdisyon > 0 ? Math.Round(rapor.ToplamNetCiro / rapor.ToplamAdisyon, 2) : 0;
        rapor.KisiBasiOrtalama = rapor.ToplamMisafir > 0 ? Math.Round(rapor.ToplamNetCiro / rapor.ToplamMisafir, 2) : 0;
        return rapor;
    }

    /// <summary>
    /// Per-row averages share the zero guards of the report-level version, so a row without bills
    /// or guests shows 0.
    /// </summary>
    private static AnalizSatiriRes OrtalamalariYaz(AnalizSatiriRes satir)
    {
        satir.OrtalamaAdisyonTutari = satir.AdisyonSayisi > 0 ? Math.Round(satir.NetCiro / satir.AdisyonSayisi, 2) : 0;
        satir.KisiBasiOrtalama = satir.MisafirSayisi > 0 ? Math.Round(satir.NetCiro / satir.MisafirSayisi, 2) : 0;
        return satir;
    }

    /// <summary>Bir adisyonun kalemlerinden çıkan adet, ikram ve ciro toplamları.</summary>
    private sealed record KalemOzeti(decimal Adet, decimal Ikram, decimal Ciro, decimal KdvHaric);

    /// <summary>Bellekte gruplanan kapanmış adisyonun analiz için gereken alanları.</summary>
    private sealed record AdisyonSatiri(Guid Id, DateTime Kapanis, SatisTipi SatisTipi, Guid? PersonelId, string? PersonelAdi, Guid? MasaId, string? MasaAdi, string? SalonAdi, Guid SubeId, string? SubeAdi, int MisafirSayisi, decimal GenelToplam, decimal KdvTutari, decimal IndirimTutari);

    /// <summary>Satırın kimliği ile gösterilen etiketi ayrı tutulur; aynı personel adıyla iki ayrı kayıt birleşmesin diye.</summary>
    private sealed record AnalizAnahtari(string Deger, string Etiket, string? AltEtiket = null, string? DetayTarihi = null);
}
