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

    public async Task<MellanexResultDto<AnalizRaporRes>> AnalizGetirAsync(AnalizSorgusuReq sorgu)
    {
        var status = new MellanexResultDto<AnalizRaporRes>();

        // Tarihler gün başı/sonu — ISO gece yarısı bir önceki güne kayar. Son gün dahil.
        var baslangic = DateTime.SpecifyKind(sorgu.BaslangicTarihi, DateTimeKind.Unspecified).Date;
        var bitis = DateTime.SpecifyKind(sorgu.BitisTarihi, DateTimeKind.Unspecified).Date;
        if (bitis < baslangic)
        {
            return status.Set(HttpStatusCode.BadRequest, "Bitiş tarihi başlangıç tarihinden önce olamaz.");
        }

        // The request object is written back with day-truncated dates, so the analysis service
        // sees the same days as the UTC bounds passed next to it.
        sorgu.BaslangicTarihi = baslangic;
        sorgu.BitisTarihi = bitis;

        var donemBaslangic = KokpitDonemHesaplayici.UtcyeCevir(baslangic);
        // The end bound is the UTC instant one tick before the start of the day after the last
        // day, so the last day is included in full. For example, a range of the 1st to the 3rd
        // covers the local 1st 00:00 up to the 3rd 23:59:59.9999999, converted to UTC.
        var donemBitis = KokpitDonemHesaplayici.UtcyeCevir(bitis.AddDays(1)).AddTicks(-1);

        status.Result = await _analizRaporServisi.GetirAsync(sorgu, donemBaslangic, donemBitis);
        return status;
    }

    public async Task<MellanexResultDto<KokpitRaporRes>> KokpitGetirAsync(RaporModulu modul)
    {
        var status = new MellanexResultDto<KokpitRaporRes>();
        status.Result = await _kokpitRaporServisi.GetirAsync(modul);
        return status;
    }

    public async Task<MellanexResultDto<GunSonuRaporRes>> GunSonuRaporuGetirAsync(Guid kasaOturumId)
    {
        var status = new MellanexResultDto<GunSonuRaporRes>();
        var kasa = await _context.KasaOturumlari
            .Include(i => i.KasaHareketleri)
            .AsNoTracking()
            .FirstOrDefaultAsync(w => w.Id == kasaOturumId);

        if (kasa == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Gün sonu raporu için kasa oturumu bulunamadı.");
        }

        // Kasa aralığı: açılıştan kapanışa (henüz kapatılmadıysa şu ana kadar)
        var kapatilanTarih = kasa.KapatilanTarih ?? DateTime.UtcNow;
        var donemBaslangic = KokpitDonemHesaplayici.UtcyeCevir(kasa.AcilanTarih);
        var donemBitis = KokpitDonemHesaplayici.UtcyeCevir(kapatilanTarih);

        // 1) Tüm kasa masalarının adisyonlarının özeti (Adisyon üzerinden)
        // synchApplicationUserId: başka kasiyerin adisyonları bu kasaya yansıtılmaz
        var adisyonlar = await _context.Adisyonlar
            .Include(i => i.AcanPersonel)
            .Include(i => i.Masa)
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
            .Where(w => w.KasaOturumId == kasaOturumId &&
                        w.SynchApplicationUserId == kasa.SynchApplicationUserId &&
                        !w.RowIsDeleted)
            .AsNoTracking()
            .ToListAsync();

        // The three lists overlap on purpose. The total list is every bill that is not cancelled.
        // The closed and open lists are subsets of it, split by status, so their counts need not
        // add up to the total.
        var toplam = adisyonlar.Where(w => w.Durum != AdisyonDurum.IptalEdildi).ToList();
        var kapanmislar = adisyonlar.Where(w => w.Durum == AdisyonDurum.Odendi || w.Durum == AdisyonDurum.CariKapatildi).ToList();
        var acikLar = adisyonlar.Where(w => w.Durum == AdisyonDurum.Acik || w.Durum == AdisyonDurum.UrunleriSunuldu).ToList();

        // 2) Kasa hareketleri (sadece Acik olan oturumlara ait değil, bu oturumu kapsayan kasa hareketleri)
        var kasaHareketleri = kasa.KasaHareketleri
            .Where(w => !w.RowIsDeleted)
            .ToList();

        var odenenler = kapanmislar.SelectMany(s => s.Odemeler ?? Enumerable.Empty<Odeme>()).ToList();
        
        // Eğer odenenler boşsa ve toplam tutar doluysa (tutar-only kapatma sonrası sayaçlar uyumsuz olabilir)
        decimal nakitSatisToplam;
        decimal kartSatisToplam;
        decimal iptalToplam;

        var nakitTipleri = new[] { (int)OdemeTipiTuru.Nakit, (int)OdemeTipiTuru.HizliSatisNakit };
        var kartTipleri  = new[] { (int)OdemeTipiTuru.Kart, (int)OdemeTipiTuru.HizliSatisKart };

        // The fallback to cash-session movements applies only when closed bills exist but none of
        // them carries a payment row. With no closed bills at all, the branch below runs and every
        // sales total comes out zero.
        if (odenenler.Count == 0 && kapanmislar.Count > 0)
        {
            nakitSatisToplam = kasaHareketleri
                .Where(l => l.KasaHareketTuru == KasaHareketTuru.Satis && nakitTipleri.Contains((int)l.OdemeTipiTuru))
                .Sum(s => s.Tutar);
            kartSatisToplam = kasaHareketleri
                .Where(l => l.KasaHareketTuru == KasaHareketTuru.Satis && kartTipleri.Contains((int)l.OdemeTipiTuru))
                .Sum(s => s.Tutar);
            iptalToplam = kasaHareketleri.Where(l => l.KasaHareketTuru == KasaHareketTuru.Iptal).Sum(s => s.Tutar);
        }
        else
        {
            nakitSatisToplam = odenenler.Where(w => w.OdemeTipi != null && nakitTipleri.Contains((int)w.OdemeTipi.OdemeTipiTuru)).Sum(s => s.Tutar);
            kartSatisToplam  = odenenler.Where(w => w.OdemeTipi != null && kartTipleri.Contains((int)w.OdemeTipi.OdemeTipiTuru)).Sum(s => s.Tutar);
            iptalToplam      = kasaHareketleri.Where(l => l.KasaHareketTuru == KasaHareketTuru.Iptal).Sum(s => s.Tutar);
        }

        // The count runs over all loaded bills, including cancelled ones. The include filter
        // already drops deleted lines, so the RowIsDeleted test here matches nothing.
        var iptalIkramAdet = adisyonlar
            .SelectMany(s => s.Kalemler ?? new List<AdisyonKalem>())
            .Count(w => w.RowIsDeleted || w.Durum == AdisyonKalemDurum.Iptal || w.Durum == AdisyonKalemDurum.Ikram);

        // 3) Modül bazlı satış dağılımı
        var modulSatisTutarlari = kapanmislar
            .GroupBy(g => g.SatisTipi)
            .ToDictionary(d => d.Key, d => d.Sum(s => s.ToplamTutar));

        var toplamOdenen = odenenler.Sum(s => s.Tutar);
        // BelgeleriAyri is true only when the closed bills carry their own payment rows. When it
        // is false, the cash and card totals come from the cash-session movements instead.
        var belgeleriAyri = odenenler.Count > 0;

        var baslangic = donemBaslangic;
        var bitis = donemBitis;

        // The receipt counts use the session's UTC opening-to-closing window and are not limited
        // to this session or cashier. They count every paid bill closed in that window.
        var bosFisSayisi = await FisSayisiGetirAsync(baslangic, bitis, false);
        var hizliSatisFisSayisi = await FisSayisiGetirAsync(baslangic, bitis, true);

        var urunBazliFisSayisi = await UrunBasinaFisSayisiGetirAsync(baslangic, bitis, false);
        var hizliUrunBazliFisSayisi = await UrunBasinaFisSayisiGetirAsync(baslangic, bitis, true);

        return new MellanexResultDto<GunSonuRaporRes>
        {
            Result = new GunSonuRaporRes
            {
                KasaOturumId = kasa.Id,
                KasiyerAdi = kasa.SynchApplicationUser?.Description,
                AcilisTarihi = kasa.AcilanTarih,
                AcilisSaati = kasa.AcilanTarih.TimeOfDay,
                KapanisTarihi = kasa.KapatilanTarih,
                KapanisSaati = kasa.KapatilanTarih?.TimeOfDay,
                AcilisPara = kasa.AcilisPara,
                BeklenenPara = kasa.BeklenenPara,
                SayilanPara = kasa.SayilanPara,
                KasadakiFarkta = kasa.KasadakiFarkta,
                FarkNotu = kasa.FarkNotu,

                VerilenNakitSatis = nakitSatisToplam,
                VerilenKartliSatis = kartSatisToplam,
                IptalToplam = iptalToplam,

                OdemeIadeToplam = kasaHareketleri
                    .Where(l => l.KasaHareketTuru == KasaHareketTuru.IkramCari)
                    .Sum(s => s.Tutar),

                BelgeliIslemToplami = odenenler.Where(w => w.OdemeTipi is { OdemeTipiTuru: OdemeTipiTuru.Cari or OdemeTipiTuru.Havale })
                    .Sum(s => s.Tutar),

                KonaklamaAlacagiToplami = odenenler.Where(w => w.OdemeTipi?.OdemeTipiTuru == OdemeTipiTuru.Oda)
                    .Sum(s => s.Tutar),

                BosFisSayisi = bosFisSayisi,
                HizliSatisFisSayisi = hizliSatisFisSayisi,

                UrunBazliDokumSayilari = urunBazliFisSayisi.Select(s => new UrunSatirReferansRes { UrunId = s.Key, ReferansAdi = s.Value }).ToList(),
                HizliSatisUrunDokumSayilari = hizliUrunBazliFisSayisi.Select(s => new UrunSatirReferansRes { UrunId = s.Key, ReferansAdi = s.Value }).ToList(),

                AdisyonSayisi = toplam.Count,
                KapanmisAdisyonSayisi = kapanmislar.Count,
                AcikAdisyonSayisi = acikLar.Count,
                BrutSatisToplami = toplam.Sum(s => s.ToplamTutar),
                OdenenToplam = toplamOdenen,
                OdenmemisAlacak = Math.Max(0, toplam.Sum(s => s.ToplamTutar) - toplamOdenen),
                ItemBazliNetSatis = kasaHareketleri
                    .Where(l => l.KasaHareketTuru == KasaHareketTuru.Satis)
                    .Sum(s => s.Tutar),

                IptalIkramAdet = iptalIkramAdet,
                BelgeleriAyri = belgeleriAyri,

                ModulSatisTutarlari = new Dictionary<ModulTipi, decimal>(modulSatisTutarlari.Select(s => KeyValuePair.Create(s.Key switch
                {
                    SatisTipi.Restoran => ModulTipi.Restoran,
                    SatisTipi.HizliSatis => ModulTipi.HizliSatis,
                    SatisTipi.Oda => ModulTipi.Oda,
                    _ => ModulTipi.Restoran
                }, s.Value))),
            }
        };
    }

    public async Task<MellanexResultDto<SatisOzetiRes>> SatisOzetiGetirAsync(DateTime baslangicTarihi, DateTime bitisTarihi, RaporModulu modul)
    {
        var status = new MellanexResultDto<SatisOzetiRes>();
        var baslangic = AralikBaslangici(baslangicTarihi);
        var bitis = AralikBitisi(bitisTarihi);

        // Movements are selected by the opening time of their cash session, not by the time of the
        // movement. A session opened inside the range counts in full even if it closes after the
        // range ends.
        var hareketler = await _context.KasaHareketleri
            .Include(k => k.KasaOturum)
            .Include(k => k.Sube)
            .AsNoTracking()
            .Where(w => !w.RowIsDeleted && w.KasaOturum != null && !w.KasaOturum.RowIsDeleted
                && w.KasaOturum.AcilanTarih >= baslangic && w.KasaOturum.AcilanTarih <= bitis)
            .ToListAsync();

        // The module filter runs in memory after loading. A movement whose session has no sales
        // type is treated as Restoran, so it falls into the non-quick-sale side.
        hareketler = hareketler
            .Where(h => ModuleUygunMu(h.KasaOturum?.SatisTipi ?? SatisTipi.Restoran, modul))
            .ToList();

        var kasaOturumIdleri = hareketler.Select(s => s.KasaOturumId).Distinct().ToList();
        // Bill lines are taken from every session that had at least one matching movement.
        // Sessions with no movements in the range add no lines to the product, category or option
        // summaries.
        var adisyonKalemleri = await _context.AdisyonKalemleri
            .Include(k => k.Urun).ThenInclude(u => u!.Kategori)
            .Include(k => k.Secenekler)
            .AsNoTracking()
            .Where(w => !w.RowIsDeleted && w.Adisyon != null && !w.Adisyon.RowIsDeleted
                && kasaOturumIdleri.Contains(w.Adisyon.KasaOturumId))
            .ToListAsync();

        var nakitSatis = hareketler.Where(w => w.OdemeTipiTuru == OdemeTipiTuru.Nakit).Sum(s => s.Tutar);
        var kartliSatis = hareketler.Where(w => w.OdemeTipiTuru is OdemeTipiTuru.Kart or OdemeTipiTuru.Havale).Sum(s => s.Tutar);
        var iptal = hareketler.Where(w => w.KasaHareketTuru == KasaHareketTuru.Iptal).Sum(s => s.Tutar);
        var ikram = hareketler.Where(w => w.KasaHareketTuru == KasaHareketTuru.IkramCari).Sum(s => s.Tutar);

        var gidenAdisyonIdleri = adisyonKalemleri.Select(s => s.AdisyonId).Distinct().ToList();
        var toplamMiktar = adisyonKalemleri.Sum(s => s.Miktar);
        // This is the average quantity per bill. It is guarded against division by zero when no
        // bills are found, in which case it is 0. For example, 12 units across 4 bills gives 3.
        var ortMiktar = gidenAdisyonIdleri.Count == 0 ? 0m : toplamMiktar / gidenAdisyonIdleri.Count;

        var urunleriGetir = (Func<IEnumerable<AdisyonKalem>, OzellikGrubu, IList<SatisOzetiSatirRes>>)((kalemler, grup) =>
        {
            return kalemler
                .GroupBy(k => grup == OzellikGrubu.Urun ? k.Urun?.Ad ?? "Ürün" : k.Urun?.Kategori?.Ad ?? "Kategori")
                .Select(s => new SatisOzetiSatirRes
                {
                    Grup = grup,
                    Ad = s.Key,
                    Miktar = s.Sum(x => x.Miktar),
                    NetSatisTutari = s.Sum(x => x.NetTutar),
                    NetSatisAdedi = s.Sum(x => x.Miktar),
                })
                .ToList<SatisOzetiSatirRes>();
        });

        var urunOzeti = (IList<SatisOzetiSatirRes>)urunleriGetir(adisyonKalemleri, OzellikGrubu.Urun);
        var kategoriOzeti = (IList<SatisOzetiSatirRes>)urunleriGetir(adisyonKalemleri, OzellikGrubu.Kategori);

        var secenekOzeti = adisyonKalemleri
            .SelectMany(s => s.Secenekler)
            .GroupBy(g => g.UrunSecenek?.Ad ?? "Seçenek")
            .Select(s => new SatisOzetiSatirRes
            {
                Grup = OzellikGrubu.Secenek,
                Ad = s.Key,
                Miktar = s.Sum(x => x.Miktar),
                NetSatisTutari = s.Sum(x => x.EkFiyat),
                NetSatisAdedi = s.Sum(x => x.Miktar),
            })
            .ToList<SatisOzetiSatirRes>();

        status.Result = new SatisOzetiRes
        {
            NakitSatis = nakitSatis,
            KartliSatis = kartliSatis,
            BrutSatis = nakitSatis + kartliSatis + iptal + ikram,
            NetSatis = nakitSatis + kartliSatis,
            Iptal = iptal,
            Ikram = ikram,
            MutfaktanGidenFisSayisi = gidenAdisyonIdleri.Count,
            GidenKdvDahilNetTutar = adisyonKalemleri.Sum(s => s.NetTutar),
            GidenOrtalamaMiktar = ortMiktar,
            UrunOzetleri = urunOzeti,
            KategoriOzetleri = kategoriOzeti,
            SecenekOzetleri = secenekOzeti,
        };
        return status;
    }

    public async Task<MellanexResultDto<UrunSatisRaporRes>> UrunSatislariGetirAsync(DateTime baslangicTarihi, DateTime bitisTarihi, RaporModulu modul)
    {
        var satisOzeti = await SatisOzetiGetirAsync(baslangicTarihi, bitisTarihi, modul);
        // When the summary carries no result, an empty report is returned and not an error status.
        if (satisOzeti.Result == null)
            return new MellanexResultDto<UrunSatisRaporRes>(new UrunSatisRaporRes());

        var result = new MellanexResultDto<UrunSatisRaporRes>();
        result.Result = new UrunSatisRaporRes
        {
            UrunOzetleri = satisOzeti.Result.UrunOzetleri,
            KategoriOzetleri = satisOzeti.Result.KategoriOzetleri,
            SecenekOzetleri = satisOzeti.Result.SecenekOzetleri,
        };
        return result;
    }

    /// <summary>
    /// A product counts once per bill, however many lines of it that bill has. Only Odendi bills
    /// are counted; CariKapatildi bills are left out here, unlike the closed list in the end-of-day
    /// report.
    /// </summary>
    private async Task<Dictionary<Guid, int>> UrunBasinaFisSayisiGetirAsync(DateTime baslangic, DateTime bitis, bool hizliSatisMi)
    {
        // Distinct grupla
        return await _context.Adisyonlar
            .AsNoTracking()
            .Where(w => w.KapanisTarihi >= baslangic && w.KapanisTarihi <= bitis && w.Durum == AdisyonDurum.Odendi && !w.RowIsDeleted && (hizliSatisMi ? w.SatisTipi == SatisTipi.HizliSatis : w.SatisTipi != SatisTipi.HizliSatis))
            .SelectMany(s => s.Kalemler!.Where(w => !w.RowIsDeleted).Select(k => new { k.UrunId, adisyonid = s.Id }))
            .GroupBy(k => k.UrunId)
            .Select(g => new
            {
                UrunId = g.Key,
                Sayi = g.Select(x => x.adisyonid).Distinct().Count()
            })
            .ToDictionaryAsync(s => s.UrunId, s => s.Sayi);
    }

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

    private static bool ModuleUygunMu(SatisTipi satisTipi, RaporModulu modul)
    {
        return modul == RaporModulu.HizliSatis
            ? satisTipi == SatisTipi.HizliSatis
            : satisTipi != SatisTipi.HizliSatis;
    }

    private static DateTime AralikBaslangici(DateTime tarih)
    {
        // The start bound is not truncated to the day, so a time part sent by the caller narrows
        // the range.
        return DateTime.SpecifyKind(tarih, DateTimeKind.Unspecified);
    }

    private static DateTime AralikBitisi(DateTime tarih)
    {
        var sinirsiz = DateTime.SpecifyKind(tarih, DateTimeKind.Unspecified);
        // An end value at exactly midnight is read as a whole day and widened to that day's last
        // tick. Any other time is kept as an exact bound. For example, 2024-05-03 00:00 becomes
        // 2024-05-03 23:59:59.9999999, while 2024-05-03 14:30 stays as it is.
        return sinirsiz.TimeOfDay == TimeSpan.Zero ? sinirsiz.Date.AddDays(1).AddTicks(-1) : sinirsiz;
    }

    public async Task<MellanexResultDto<GunlukSatisRaporRes>> GunlukSatisRaporuGetirAsync(DateTime tarih, RaporModulu modul)
    {
        var status = new MellanexResultDto<GunlukSatisRaporRes>();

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

        // RaporuKur builds the report, and the payment breakdown is then set on it. This relies on
        // RaporuKur returning a non-null object.
        status.Result = RaporuKur(gun, fisler, modul);

        // 4) Ödeme tipi kırılımı
        status.Result.OdemeKirilimi = await OdemeKirilimiGetirAsync(baslangic, bitis, modul);
        return status;
    }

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
                && w.Durum != AdisyonDurum.EntegrasyonAktarildi
                && (modul == RaporModulu.HizliSatis ? w.SatisTipi == SatisTipi.HizliSatis : w.SatisTipi != SatisTipi.HizliSatis)
                && (((w.KapanisTarihi >= baslangic && w.KapanisTarihi <= bitis)
                    || (w.KapanisTarihi == null && w.AcilisTarihi >= baslangic && w.AcilisTarihi <= bitis))))
            .OrderBy(o => o.KapanisTarihi ?? o.AcilisTarihi)
            .ToListAsync();
    }

    private async Task SubeAdlariniDoldurAsync(List<GunlukFisRes> fisler)
    {
        var subeIdleri = fisler.Select(s => s.SubeId).Distinct().ToList();
        // With fewer than two distinct branches, no names are looked up and SubeAdi is left as set
        // by FisiDtoyaCevir. Query filters are ignored so that branches hidden by a filter still
        // resolve to a name.
        if (subeIdleri.Count < 2)
        {
            return;
        }

        var subeAdlari = await _context.Subeler
            .IgnoreQueryFilters()
            .AsNoTracking()
            .Where(w => subeIdleri.Contains(w.Id))
            .ToDictionaryAsync(k => k.Id, v => v.Ad);

        foreach (var satir in fisler)
        {
            // A branch id with no matching row gives a null name instead of throwing.
            satir.SubeAdi = subeAdlari.GetValueOrDefault(satir.SubeId);
        }
    }

    private static GunlukFisKalemRes KalemiDtoyaCevir(AdisyonKalem kalem)
    {
        // Options with a blank name are dropped. An item with no options gets null, not an empty
        // string.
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
