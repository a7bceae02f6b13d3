/*
 * Builds restaurant sales reports by querying bills (Adisyon), their lines and payments, and
 * passes the cockpit and analysis reports on to injected services. Every query here splits the
 * data by module: when the module is HizliSatis only quick-sale bills count, and otherwise every
 * other sale type counts. Date bounds are made into whole days before any query. The analysis and
 * daily reports convert them with KokpitDonemHesaplayici.UtcyeCevir, while the sales summary uses
 * them as given with their kind cleared. Every public method wraps its result in a
 * MellanexResultDto.
 */
using System.Net;
using Mellanex.Library.DTO.Common;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public partial class RaporServisi : IRaporServisi
{
    /// <summary>
    /// The queries in this class run directly against this context, and every query is read-only
    /// (AsNoTracking).
    /// </summary>
    private readonly RestoranDbContext _context;
    private readonly KokpitRaporServisi _kokpitRaporServisi;
    private readonly AnalizRaporServisi _analizRaporServisi;

    public RaporServisi(
        RestoranDbContext context,
        KokpitRaporServisi kokpitRaporServisi,
        AnalizRaporServisi analizRaporServisi)
    {
        _context = context;
        _kokpitRaporServisi = kokpitRaporServisi;
        _analizRaporServisi = analizRaporServisi;
    }

    /// <summary>
    /// Both dates are cut to midnight, so a range from day A 14:30 to day B 09:00 covers all of day
    /// A through all of day B.
    /// </summary>
    public async Task<MellanexResultDto<AnalizRaporRes>> AnalizGetirAsync(AnalizSorgusuReq sorgu)
    {
        var status = new MellanexResultDto<AnalizRaporRes>();

        // Tarihler gün başı/sonu — ISO gece yarısı bir önceki güne kayar. Son gün dahil.
        var baslangic = DateTime.SpecifyKind(sorgu.BaslangicTarihi, DateTimeKind.Unspecified).Date;
        var bitis = DateTime.SpecifyKind(sorgu.BitisTarihi, DateTimeKind.Unspecified).Date;
        // Equal days are accepted and give a one-day range. Only a reversed range returns 400.
        if (bitis < baslangic)
        {
            return status.Set(HttpStatusCode.BadRequest, "Bitiş tarihi başlangıç tarihinden önce olamaz.");
        }

        // The caller's request object is changed in place, so the analysis service and the caller
        // both see the midnight-aligned dates.
        sorgu.BaslangicTarihi = baslangic;
        sorgu.BitisTarihi = bitis;

        var donemBaslangic = KokpitDonemHesaplayici.UtcyeCevir(baslangic);
        // The end bound is the converted start of the following day minus one tick. The last day
        // is included up to its final tick, and the next day's midnight is left out.
        var donemBitis = KokpitDonemHesaplayici.UtcyeCevir(bitis.AddDays(1)).AddTicks(-1);

        status.Result = await _analizRaporServisi.GetirAsync(sorgu, donemBaslangic, donemBitis);
        return status;
    }

    /// <summary>
    /// The cockpit report needs no date handling here. The module is passed straight through and
    /// the status carries only the result.
    /// </summary>
    public async Task<MellanexResultDto<KokpitRaporRes>> KokpitGetirAsync(RaporModulu modul)
    {
        var status = new MellanexResultDto<KokpitRaporRes>();
        status.Result = await _kokpitRaporServisi.GetirAsync(modul);
        return status;
    }

    public async Task<MellanexResultDto<SatisOzetiRes>> SatisOzetiGetirAsync(DateTime baslangicTarihi, DateTime bitisTarihi, RaporModulu modul)
    {
        var status = new MellanexResultDto<SatisOzetiRes>();
        // The start keeps its time of day. Only the end is widened, and only when it sits exactly
        // at midnight.
        var baslangic = AralikBaslangici(baslangicTarihi);
        var bitis = AralikBitisi(bitisTarihi);
        var hizliSatisMi = modul == RaporModulu.HizliSatis;
        // Only paid bills closed in the range count, split between quick sale and the rest as in the other reports.
        var ciro = await _context.Adisyonlar.AsNoTracking()
            .Where(w => w.Durum == AdisyonDurum.Odendi && !w.RowIsDeleted && w.KapanisTarihi >= baslangic && w.KapanisTarihi <= bitis
                && (hizliSatisMi ? w.SatisTipi == SatisTipi.HizliSatis : w.SatisTipi != SatisTipi.HizliSatis))
            .Select(s => s.GenelToplam).ToListAsync();
        // The product breakdown counts only active, non-deleted lines on paid, non-deleted bills
        // in the same range and module. Products without a category group under a null category
        // name. Rows are sorted by total amount, highest first.
        var urunler = await _context.AdisyonKalemleri.AsNoTracking()
            .Where(w => !w.RowIsDeleted && w.Durum == KalemDurum.Aktif && w.Adisyon.Durum == AdisyonDurum.Odendi && !w.Adisyon.RowIsDeleted
                && w.Adisyon.KapanisTarihi >= baslangic && w.Adisyon.KapanisTarihi <= bitis
                && (hizliSatisMi ? w.Adisyon.SatisTipi == SatisTipi.HizliSatis : w.Adisyon.SatisTipi != SatisTipi.HizliSatis))
            .GroupBy(g => new { g.UrunId, g.Urun.Ad, KategoriAdi = g.Urun.Kategori != null ? g.Urun.Kategori.Ad : null })
            .Select(s => new UrunSatisOzetRes { UrunId = s.Key.UrunId, UrunAdi = s.Key.Ad, KategoriAdi = s.Key.KategoriAdi, ToplamMiktar = s.Sum(x => x.Miktar), ToplamTutar = s.Sum(x => x.SatirToplam) })
            .OrderByDescending(o => o.ToplamTutar).ToListAsync();
        // The average is rounded to two decimals, so 3 bills totalling 100 give 33.33. With no
        // bills it is 0 instead of dividing by zero.
        status.Result = new SatisOzetiRes
        {
            Modul = modul,
            BaslangicTarihi = baslangic,
            BitisTarihi = bitis,
            AdisyonSayisi = ciro.Count,
            ToplamCiro = ciro.Sum(),
            OrtalamaAdisyonTutari = ciro.Count > 0 ? Math.Round(ciro.Sum() / ciro.Count, 2) : 0,
            OdemeTipiKirilimi = await OdemeKirilimiGetirAsync(baslangic, bitis, modul),
            UrunKirilimi = urunler
        };
        return status;
    }

    /// <summary>
    /// For each product, counts the distinct paid bills in the range that hold at least one
    /// non-deleted line of it. A product on bill 1 twice and on bill 2 once gives 2. Lines are not
    /// filtered by KalemDurum here.
    /// </summary>
    private async Task<Dictionary<Guid, int>> UrunBasinaFisSayisiGetirAsync(DateTime baslangic, DateTime bitis, bool hizliSatisMi)
    {
        // Distinct grupla
        return await _context.Adisyonlar
            .AsNoTracking()
            .Where(w => w.KapanisTarihi >= baslangic && w.KapanisTarihi <= bitis && w.Durum == AdisyonDurum.Odendi && !w.RowIsDeleted && (hizliSatisMi ? w.SatisTipi == SatisTipi.HizliSatis : w.SatisTipi != SatisTipi.HizliSatis))
            .SelectMany(s => s.Kalemler!.Where(w => !w.RowIsDeleted).Select(k => new { k.UrunId, AdisyonId = s.Id }))
            .GroupBy(k => k.UrunId)
            .Select(g => new
            {
                UrunId = g.Key,
                Sayi = g.Select(x => x.AdisyonId).Distinct().Count()
            })
            .ToDictionaryAsync(s => s.UrunId, s => s.Sayi);
    }

    /// <summary>
    /// Counts paid, non-deleted bills closed within the inclusive range for the chosen side of the
    /// quick-sale split.
    /// </summary>
    private Task<int> FisSayisiGetirAsync(DateTime baslangic, DateTime bitis, bool hizliSatisMi)
    {
        return _context.Adisyonlar
            .AsNoTracking()
            .CountAsync(w => w.Durum == AdisyonDurum.Odendi 
                          && !w.RowIsDeleted
                          && w.KapanisTarihi >= baslangic 
                          && w.KapanisTarihi <= bitis 
                          && (hizliSatisMi ? w.SatisTipi == SatisTipi.HizliSatis : w.SatisTipi != SatisTipi.HizliSatis));
    }

    /// <summary>
    /// Applies the same module rule as the queries' inline conditions, but to a value already in
    /// memory.
    /// </summary>
    private static bool ModuleUygunMu(SatisTipi satisTipi, RaporModulu modul)
    {
        return modul == RaporModulu.HizliSatis
            ? satisTipi == SatisTipi.HizliSatis
            : satisTipi != SatisTipi.HizliSatis;
    }

    private static DateTime AralikBaslangici(DateTime tarih)
    {
        // Only the kind is cleared. The date and time are kept unchanged.
        return DateTime.SpecifyKind(tarih, DateTimeKind.Unspecified);
    }

    private static DateTime AralikBitisi(DateTime tarih)
    {
        var bitis = DateTime.SpecifyKind(tarih, DateTimeKind.Unspecified);
        // A bound at exactly midnight means the whole day, so day D 00:00 becomes D
        // 23:59:59.9999999. Any other time is used as given.
        return bitis.TimeOfDay == TimeSpan.Zero ? bitis.Date.AddDays(1).AddTicks(-1) : bitis;
    }

    public async Task<MellanexResultDto<GunlukSatisRaporRes>> GunlukSatisRaporuGetirAsync(DateTime tarih, RaporModulu modul)
    {
        var status = new MellanexResultDto<GunlukSatisRaporRes>();

        // The day is found from the date part alone, so any time passed in selects the same
        // calendar day.
        var gun = DateTime.SpecifyKind(tarih, DateTimeKind.Unspecified).Date;
        var baslangic = KokpitDonemHesaplayici.UtcyeCevir(gun);
        var bitis = KokpitDonemHesaplayici.UtcyeCevir(gun.AddDays(1)).AddTicks(-1);

        // 1) Gün sınırlarına düşen tüm etkin adisyonlar — satış + iptal + ikram için ham veri.
        // Seçenek/kategori/ödeme-tipi/cari ile toplu getirilir; satır başına ayrı sorgu yoktur.
        var adisyonlar = await GunlukAdisyonlariGetirAsync(baslangic, bitis, modul);

        // 2) Fiş detaylarını oluştur
        var fisler = adisyonlar.Select(FisiDtoyaCevir).ToList();

        // 3) Şube adlarını toplu olarak doldur
        await SubeAdlariniDoldurAsync(fisler);

        // The report is built from the finished bill rows first. The payment breakdown is then set
        // on that result, replacing whatever RaporuKur left in OdemeKirilimi.
        status.Result = RaporuKur(gun, fisler, modul);

        // 4) Ödeme tipi kırılımı
        status.Result.OdemeKirilimi = await OdemeKirilimiGetirAsync(baslangic, bitis, modul);
        return status;
    }

    /// <summary>
    /// Unlike the summary, this takes every non-deleted bill except merged ones (Birlestirildi), so
    /// open and cancelled bills also appear. Closed bills are matched by closing time, and
    /// still-open bills by opening time. Ordering uses the same time.
    /// </summary>
    private Task<List<Adisyon>> GunlukAdisyonlariGetirAsync(DateTime baslangic, DateTime bitis, RaporModulu modul)
    {
        return _context.Adisyonlar
            .Include(i => i.Masa)
            .Include(i => i.AcanPersonel)
            .Include(i => i.Kalemler.Where(w => !w.RowIsDeleted))
                .ThenInclude(t => t.Urun)
                    .ThenInclude(t => t!.Kategori)
            .Include(i => i.Kalemler.Where(w => !w.RowIsDeleted))
                .ThenInclude(t => t.Secenekler.Where(w => !w.RowIsDeleted))
                    .ThenInclude(t => t.UrunSecenek)
            .Include(i => i.Odemeler.Where(w => !w.RowIsDeleted))
                .ThenInclude(t => t.OdemeTipi)
            .Include(i => i.Odemeler.Where(w => !w.RowIsDeleted))
                .ThenInclude(t => t.Cari)
            .AsNoTracking()
            .Where(w => !w.RowIsDeleted
                && w.Durum != AdisyonDurum.Birlestirildi
                && (modul == RaporModulu.HizliSatis ? w.SatisTipi == SatisTipi.HizliSatis : w.SatisTipi != SatisTipi.HizliSatis)
                && (((w.KapanisTarihi >= baslangic && w.KapanisTarihi <= bitis)
                    || (w.KapanisTarihi == null && w.AcilisTarihi >= baslangic && w.AcilisTarihi <= bitis))))
            .OrderBy(o => o.KapanisTarihi ?? o.AcilisTarihi)
            .ToListAsync();
    }

    private async Task SubeAdlariniDoldurAsync(List<GunlukFisRes> fisler)
    {
        var subeIdleri = fisler.Select(s => s.SubeId).Distinct().ToList();
        // With fewer than two distinct branches, SubeAdi stays unset on every row. Names are
        // filled only when a day spans several branches.
        if (subeIdleri.Count < 2)
        {
            return;
        }

        // Global query filters are bypassed so that every branch referenced by a bill can be
        // looked up. An id still not found leaves SubeAdi null.
        var subeAdlari = await _context.Subeler
            .IgnoreQueryFilters()
            .AsNoTracking()
            .Where(w => subeIdleri.Contains(w.Id))
            .ToDictionaryAsync(k => k.Id, v => v.Ad);

        foreach (var satir in fisler)
        {
            satir.SubeAdi = subeAdlari.GetValueOrDefault(satir.SubeId);
        }
    }

    /// <summary>
    /// A bill counts as a return when it points to a source bill. It counts as written to an
    /// account when any payment has an account or a payment type flagged CariMi. The staff name is
    /// trimmed so a missing surname leaves no trailing space.
    /// </summary>
    private static GunlukFisRes FisiDtoyaCevir(Adisyon adisyon) => new()
    {
        AdisyonId = adisyon.Id, AdisyonNo = adisyon.AdisyonNo, SubeId = adisyon.SubeId, SatisTipi = adisyon.SatisTipi, Durum = adisyon.Durum,
        IadeMi = adisyon.IadeKaynakAdisyonId != null, CariyeYazildiMi = adisyon.Odemeler.Any(o => o.CariId != null || o.OdemeTipi?.CariMi == true),
        MasaAdi = adisyon.Masa?.MasaNo, PersonelAdi = adisyon.AcanPersonel == null ? null : (adisyon.AcanPersonel.Ad + " " + adisyon.AcanPersonel.Soyad).Trim(),
        MusteriAdi = adisyon.MusteriAdi, MisafirSayisi = adisyon.MisafirSayisi, AcilisTarihi = adisyon.AcilisTarihi, KapanisTarihi = adisyon.KapanisTarihi,
        AraToplam = adisyon.AraToplam, IndirimTutari = adisyon.IndirimTutari, KdvTutari = adisyon.KdvTutari, GenelToplam = adisyon.GenelToplam,
        Kalemler = adisyon.Kalemler.Select(KalemiDtoyaCevir).ToList(),
        Odemeler = adisyon.Odemeler.Select(o => new GunlukFisOdemeRes { OdemeTipiAdi = o.OdemeTipi?.Ad, CariAdi = o.Cari?.Ad, CariMi = o.OdemeTipi?.CariMi == true, Tutar = o.Tutar }).ToList(),
    };

    private static GunlukFisKalemRes KalemiDtoyaCevir(AdisyonKalem kalem)
    {
        // A null options collection is treated as empty. Missing or blank option names are
        // dropped, so options A, blank and B give "A, B", and no options give null rather than an
        // empty string.
        var secenekler = (kalem.Secenekler ?? new List<AdisyonKalemSecenek>())
            .Select(s => s.UrunSecenek?.Ad)
            .Where(w => !string.IsNullOrWhiteSpace(w))
            .ToList();

        return new GunlukFisKalemRes
        {
            UrunAdi = kalem.Urun?.Ad,
            KategoriAdi = kalem.Urun?.Kategori?.Ad,
            Miktar = kalem.Miktar,
            BirimFiyat = kalem.BirimFiyat,
            SecenekEkFiyat = kalem.SecenekEkFiyat,
            SatirToplam = kalem.SatirToplam,
            Durum = kalem.Durum,
            Secenekler = secenekler.Count == 0 ? null : string.Join(", ", secenekler),
            MutfakNotu = kalem.MutfakNotu,
            IptalIkramNedeni = kalem.IptalIkramNedeni,
        };
    }
}
