/*
 * Builds stock analysis for the active, non-deleted stock items: per-item consumption statistics,
 * order plan, warnings and ABC class, plus order suggestions grouped by supplier, batch listings
 * with expiry levels, and barcode lookup. AnalizAsync and SiparisOnerisiAsync both normalize the
 * query through Parametreler and Donem, then call SatirlariHesaplaAsync. That method reads items,
 * movements in the window, last movement dates, nearest expiry dates and in-transit quantities,
 * then builds one row per item through Satir. Satir first turns movements into a daily consumption
 * series with GunlukSeri and only then computes statistics. In-transit quantities combine open
 * purchase order remainders with incoming transfers for _context.AktifSubeId.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;
using System.Net;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar.Stok;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Application.Dtos.Stok;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services.Stok;

/// <summary>
/// Stok analiz, sipariş önerisi, parti/SKT ve barkod sorgularını üretir.
/// </summary>
public class StokAnalizServisi : IStokAnalizServisi
{
    private readonly RestoranDbContext _context;
    /// <summary>
    /// Used only by BarkodlaBulAsync, to build the full item response once an id has been found.
    /// </summary>
    private readonly IStokKalemService _stokKalemService;

    public StokAnalizServisi(RestoranDbContext context, IStokKalemService stokKalemService)
    {
        _context = context;
        _stokKalemService = stokKalemService;
    }

    public async Task<MellanexResultDto<StokAnalizRes>> AnalizAsync(StokAnalizSorgusu sorgu)
    {
        // seviye is either a key already confirmed in HizmetSeviyesiZ or VarsayilanHizmetSeviyesi,
        // and its z value is what the order plan uses for safety stock.
        var (baslangic, gun, seviye, gozden) = Parametreler(sorgu);
        var satirlar = await SatirlariHesaplaAsync(
            baslangic, gun, StokAnalizSabitleri.HizmetSeviyesiZ[seviye], gozden);

        // BitisTarihi is inclusive: a 30-day window starting on the 1st ends on the 30th.
        // UyariSayilari counts each warning across all rows, and AbcDagilimi counts rows per
        // class.
        var sonuc = new StokAnalizRes
        {
            BaslangicTarihi = baslangic,
            BitisTarihi = baslangic.AddDays(gun - 1),
            AnalizGunu = gun,
            GozdenGecirmeGunu = gozden,
            HizmetSeviyesi = seviye,
            Satirlar = satirlar,
            ToplamStokDegeri = satirlar.Sum(s => s.StokDegeri),
            ToplamOnerilenTutar = satirlar.Sum(s => s.OnerilenTutar),
            UyariSayilari = satirlar
                .SelectMany(s => s.Uyarilar)
                .GroupBy(g => g)
                .ToDictionary(k => k.Key, v => v.Count()),
            AbcDagilimi = satirlar
                .GroupBy(g => g.AbcSinifi)
                .ToDictionary(k => k.Key, v => v.Count())
        };
        return new MellanexResultDto<StokAnalizRes> { Result = sonuc };
    }

    public async Task<MellanexResultDto<List<SiparisOnerisiRes>>> SiparisOnerisiAsync(StokAnalizSorgusu sorgu)
    {
        var (baslangic, gun, seviye, gozden) = Parametreler(sorgu);
        // Only rows with a positive OnerilenMiktar reach the groups. Within a supplier, rows run
        // by KalanGun ascending, and rows without a KalanGun go last through decimal.MaxValue.
        var satirlar = await SatirlariHesaplaAsync(
            baslangic, gun, StokAnalizSabitleri.HizmetSeviyesiZ[seviye], gozden);

        // Tedarikçiye göre gruplanmış, öneri tutarına göre büyükten küçüğe sıralı liste.
        var gruplar = satirlar
            .Where(w => w.OnerilenMiktar > 0)
            .GroupBy(g => new { g.TedarikciId, g.TedarikciAdi })
            .Select(s => new SiparisOnerisiRes
            {
                TedarikciId = s.Key.TedarikciId,
                TedarikciAdi = s.Key.TedarikciAdi,
                Satirlar = s.OrderBy(o => o.KalanGun ?? decimal.MaxValue).ToList(),
                ToplamTutar = s.Sum(t => t.OnerilenTutar)
            })
            .OrderByDescending(o => o.ToplamTutar)
            .ToList();
        return new MellanexResultDto<List<SiparisOnerisiRes>> { Result = gruplar };
    }

    public async Task<MellanexResultDto<List<StokPartiRes>>> PartilerAsync(Guid stokKalemId)
    {
        // Lists only this item's batches that still have stock. Ordering on the null test puts
        // dated batches first (false sorts before true), then the earliest expiry, then the oldest
        // entry. UyariGunu falls back to 0 when the item navigation is null.
        var liste = await _context.StokPartileri
            .Where(w => w.StokKalemId == stokKalemId && !w.RowIsDeleted && w.KalanMiktar > 0)
            .OrderBy(o => o.SonKullanmaTarihi == null)   // SKT'li partiler önce
            .ThenBy(o => o.SonKullanmaTarihi)
            .ThenBy(o => o.RowCreatedDate)
            .Select(s => new StokPartiRes
            {
                Id = s.Id, PartiNo = s.PartiNo, SonKullanmaTarihi = s.SonKullanmaTarihi,
                GirisMiktari = s.GirisMiktari, KalanMiktar = s.KalanMiktar,
                BirimMaliyet = s.BirimMaliyet, GirisTarihi = s.RowCreatedDate, Konum = s.Konum,
                RafKodu = s.RafKodu,
                UyariGunu = s.StokKalem == null ? 0 : s.StokKalem.SktUyariGunu
            })
            .ToListAsync();
        // KalanGun and Seviye are filled in memory after the query, against today's UTC date and
        // each batch's own warning days.
        var bugun = DateTime.UtcNow.Date;
        foreach (var p in liste)
        {
            p.KalanGun = SktDegerlendirici.KalanGun(p.SonKullanmaTarihi, bugun);
            p.Seviye = SktDegerlendirici.Seviye(p.SonKullanmaTarihi, bugun, p.UyariGunu);
        }
        return new MellanexResultDto<List<StokPartiRes>> { Result = liste };
    }

    public async Task<MellanexResultDto<StokKalemRes>> BarkodlaBulAsync(string barkod)
    {
        // A null barcode becomes an empty string. Matching is exact on the trimmed text, and if
        // several items share a barcode, whichever row the unordered query returns first is used.
        var aranan = barkod?.Trim() ?? string.Empty;
        var id = await _context.StokKalemleri
            .Where(w => w.Barkod == aranan && !w.RowIsDeleted)
            .Select(s => (Guid?)s.Id)
            .FirstOrDefaultAsync();
        // Projecting to Guid? lets "no match" come back as null instead of Guid.Empty.
        if (id == null)
            return new MellanexResultDto<StokKalemRes>().Set(HttpStatusCode.NotFound,
                "Bu barkoda ait stok kalemi bulunamadı.");

        // Tam StokKalemRes için mevcut GetById servisi kullanılır.
        return await _stokKalemService.GetByIdAsync(id.Value);
    }

    /// <summary>
    /// Falls back to the default service level when none is given or the value is not in the z
    /// table. Review days default and are clamped to 0–90, so 120 becomes 90 and −5 becomes 0.
    /// </summary>
    private static (DateTime Baslangic, int Gun, int Seviye, int Gozden) Parametreler(StokAnalizSorgusu sorgu)
    {
        var (baslangic, gun) = Donem(sorgu);
        var seviye = sorgu.HizmetSeviyesi is { } g && StokAnalizSabitleri.HizmetSeviyesiZ.ContainsKey(g)
            ? g : StokAnalizSabitleri.VarsayilanHizmetSeviyesi;
        var gozden = Math.Clamp(sorgu.GozdenGecirmeGunu ?? StokAnalizSabitleri.VarsayilanGozdenGecirmeGunu, 0, 90);
        return (baslangic, gun, seviye, gozden);
    }

    private static (DateTime Baslangic, int Gun) Donem(StokAnalizSorgusu sorgu)
    {
        // The two dates may arrive in either order. They are swapped so the earlier comes first,
        // truncated to dates and marked UTC. The count is inclusive, so the 1st to the 10th gives
        // 10 days, clamped to 1..EnUzunAnalizGunu. When that clamp applies, the start stays and
        // the window is shortened.
        if (sorgu.BaslangicTarihi is { } b && sorgu.BitisTarihi is { } s)
        {
            var bas = DateTime.SpecifyKind((b <= s ? b : s).Date, DateTimeKind.Utc);
            var bit = DateTime.SpecifyKind((b <= s ? s : b).Date, DateTimeKind.Utc);
            return (bas, Math.Clamp((int)(bit - bas).TotalDays + 1, 1, StokAnalizSabitleri.EnUzunAnalizGunu));
        }
        // Without both dates, the window ends today: Gun = 7 starts six days back, so it covers 7
        // days including today.
        var gun = Math.Clamp(sorgu.Gun ?? StokAnalizSabitleri.VarsayilanAnalizGunu, 1, StokAnalizSabitleri.EnUzunAnalizGunu);
        return (DateTime.UtcNow.Date.AddDays(-gun + 1), gun);
    }

    /// <summary>Aktif stok kalemleri için tüm analiz metriklerini tek geçişte üretir.</summary>
    private async Task<List<StokAnalizSatiriRes>> SatirlariHesaplaAsync(
        DateTime baslangic, int gun, decimal z, int gozdenGecirmeGunu)
    {
        // Captured once so every row is judged against the same instant.
        var simdi = DateTime.UtcNow;

        // Kalemler ve toplam analiz penceresinin tamamı (ABC sınıflandırması için).
        var kalemler = await _context.StokKalemleri
            .Include(i => i.Tedarikci)
            .Where(w => w.RowIsActive && !w.RowIsDeleted)
            .AsNoTracking()
            .ToListAsync();

        // The end bound baslangic + gun is exclusive, so the last day of the window is included in
        // full.
        var hareketler = await HareketleriOkuAsync(baslangic, baslangic.AddDays(gun));

        // Tüm hareketlerden son hareket tarihi (ölü stok tespiti); analiz öncesi de geçerli.
        var sonHareketler = await _context.StokHareketleri
            .Where(w => !w.RowIsDeleted)
            .GroupBy(g => g.StokKalemId)
            .Select(s => new { KalemId = s.Key, Tarih = s.Max(m => m.RowCreatedDate) })
            .ToDictionaryAsync(k => k.KalemId, v => v.Tarih);

        var sktler = await EnYakinSktlerAsync();
        var yoldakiler = await YoldakileriOkuAsync(kalemler);

        // Items with no movements, expiring batches or in-transit stock get null dates and 0 in
        // transit from these lookups.
        var satirlar = kalemler.Select(k => Satir(
            k, hareketler, baslangic, gun, z, gozdenGecirmeGunu,
            yoldakiler.GetValueOrDefault(k.Id),
            sonHareketler.TryGetValue(k.Id, out var tarih) ? tarih : (DateTime?)null,
            sktler.TryGetValue(k.Id, out var skTarih) ? skTarih : (DateTime?)null,
            simdi)).ToList();

        // Classifies by consumption value, ToplamTuketim × BirimMaliyet. The indexer below
        // requires the result to hold every id passed in.
        var siniflar = AbcSiniflandirici.Siniflandir(
            satirlar.Select(s => (s.StokKalemId, s.ToplamTuketim * s.BirimMaliyet)));
        foreach (var satir in satirlar)
            satir.AbcSinifi = siniflar[satir.StokKalemId];

        // Rows with the most warnings come first, then the fewest days left (unknown last), then
        // by name.
        return satirlar
            .OrderByDescending(o => o.Uyarilar.Count)
            .ThenBy(o => (o.KalanGun ?? decimal.MaxValue))
            .ThenBy(o => o.Ad)
            .ToList();
    }

    private static StokAnalizSatiriRes Satir(
        StokKalem k,
        ILookup<Guid, GunlukHareket> hareketler,
        DateTime baslangic, int gun, decimal z, int gozdenGecirmeGunu,
        decimal yolda, DateTime? sonHareket, DateTime? skt, DateTime simdi)
    {
        // An ILookup returns an empty sequence for a missing key, so an item without movements
        // gets an all-zero series.
        var kalemHareketleri = hareketler[k.Id].ToList();
        var tuketimSerisi = GunlukSeri(kalemHareketleri, baslangic, gun);
        var istatistik = TuketimIstatistikHesaplayici.Hesapla(tuketimSerisi);
        // Waste is summed separately because GunlukSeri leaves it out of consumption.
        var fire = kalemHareketleri.Where(w => w.Tip == StokHareketTipi.Fire).Sum(s => s.Miktar);

        var plan = SiparisPlaniHesaplayici.Hesapla(new SiparisPlaniGirdisi(
            k.MevcutMiktar, yolda, istatistik, k.TedarikSuresiGun, gozdenGecirmeGunu, z,
            k.PaketIciAdet, k.MaksimumSeviye));

        // Uses average cost and falls back to the last purchase price when the average is zero or
        // negative.
        var birimMaliyet = k.OrtalamaMaliyet > 0 ? k.OrtalamaMaliyet : k.SonAlisFiyati;
        var durum = new StokDurumGirdisi(
            k.MevcutMiktar, yolda, k.KritikSeviye, k.MaksimumSeviye, k.TedarikSuresiGun, plan,
            istatistik.Toplam, fire, sonHareket, skt, simdi);

        // Negative stock counts as zero value: −3 × 10 gives 0, while 4 × 2.555 gives 10.22 after
        // rounding to two places.
        return new StokAnalizSatiriRes
        {
            StokKalemId = k.Id,
            Ad = k.Ad,
            Birim = k.Birim,
            Barkod = k.Barkod,
            TedarikciId = k.TedarikciId,
            TedarikciAdi = k.Tedarikci?.Ad,
            MevcutMiktar = k.MevcutMiktar,
            YoldakiMiktar = yolda,
            KritikSeviye = k.KritikSeviye,
            MaksimumSeviye = k.MaksimumSeviye,
            TedarikSuresiGun = k.TedarikSuresiGun,
            BirimMaliyet = birimMaliyet,
            StokDegeri = decimal.Round(Math.Max(0, k.MevcutMiktar) * birimMaliyet, 2),
            GunlukTuketim = istatistik.Ortalama,
            EgilimliTuketim = istatistik.Egilimli,
            TuketimSapmasi = istatistik.StandartSapma,
            ToplamTuketim = istatistik.Toplam,
            FireMiktari = fire,
            KalanGun = plan.KalanGun,
            GuvenlikStogu = plan.GuvenlikStogu,
            YenidenSiparisNoktasi = plan.YenidenSiparisNoktasi,
            HedefStok = plan.HedefStok,
            OnerilenMiktar = plan.OnerilenMiktar,
            OnerilenTutar = decimal.Round(plan.OnerilenMiktar * birimMaliyet, 2),
            PartiTakipli = k.PartiTakipli,
            EnYakinSkt = skt,
            SonHareketTarihi = sonHareket,
            Uyarilar = StokUyariDegerlendirici.Degerlendir(durum)
        };
    }

    /// <summary>Hareket listesini analiz penceresindeki GÜNLÜK tüketim serisine çevirir.</summary>
    private static List<decimal> GunlukSeri(List<GunlukHareket> hareketler, DateTime baslangic, int gun)
    {
        // One slot per day of the window, where index d is the number of days since baslangic.
        var seri = new decimal[gun];
        // Waste (Fire) is left out of the consumption series so it does not raise the average or
        // the deviation. It is reported separately as FireMiktari. Stock-in (Giris) is no consumption.
        foreach (var h in hareketler.Where(w => w.Tip != StokHareketTipi.Fire && w.Tip != StokHareketTipi.Giris))
        {
            // A movement on the 3rd in a window starting on the 1st lands at index 2. Movements
            // outside the window are skipped below.
            var d = (int)(h.Gun.Date - baslangic).TotalDays;
            if (d < 0 || d >= gun) continue;
            // A count surplus (Sayim) or a return (Iade) brings stock back and is subtracted from that
            // day's consumption. A count shortage was already mapped to Cikis when read, so it adds to it.
            seri[d] += h.Tip is StokHareketTipi.Sayim or StokHareketTipi.Iade ? -h.Miktar : h.Miktar;
        }
        // A day whose returns exceed its usage is floored to zero, so 5 out and 8 returned gives
        // −3, which becomes 0.
        return seri.Select(s => Math.Max(0, s)).ToList();
    }

    private async Task<ILookup<Guid, GunlukHareket>> HareketleriOkuAsync(DateTime baslangic, DateTime bitis)
    {
        // Transfer-sourced movements are kept out of consumption entirely. A count that lowered
        // stock is remapped to Cikis, while a count that raised it stays Sayim and is later
        // subtracted. Gun keeps only the date part.
        var hareketler = await _context.StokHareketleri
            .Where(w => !w.RowIsDeleted && w.RowCreatedDate >= baslangic && w.RowCreatedDate < bitis)
            .Where(w => w.Kaynak != StokHareketKaynak.Transfer)
            .OrderBy(o => o.RowCreatedDate)
            .Select(s => new
            {
                s.StokKalemId,
                Gun = s.RowCreatedDate.Date,
                HareketTipi = s.HareketTipi == StokHareketTipi.Sayim
                    ? (s.SonrakiMiktar < s.OncekiMiktar ? StokHareketTipi.Cikis : StokHareketTipi.Sayim)
                    : s.HareketTipi,
                s.Miktar
            })
            .ToListAsync();

        // Grouped by item id, keeping the chronological order set by the query.
        return hareketler
            .Select(s => new GunlukHareket(s.StokKalemId, s.Gun, s.HareketTipi, s.Miktar))
            .ToLookup(k => k.KalemId);
    }

    /// <summary>Kalem başına en yakın son kullanma tarihi (en kısa ömürlü partiye göre atanır).</summary>
    private async Task<Dictionary<Guid, DateTime>> EnYakinSktlerAsync()
    {
        // Picks the earliest expiry among batches that have stock and an expiry date. Items with
        // no such batch are absent from the result.
        return await _context.StokPartileri
            .Where(w => !w.RowIsDeleted && w.KalanMiktar > 0 && w.SonKullanmaTarihi != null)
            .GroupBy(g => g.StokKalemId)
            .Select(s => new { s.Key, Skt = s.Min(m => m.SonKullanmaTarihi!.Value) })
            .ToDictionaryAsync(k => k.Key, v => v.Skt);
    }

    /// <summary>Kalem başına yoldaki miktar: sipariş satırı kalanı + aktif şubeye gelen transfer miktarı.</summary>
    private async Task<Dictionary<Guid, decimal>> YoldakileriOkuAsync(List<StokKalem> kalemler)
    {
        // IgnoreQueryFilters lets the query see transfer lines bound for this branch, filtered
        // explicitly by destination and status Yolda.
        var sube = _context.AktifSubeId;
        var transferGirisiHareketi = _context.StokTransferSatirlari
            .IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted && w.StokTransfer != null
                && w.StokTransfer.HedefSubeId == sube
                && w.StokTransfer.Durum == StokTransferDurumu.Yolda)
            .Select(s => new { Ad = s.StokKalem != null ? s.StokKalem.Ad : string.Empty, s.Miktar });
        var transferGirisleri = await transferGirisiHareketi.ToListAsync();
        // Incoming transfers are keyed by item name, case-insensitively, not by id, so they land
        // on this branch's item with the same name. Lines whose item navigation is null fall under
        // an empty name.
        var transferGirisCozum = transferGirisleri
            .GroupBy(g => g.Ad, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(k => k.Key, v => v.Sum(s => s.Miktar), StringComparer.OrdinalIgnoreCase);
        var siparistekiler = await SiparistekileriOkuAsync();
        // Each item's in-transit total is transfer quantity plus open order remainder, with 0 for
        // whichever is missing.
        return kalemler.ToDictionary(k => k.Id,
            v => transferGirisCozum.GetValueOrDefault(v.Ad) + siparistekiler.GetValueOrDefault(v.Id));
    }

    private Task<Dictionary<Guid, decimal>> SiparistekileriOkuAsync()
    {
        // Only sent or partially received orders of the active branch count. Lines are kept only
        // while something remains, so ordering 10 with 4 received contributes 6.
        var acik = new[] { SatinAlmaDurumu.Gonderildi, SatinAlmaDurumu.KismenTeslimAlindi };
        return _context.SatinAlmaSiparisSatirlari
            .Where(w => !w.RowIsDeleted && w.SatinAlmaSiparisi != null && !w.SatinAlmaSiparisi.RowIsDeleted
                && acik.Contains(w.SatinAlmaSiparisi.Durum)
                && w.SatinAlmaSiparisi.SubeId == _context.AktifSubeId
                && w.Miktar > w.TeslimAlinanMiktar)
            .GroupBy(g => g.StokKalemId)
            .Select(s => new { KalemId = s.Key, Kalan = s.Sum(t => t.Miktar - t.TeslimAlinanMiktar) })
            .ToDictionaryAsync(k => k.KalemId, v => v.Kalan);
    }
    /// <summary>
    /// Used only in memory, after the movement query has been materialized.
    /// </summary>
    private sealed record GunlukHareket(Guid KalemId, DateTime Gun, StokHareketTipi Tip, decimal Miktar);
}
