/*
 * Turns orders, the day-end report, products and raw commands into printer output, and sends the
 * bytes through the transmitter selector to printers chosen from the Yazicilar table by usage
 * place (Kasa or Mutfak). Most public methods follow one path: resolve a printer (an explicit id,
 * or the default for the usage place), load the order with filtered includes, build a FisBelgesi
 * through BelgeKur and its helpers, then hand it to GonderAsync. GonderAsync adds the corporate
 * footer, encodes the document with the printer's code page and sends it. Send failures are logged
 * and come back as ServiceUnavailable results rather than exceptions. The automatic payment and
 * kitchen flows collapse printers that share a physical target and send to them in parallel; the
 * kitchen flow first routes items to KDS station printers and passes only the leftovers on.
 */
using System.Net;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Yazdirma;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Fisler;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Holds no mutable state of its own; every call reads printers and orders fresh through the shared
/// DbContext.
/// </summary>
public class FisServisi : IFisServisi
{
    /// <summary>
    /// Used only by AltBilgiliAsync to fetch the corporate footer, so both printed receipts and
    /// previews carry it.
    /// </summary>
    private readonly IGizlilikServisi gizlilikServisi;
    private readonly RestoranDbContext _context;
    /// <summary>
    /// Receives a printer record and ready-made bytes; every physical send in this class goes
    /// through it.
    /// </summary>
    private readonly IYaziciAktariciSecici _aktariciSecici;
    private readonly IRaporServisi _raporServisi;
    private readonly ILogger<FisServisi> _logger;

    public FisServisi(
        RestoranDbContext context,
        IYaziciAktariciSecici aktariciSecici,
        IRaporServisi raporServisi,
        IGizlilikServisi gizlilikServisi,
        ILogger<FisServisi> logger)
    {
        this.gizlilikServisi = gizlilikServisi;
        _context = context;
        _aktariciSecici = aktariciSecici;
        _raporServisi = raporServisi;
        _logger = logger;
    }

    /// <summary>
    /// An Adisyon receipt gets totals but no payment lines, because BelgeKur skips OdemeleriEkle
    /// for this type.
    /// </summary>
    public Task<MellanexResultDto> AdisyonFisiBasAsync(Guid adisyonId, Guid? yaziciId = null)
        => FisBasAsync(adisyonId, yaziciId, FisTipi.Adisyon);

    /// <summary>
    /// With an explicit printer id only that printer is used; without one, every automatic payment
    /// printer gets a copy, and the default Kasa printer is used only when no automatic printer
    /// exists.
    /// </summary>
    public async Task<MellanexResultDto> OdemeFisiBasAsync(Guid adisyonId, Guid? yaziciId = null)
    {
        if (yaziciId.HasValue)
            return await FisBasAsync(adisyonId, yaziciId, FisTipi.Odeme);

        var yazicilar = await OtomatikOdemeYazicilariAsync();

        return yazicilar.Count == 0
            ? await FisBasAsync(adisyonId, null, FisTipi.Odeme)
            : await TumYazicilaraBasAsync(adisyonId, yazicilar, FisTipi.Odeme);
    }

    /// <summary>
    /// Only active, undeleted Kasa printers flagged for automatic payment receipts qualify, and
    /// duplicates of one physical device are dropped so a receipt is not printed twice on it.
    /// </summary>
    private async Task<List<Yazici>> OtomatikOdemeYazicilariAsync()
    {
        var adaylar = await _context.Yazicilar
            .Where(w => w.KullanimYeri == YaziciKullanimYeri.Kasa
                        && w.OtomatikOdemeFisi
                        && w.RowIsActive
                        && !w.RowIsDeleted)
            .ToListAsync();

        return FizikselTekille(adaylar);
    }

    /// <summary>
    /// Ayni fiziksel hedefe (tur + adres + port) giden kayitlari tek sayar.
    /// </summary>
    private static List<Yazici> FizikselTekille(IEnumerable<Yazici> yazicilar)
        => yazicilar
            .GroupBy(y => (y.Tip, Adres: (y.Adres ?? string.Empty).Trim().ToLowerInvariant(), y.Port))
            .Select(grup => grup.First())
            .ToList();

    /// <summary>
    /// Loads the order once but builds a separate document per printer, because the width, header
    /// and footer come from each printer record.
    /// </summary>
    private async Task<MellanexResultDto> TumYazicilaraBasAsync(
        Guid adisyonId, List<Yazici> yazicilar, FisTipi fisTipi)
    {
        var status = new MellanexResultDto();

        var adisyon = await AdisyonGetirAsync(adisyonId);

        // When the order is missing, nothing is sent to any printer.
        if (adisyon is null)
            return status.Set(HttpStatusCode.NotFound, "Adisyon bulunamadı.");

        // All sends start together and are awaited as a group; GonderAsync catches its own send
        // errors, so one unreachable printer does not stop the others.
        var sonuclar = await Task.WhenAll(yazicilar.Select((Yazici yazici) =>
            GonderAsync(new MellanexResultDto(), yazici, BelgeKur(adisyon, yazici, fisTipi))));

        // Results keep the printer order, so when the second and third of three printers fail, the
        // third one's result is returned; with no failure, the fresh status is returned.
        return sonuclar.LastOrDefault(sonuc => !sonuc.IsSuccess) ?? status;
    }

    /// <summary>
    /// tumFisler also reprints the payment receipt of every paid order in the cash session before
    /// the report itself.
    /// </summary>
    public async Task<MellanexResultDto> GunSonuFisiBasAsync(Guid kasaOturumId, bool tumFisler, Guid? yaziciId = null)
    {
        var status = new MellanexResultDto();

        // GunSonu is not Mutfak, so the day-end report picks from the payment printers.
        var yazici = await YaziciGetirAsync(yaziciId, FisTipi.GunSonu);

        if (yazici is null)
            return status.Set(HttpStatusCode.NotFound,
                yaziciId.HasValue ? "Yazıcı tanımı bulunamadı." : "Varsayılan yazıcı tanımlanmamış.");

        // A failed or empty report is reported as a missing cash session, and nothing is printed.
        var rapor = await _raporServisi.GunSonuRaporuGetirAsync(kasaOturumId);

        if (!rapor.IsSuccess || rapor.Result is null)
            return status.Set(HttpStatusCode.NotFound, "Kasa oturumu bulunamadı.");

        // The receipts are printed before the report, so a failure partway leaves the report
        // unprinted.
        if (tumFisler)
        {
            var fisSonucu = await GununFisleriniBasAsync(kasaOturumId, yazici);
            // GununFisleriniBasAsync returns null when every receipt went out, so a non-null value
            // here means a failure, which is returned in place of printing the report.
            if (fisSonucu is not null)
                return fisSonucu;
        }

        // The report document is built from the report DTO, not from orders, so it has no item
        // lines.
        return await GonderAsync(status, yazici, GunSonuBelgesiKur(rapor.Result, yazici));
    }

    /// <summary>
    /// Kasa oturumunun kapali adisyonlarinin odeme fislerini adisyon numarasina gore sirayla basar;
    /// ilk basarisiz gonderimde durur ve onun sonucunu dondurur.
    /// </summary>
    private async Task<MellanexResultDto> GununFisleriniBasAsync(Guid kasaOturumId, Yazici yazici)
    {
        // The list holds order Ids of paid, undeleted orders in the session, ordered by AdisyonNo
        // so receipts print in number order.
        var fisNolari = await _context.Adisyonlar
            .Where(w => w.KasaOturumId == kasaOturumId && !w.RowIsDeleted && w.Durum == AdisyonDurum.Odendi)
            .OrderBy(o => o.AdisyonNo)
            .Select(s => s.Id)
            .ToListAsync();

        foreach (var fisNo in fisNolari)
        {
            // Each order is reloaded with its full includes, one query per order; an order deleted
            // between the two queries is skipped.
            var adisyon = await AdisyonGetirAsync(fisNo);
            if (adisyon is null)
                continue;

            // Built as a payment receipt, so a fast-sale order here can also get its barcode.
            var sonuc = await GonderAsync(
                new MellanexResultDto(), yazici, BelgeKur(adisyon, yazici, FisTipi.Odeme));

            if (!sonuc.IsSuccess)
                return sonuc;
        }

        // Null signals to the caller that every receipt was sent; the null-forgiving operator
        // hides it from the non-nullable return type.
        return null!;
    }

    /// <summary>
    /// Iade uses the Kasa printers and, like payment receipts, gets totals and payment lines.
    /// </summary>
    public Task<MellanexResultDto> IadeFisiBasAsync(Guid adisyonId, Guid? yaziciId = null)
        => FisBasAsync(adisyonId, yaziciId, FisTipi.Iade);

    /// <summary>
    /// Only this single-printer kitchen path uses an explicit printer; the automatic path below
    /// picks printers by station.
    /// </summary>
    public Task<MellanexResultDto> MutfakFisiBasAsync(Guid adisyonId, Guid? yaziciId = null)
        => FisBasAsync(adisyonId, yaziciId, FisTipi.Mutfak);

    /// <summary>
    /// A null kalemIdleri means every printable item of the order; a collection limits printing to
    /// those item Ids.
    /// </summary>
    public async Task<MellanexResultDto> OtomatikMutfakFisleriniBasAsync(
        Guid adisyonId, IReadOnlyCollection<Guid>? kalemIdleri = null)
    {
        var status = new MellanexResultDto();

        var adisyon = await AdisyonGetirAsync(adisyonId);

        if (adisyon is null)
            return status.Set(HttpStatusCode.NotFound, "Adisyon bulunamadı.");

        // Istasyon yazicisina gidemeyen kalemler otomatik mutfak yazicilarina basilir.
        var kalanlar = await IstasyonYazicilarinaBasAsync(adisyon, kalemIdleri);

        // When no item is left over, nothing goes to the automatic kitchen printers.
        if (kalanlar.Count == 0)
            return status;

        // Active Kasa-independent kitchen printers flagged for automatic kitchen receipts,
        // deduplicated by physical target.
        var yazicilar = FizikselTekille(await _context.Yazicilar
            .Where(w => w.KullanimYeri == YaziciKullanimYeri.Mutfak
                        && w.OtomatikMutfakFisi
                        && w.RowIsActive
                        && !w.RowIsDeleted)
            .ToListAsync());

        // When leftovers exist but no automatic kitchen printer does, those items are not printed
        // and the call still returns the untouched status.
        if (yazicilar.Count == 0)
            return status;

        // The last printer that failed is reported. If every printer succeeded, success is returned.
        var sonuclar = await Task.WhenAll(yazicilar.Select((Yazici yazici) =>
            GonderAsync(new MellanexResultDto(), yazici, BelgeKur(adisyon, yazici, FisTipi.Mutfak, kalanlar))));

        return sonuclar.LastOrDefault(sonuc => !sonuc.IsSuccess) ?? status;
    }

    /// <summary>
    /// Kalemleri urunlerinin KDS istasyonuna bagli yaziciya gore gruplar ve her yaziciya kendi kalemlerini gonderir.
    /// Yazicisi bulunamayan ya da gonderimi basarisiz olan kalemlerin kimliklerini dondurur.
    /// </summary>
    private async Task<List<Guid>> IstasyonYazicilarinaBasAsync(Adisyon adisyon, IReadOnlyCollection<Guid>? kalemIdleri)
    {
        // The order was loaded without deleted or cancelled items; here items are further limited
        // to the requested Ids and to products shown in the kitchen, and an item with no loaded
        // product is kept.
        var kalemler = adisyon.Kalemler?
            .Where(w => kalemIdleri is null || kalemIdleri.Contains(w.Id))
            .Where(w => w.Urun is null || w.Urun.MutfaktaGosterilsin)
            .DistinctBy(w => w.Id)
            .ToList() ?? new List<AdisyonKalem>();

        // Returning an empty list makes the caller stop before it ever queries the automatic
        // printers.
        if (kalemler.Count == 0)
            return new List<Guid>();

        // Only active, undeleted stations that have a printer assigned are loaded; items on any
        // other station fall through as unassigned.
        var istasyonYazicilari = await _context.KdsIstasyonlari
            .Where(w => w.YaziciId != null && w.RowIsActive && !w.RowIsDeleted)
            .Select(s => new { s.Id, s.YaziciId })
            .ToListAsync();

        // Without any station printer, every item becomes a leftover for the automatic printers.
        if (istasyonYazicilari.Count == 0)
            return kalemler.Select(s => s.Id).ToList();

        // The in-memory product Ids are sent to the database as a Contains filter; products with
        // no station are left out of the dictionary, so their items end up unassigned.
        var urunIstasyonlari = await _context.Urunler
            .Where(w => kalemler.Select(k => k.UrunId).Contains(w.Id) && w.KdsIstasyonId != null)
            .Select(s => new { s.Id, s.KdsIstasyonId })
            .ToDictionaryAsync(k => k.Id, v => v.KdsIstasyonId!.Value);

        var atanmamisKalemler = new List<Guid>();

        var boleme = new Dictionary<Guid, List<Guid>>();

        foreach (var kalem in kalemler)
        {
            // A product missing from the dictionary gives a null station id, which matches no
            // station, so yaziciId below is null.
            Guid? istasyonId = urunIstasyonlari.TryGetValue(kalem.UrunId, out var kalemIstasyonId)
                ? kalemIstasyonId
                : null;

            // Items A and B on station X and item C on station Y, where both stations use printer
            // P, all end up in P's list; an item with no station goes to atanmamisKalemler.
            var yaziciId = istasyonYazicilari.FirstOrDefault(w => w.Id == istasyonId)?.YaziciId;

            if (yaziciId is null)
            {
                atanmamisKalemler.Add(kalem.Id);

                continue;
            }

            // Grouping by printer rather than by station means two stations sharing a printer
            // produce one receipt.
            if (!boleme.TryGetValue(yaziciId.Value, out var kalemListesi))
            {
                kalemListesi = [];
                boleme[yaziciId.Value] = kalemListesi;
            }

            kalemListesi.Add(kalem.Id);
        }

        var gonderimler = new List<(Task<MellanexResultDto> Gonderim, IReadOnlyCollection<Guid> KalemIdleri)>();

        foreach (var (yaziciId, yaziciKalemIdleri) in boleme)
        {
            // The printer must still be an active Mutfak printer; if it is not, all of its items
            // become leftovers. One query runs per printer.
            var yazici = await _context.Yazicilar
                .FirstOrDefaultAsync(w => w.Id == yaziciId && w.KullanimYeri == YaziciKullanimYeri.Mutfak && w.RowIsActive && !w.RowIsDeleted);

            if (yazici is null)
            {
                atanmamisKalemler.AddRange(yaziciKalemIdleri);

                continue;
            }

            // Sends are started without awaiting so that all station printers print in parallel;
            // each task is kept with its item Ids.
            var gonderim = GonderAsync(
                new MellanexResultDto(), yazici, BelgeKur(adisyon, yazici, FisTipi.Mutfak, yaziciKalemIdleri));

            gonderimler.Add((gonderim, yaziciKalemIdleri));
        }

        // After this await every task has completed, so reading Result below does not block.
        await Task.WhenAll(gonderimler.Select(gonderim => gonderim.Gonderim));

        // Items of failed printers join the leftovers, so the automatic kitchen printers print
        // them instead.
        atanmamisKalemler.AddRange(gonderimler
            .Where(gonderim => !gonderim.Gonderim.Result.IsSuccess)
            .SelectMany(gonderim => gonderim.KalemIdleri));

        return atanmamisKalemler;
    }

    /// <summary>
    /// Builds the same document a print would send, but returns it as text lines instead of bytes.
    /// </summary>
    public async Task<MellanexResultDto<FisOnizlemeRes>> OnizlemeGetirAsync(
        Guid adisyonId, FisTipi fisTipi, Guid? yaziciId = null)
    {
        var status = new MellanexResultDto<FisOnizlemeRes>();

        // Unlike printing, a missing printer is not an error here; the preview falls back to a
        // blank default printer record.
        var yazici = await YaziciGetirAsync(yaziciId, fisTipi);

        var adisyon = await AdisyonGetirAsync(adisyonId);

        if (adisyon is null)
            return status.Set(HttpStatusCode.NotFound, "Adisyon bulunamadı.");

        // Yazici tanimi bulunamazsa onizleme varsayilan genislikle kurulur.
        var belge = BelgeKur(adisyon, yazici ?? VarsayilanOnizlemeYazicisi(), fisTipi);

        // YaziciAdi stays null when no printer was found, which lets the caller tell a fallback
        // preview apart.
        var res = new FisOnizlemeRes
        {
            FisTipi = fisTipi,
            Baslik = belge.Baslik,
            KarakterGenisligi = belge.KarakterGenisligi,
            YaziciAdi = yazici?.Ad,
            Barkod = belge.Barkod,
            Satirlar = FisMetinUreteci.Uret(await AltBilgiliAsync(belge)).ToList()
        };

        status.Result = res;

        return status;
    }

    /// <summary>
    /// Yazici tanimi olmadan istenen onizleme icin 48 sutunluk bos bir yazici tanimi.
    /// </summary>
    private static Yazici VarsayilanOnizlemeYazicisi()
        => new() { Ad = string.Empty, KarakterGenisligi = FisSabitleri.GenisKagitGenisligi };

    /// <summary>
    /// FisTipi.Odeme is passed only to pick a Kasa printer; no document is built, and the command
    /// bytes are sent without code-page encoding.
    /// </summary>
    public async Task<MellanexResultDto> ParaCekmecesiniAcAsync(Guid? yaziciId = null)
    {
        var status = new MellanexResultDto();

        var yazici = await YaziciGetirAsync(yaziciId, FisTipi.Odeme);

        if (yazici is null)
            return status.Set(HttpStatusCode.NotFound,
                yaziciId.HasValue ? "Yazıcı tanımı bulunamadı." : "Varsayılan yazıcı tanımlanmamış.");

        try
        {
            await _aktariciSecici.GonderAsync(yazici, ParaCekmecesiKomutu.Uret());

            return status;
        }
        catch (Exception e)
        {
            // Send errors are logged and turned into a ServiceUnavailable result instead of
            // propagating.
            _logger.LogError(e, "Para cekmecesi acilamadi. Yazici: {YaziciAdi} ({Adres})", yazici.Ad, yazici.Adres);

            return status.Set(HttpStatusCode.ServiceUnavailable, "Yazıcıya ulaşılamadı.");
        }
    }

    /// <summary>
    /// Yazicinin kod sayfasini sinamak icin Turkce karakterler iceren bir deneme fisi basar.
    /// </summary>
    public async Task<MellanexResultDto> DenemeFisiBasAsync(Guid yaziciId)
    {
        // Tests the printer's code page with a fixed document that needs no order.
        var status = new MellanexResultDto();

        // Looks up the printer by id alone, so a test receipt can go to both Kasa and Mutfak
        // printers, unlike YaziciGetirAsync.
        var yazici = await _context.Yazicilar
            .FirstOrDefaultAsync(w => w.Id == yaziciId && w.RowIsActive && !w.RowIsDeleted);

        if (yazici is null)
            return status.Set(HttpStatusCode.NotFound, "Yazıcı tanımı bulunamadı.");

        // Going through GonderAsync means the test receipt also gets the corporate footer and the
        // printer's own code page.
        var belge = new FisBelgesi
        {
            Baslik = "DENEME FİŞİ",
            UstBilgi = yazici.UstBilgi,
            AltBilgi = yazici.AltBilgi,
            KarakterGenisligi = yazici.KarakterGenisligi,
            Not = "Türkçe karakter testi: çğıöşü ÇĞİÖŞÜ"
        };

        belge.BilgiSatirlari.Add(new FisSatiri("Yazici", yazici.Ad));
        // UtcNow has Kind Utc, so YerelMetin applies only the fixed offset.
        belge.BilgiSatirlari.Add(new FisSatiri("Tarih", YerelMetin(DateTime.UtcNow)));

        return await GonderAsync(status, yazici, belge);
    }

    public async Task<MellanexResultDto> EtiketYazdirAsync(Guid urunId, int adet, Guid? yaziciId = null)
    {
        var status = new MellanexResultDto();

        // Inactive products are still loaded so they can be reported as Conflict rather than
        // NotFound.
        var urun = await _context.Urunler
            .FirstOrDefaultAsync(w => w.Id == urunId && !w.RowIsDeleted);

        if (urun is null)
            return status.Set(HttpStatusCode.NotFound, "Ürün bulunamadı.");

        if (!urun.RowIsActive)
            return status.Set(HttpStatusCode.Conflict, "Ürün satışa kapalı.");

        // Labels go to a Kasa printer, chosen the same way as payment receipts.
        var yazici = await YaziciGetirAsync(yaziciId, FisTipi.Odeme);

        if (yazici is null)
            return status.Set(HttpStatusCode.NotFound,
                yaziciId.HasValue ? "Yazıcı tanımı bulunamadı." : "Varsayılan yazıcı tanımlanmamış.");

        var belge = new EtiketBelgesi
        {
            Ad = urun.Ad,
            Fiyat = urun.Fiyat,
            Barkod = urun.Barkod,
            Adet = adet,
            KarakterGenisligi = yazici.KarakterGenisligi
        };

        // Labels use their own byte generator and get no corporate footer, unlike receipts sent
        // through GonderAsync.
        try
        {
            // Code-page lookup sits inside the try, so an unsupported character set also ends as
            // ServiceUnavailable.
            var kodlama = YaziciKodSayfasi.Kodlama(yazici.KarakterKumesi);
            var escTablo = YaziciKodSayfasi.EscTablo(yazici.KarakterKumesi);

            var veri = EtiketBelgeUreteci.Uret(belge, kodlama, escTablo);

            await _aktariciSecici.GonderAsync(yazici, veri);

            return status;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Etiket basılamadı. Ürün: {UrunId}, yazıcı: {YaziciId} {YaziciAdi}",
                urun.Id, yazici.Id, yazici.Ad);

            return status.Set(HttpStatusCode.ServiceUnavailable, "Yazıcıya ulaşılamadı.");
        }
    }

    /// <summary>
    /// The printer is checked before the order, so when both are missing the printer error is the
    /// one reported.
    /// </summary>
    private async Task<MellanexResultDto> FisBasAsync(Guid adisyonId, Guid? yaziciId, FisTipi fisTipi)
    {
        var status = new MellanexResultDto();

        var yazici = await YaziciGetirAsync(yaziciId, fisTipi);

        if (yazici is null)
            return status.Set(HttpStatusCode.NotFound,
                yaziciId.HasValue ? "Yazıcı tanımı bulunamadı." : "Varsayılan yazıcı tanımlanmamış.");

        var adisyon = await AdisyonGetirAsync(adisyonId);

        if (adisyon is null)
            return status.Set(HttpStatusCode.NotFound, "Adisyon bulunamadı.");

        var belge = BelgeKur(adisyon, yazici, fisTipi);

        return await GonderAsync(status, yazici, belge);
    }

    /// <summary>
    /// Gizlilik servisinden gelen kurumsal alt bilgiyi belgeye ekler.
    /// </summary>
    private async Task<FisBelgesi> AltBilgiliAsync(FisBelgesi belge)
    {
        // Sets the footer on the given instance and returns that same instance; the document is
        // modified in place.
        belge.KurumsalAltBilgi = await gizlilikServisi.FisAltBilgisiAsync();
        return belge;
    }

    private async Task<MellanexResultDto> GonderAsync(
        MellanexResultDto status, Yazici yazici, FisBelgesi belge)
    {
        try
        {
            // Encoding and the ESC code-page table both come from the printer's KarakterKumesi and
            // are resolved per send, so printers with different character sets can share one
            // document type.
            var kodlama = YaziciKodSayfasi.Kodlama(yazici.KarakterKumesi);
            var escTablo = YaziciKodSayfasi.EscTablo(yazici.KarakterKumesi);

            // The footer is fetched during the send, so a failure in the privacy service also
            // lands in the catch below.
            var veri = EscPosBelgeUreteci.Uret(await AltBilgiliAsync(belge), kodlama, escTablo);

            await _aktariciSecici.GonderAsync(yazici, veri);

            return status;
        }
        catch (Exception e)
        {
            // Type, address and port are logged so the failing physical device can be found.
            _logger.LogError(e, "Fiş basılamadı. Yazıcı: {YaziciId} {YaziciAdi}, tür: {YaziciTipi}, adres: {Adres}, port: {Port}",
                yazici.Id, yazici.Ad, yazici.Tip, yazici.Adres, yazici.Port);

            return status.Set(HttpStatusCode.ServiceUnavailable, "Yazıcıya ulaşılamadı.");
        }
    }

    /// <summary>
    /// Mutfak documents go to Mutfak printers; every other type, including GunSonu and Iade, goes
    /// to Kasa printers.
    /// </summary>
    private Task<Yazici?> YaziciGetirAsync(Guid? yaziciId, FisTipi fisTipi)
    {
        // Mutfak fisi mutfak yazicilarindan, diger fisler odeme yazicilarindan basilir.
        var kullanimYeri = fisTipi == FisTipi.Mutfak
            ? YaziciKullanimYeri.Mutfak
            : YaziciKullanimYeri.Kasa;

        var temelSorgu = _context.Yazicilar
            .Where(w => w.KullanimYeri == kullanimYeri && w.RowIsActive && !w.RowIsDeleted);

        // An explicit id must still match the usage place, so a Kasa printer id given for a
        // kitchen receipt yields null. Without an id, descending VarsayilanMi puts the default
        // first; with no default, some active printer is returned in database order.
        return yaziciId.HasValue
            ? temelSorgu.FirstOrDefaultAsync(w => w.Id == yaziciId)
            : temelSorgu.OrderByDescending(o => o.VarsayilanMi).FirstOrDefaultAsync();
    }

    /// <summary>
    /// Loads without change tracking while shared rows still resolve to one instance. Deleted and
    /// cancelled items are excluded at load, so no document built from this order shows them.
    /// Kalemler is included twice with the same filter to add a second ThenInclude path; EF Core
    /// requires repeated filtered includes of one navigation to match.
    /// </summary>
    private Task<Adisyon?> AdisyonGetirAsync(Guid adisyonId)
        => _context.Adisyonlar.AsNoTrackingWithIdentityResolution()
            .Include(i => i.Masa)
            .Include(i => i.AcanPersonel)
            .Include(i => i.Kalemler!.Where(w => !w.RowIsDeleted && w.Durum != KalemDurum.Iptal))
                .ThenInclude(t => t.Urun)
            .Include(i => i.Kalemler!.Where(w => !w.RowIsDeleted && w.Durum != KalemDurum.Iptal))
                .ThenInclude(t => t.Secenekler!.Where(w => !w.RowIsDeleted))
                    .ThenInclude(t => t.UrunSecenek)
            .Include(i => i.Odemeler!.Where(w => !w.RowIsDeleted))
                .ThenInclude(t => t.OdemeTipi)
            .FirstOrDefaultAsync(w => w.Id == adisyonId && !w.RowIsDeleted);

    /// <summary>
    /// kalemIdleri limits item lines; null prints every loaded item.
    /// </summary>
    private static FisBelgesi BelgeKur(Adisyon adisyon, Yazici yazici, FisTipi fisTipi,
        IReadOnlyCollection<Guid>? kalemIdleri = null)
    {
        // Kitchen documents are price-free and carry no printer header, footer, totals or
        // payments.
        var mutfakMi = fisTipi == FisTipi.Mutfak;

        var belge = new FisBelgesi
        {
            Baslik = FisBasligi(fisTipi),
            // Mutfak fisine yazicinin ust ve alt bilgisi basilmaz.
            UstBilgi = mutfakMi ? null : yazici.UstBilgi,
            AltBilgi = mutfakMi ? null : yazici.AltBilgi,
            KarakterGenisligi = yazici.KarakterGenisligi,
            Barkod = Barkod(adisyon, fisTipi),
            FiyatsizMi = mutfakMi
        };

        // Order matters: info lines first, then items, totals and payments, matching how the lists
        // fill the document.
        BilgileriEkle(belge, adisyon);

        KalemleriEkle(belge, adisyon, kalemIdleri, mutfakMi);

        if (mutfakMi)
            return belge;

        ToplamlariEkle(belge, adisyon);

        // Adisyon receipts stop at totals; Odeme and Iade receipts also list payments.
        if (fisTipi != FisTipi.Adisyon)
            OdemeleriEkle(belge, adisyon);

        return belge;
    }

    /// <summary>
    /// Tum zaman damgalari Turkiye saatiyle basilir.
    /// </summary>
    private static string Zaman(DateTime deger)
        => YerelMetin(deger);

    /// <summary>
    /// A Local value is converted to UTC, while Unspecified and Utc values are both taken as UTC,
    /// so database times are not shifted by the server's time zone before the fixed offset is
    /// added.
    /// </summary>
    private static string YerelMetin(DateTime deger)
    {
        var utc = deger.Kind == DateTimeKind.Local
            ? deger.ToUniversalTime()
            : DateTime.SpecifyKind(deger, DateTimeKind.Utc);

        return (utc + ZamanSabitleri.TurkiyeUtcFarki).ToString("dd.MM.yyyy HH:mm", FisKulturu.Kultur);
    }

    /// <summary>
    /// The layout follows order receipts, with session counts in the info lines and cash figures in
    /// the payment lines.
    /// </summary>
    private static FisBelgesi GunSonuBelgesiKur(GunSonuRaporRes rapor, Yazici yazici)
    {
        var belge = new FisBelgesi
        {
            Baslik = "GUN SONU RAPORU",
            UstBilgi = yazici.UstBilgi,
            AltBilgi = yazici.AltBilgi,
            KarakterGenisligi = yazici.KarakterGenisligi
        };

        belge.BilgiSatirlari.Add(new FisSatiri("Acilis", Zaman(rapor.AcilisTarihi)));

        if (rapor.KapanisTarihi.HasValue)
            belge.BilgiSatirlari.Add(new FisSatiri("Kapanis", Zaman(rapor.KapanisTarihi.Value)));

        Ekle(belge.BilgiSatirlari, "Acan", rapor.AcanPersonelAdi);
        Ekle(belge.BilgiSatirlari, "Kapatan", rapor.KapatanPersonelAdi);

        // The cancelled-order count is shown only when it is positive.
        belge.BilgiSatirlari.Add(new FisSatiri("Adisyon", rapor.AdisyonSayisi.ToString(FisKulturu.Kultur)));

        if (rapor.IptalAdisyonSayisi > 0)
            belge.BilgiSatirlari.Add(new FisSatiri("Iptal adisyon", rapor.IptalAdisyonSayisi.ToString(FisKulturu.Kultur)));

        belge.ToplamSatirlari.Add(new FisSatiri("Ara toplam", Tutar(rapor.ToplamAraToplam)));

        // The discount is shown with a leading minus, matching ToplamlariEkle.
        if (rapor.ToplamIndirim > 0)
            belge.ToplamSatirlari.Add(new FisSatiri("Indirim", "-" + Tutar(rapor.ToplamIndirim)));

        if (rapor.IkramToplami > 0)
            belge.ToplamSatirlari.Add(new FisSatiri("Ikram", Tutar(rapor.IkramToplami)));

        belge.ToplamSatirlari.Add(new FisSatiri("KDV", Tutar(rapor.ToplamKdv)));
        // The grand total is the session turnover as supplied by the report service; nothing is
        // summed here.
        belge.GenelToplamMetni = Tutar(rapor.ToplamCiro);

        // One payment line per payment type, in the order the report lists them; cash lines follow
        // after.
        foreach (var odeme in rapor.OdemeTipiKirilimi)
            belge.OdemeSatirlari.Add(new FisSatiri(odeme.OdemeTipiAdi, Tutar(odeme.ToplamTutar)));

        KasaSatirlariniEkle(belge, rapor);

        return belge;
    }

    /// <summary>
    /// Opening amount and expected cash are always printed; the other lines appear only when
    /// present or positive.
    /// </summary>
    private static void KasaSatirlariniEkle(FisBelgesi belge, GunSonuRaporRes rapor)
    {
        belge.OdemeSatirlari.Add(new FisSatiri("Acilis tutari", Tutar(rapor.AcilisTutari)));

        if (rapor.CariToplam > 0)
            belge.OdemeSatirlari.Add(new FisSatiri("Cari hesap", Tutar(rapor.CariToplam)));

        if (rapor.CariTahsilatiNakit > 0)
            belge.OdemeSatirlari.Add(new FisSatiri("Cari tahsilat (nakit)", Tutar(rapor.CariTahsilatiNakit)));

        if (rapor.KasayaGirmeyenToplam > 0)
            belge.OdemeSatirlari.Add(new FisSatiri("Kasaya girmeyen", Tutar(rapor.KasayaGirmeyenToplam)));

        belge.OdemeSatirlari.Add(new FisSatiri("Beklenen kasa", Tutar(rapor.BeklenenKasaTutari)));

        if (rapor.SayilanKapanisTutari.HasValue)
            belge.OdemeSatirlari.Add(new FisSatiri("Sayilan kasa", Tutar(rapor.SayilanKapanisTutari.Value)));

        // KasaFarki is printed as given, and N2 keeps a negative sign when the count fell short.
        if (rapor.KasaFarki.HasValue)
            belge.OdemeSatirlari.Add(new FisSatiri("Kasa farki", Tutar(rapor.KasaFarki.Value)));
    }

    /// <summary>
    /// Skips null, empty or whitespace values so optional fields leave no blank labelled lines.
    /// </summary>
    private static void Ekle(IList<FisSatiri> satirlar, string etiket, string? deger)
    {
        if (string.IsNullOrWhiteSpace(deger))
            return;

        satirlar.Add(new FisSatiri(etiket, deger));
    }

    /// <summary>
    /// Odeme, and any other unlisted type, falls to the default title.
    /// </summary>
    private static string FisBasligi(FisTipi fisTipi) => fisTipi switch
    {
        FisTipi.Adisyon => "ADISYON FISI",
        FisTipi.Iade => "IADE FISI",
        FisTipi.Mutfak => "MUTFAK FISI",
        FisTipi.GunSonu => "GUN SONU RAPORU",
        _ => "SATIS FISI"
    };

    /// <summary>
    /// Barkod yalnizca iade kaynagi olmayan, uygun satis tipindeki odeme fislerine basilir.
    /// </summary>
    private static string? Barkod(Adisyon adisyon, FisTipi fisTipi)
    {
        // A fast-sale payment receipt for an order with AdisyonNo 125 gets "F125"; a refund order,
        // or any other type or sales channel, gets no barcode.
        if (fisTipi != FisTipi.Odeme || adisyon.SatisTipi != SatisTipi.HizliSatis || adisyon.IadeKaynakAdisyonId.HasValue)
            return null;

        return "F" + adisyon.AdisyonNo;
    }

    private static void BilgileriEkle(FisBelgesi belge, Adisyon adisyon)
    {
        belge.BilgiSatirlari.Add(new FisSatiri("Fis No", adisyon.AdisyonNo.ToString()));

        // With a table the line reads "SatisTipi - MasaNo"; without one it shows only the sales
        // type name.
        var baslik = adisyon.Masa?.MasaNo;

        belge.BilgiSatirlari.Add(new FisSatiri(
            "Satis",
            string.IsNullOrWhiteSpace(baslik) ? adisyon.SatisTipi.ToString() : $"{adisyon.SatisTipi} - {baslik}"));

        belge.BilgiSatirlari.Add(new FisSatiri("Tarih", YerelMetin(adisyon.AcilisTarihi)));

        // Trim removes the stray space when either name part is empty.
        if (adisyon.AcanPersonel is { } personel)
            belge.BilgiSatirlari.Add(new FisSatiri("Personel", $"{personel.Ad} {personel.Soyad}".Trim()));

        Ekle(belge.BilgiSatirlari, "Musteri", adisyon.MusteriAdi);
        Ekle(belge.BilgiSatirlari, "Telefon", adisyon.MusteriTelefon);
        Ekle(belge.BilgiSatirlari, "Adres", adisyon.MusteriAdres);
    }

    /// <summary>
    /// Items are ordered by creation time, and identical ones merge into one line.
    /// </summary>
    private static void KalemleriEkle(
        FisBelgesi belge, Adisyon adisyon,
        IReadOnlyCollection<Guid>? kalemIdleri = null, bool mutfakMi = false)
    {
        var kalemler = (adisyon.Kalemler ?? [])
            .Where(w => kalemIdleri is null || kalemIdleri.Contains(w.Id))
            .Where(w => !mutfakMi || w.Urun is null || w.Urun.MutfaktaGosterilsin)
            .DistinctBy(w => w.Id)
            .OrderBy(o => o.RowCreatedDate);

        // Ayni kalemler tek satirda birlestirilir; miktar ve tutar toplanir.
        foreach (var kalem in kalemler)
        {
            var yeni = KalemiCevir(kalem);

            // Matching uses AyniKalemMi on the converted line, so name, unit price, complimentary
            // flag and description must all match.
            var mevcut = belge.Kalemler.FirstOrDefault(k => AyniKalemMi(k, yeni));

            if (mevcut is null)
            {
                belge.Kalemler.Add(yeni);
                continue;
            }

            // Two rows of one product, 2 at 45 and 1 at 45 with the same options, become a single
            // line with Miktar 3 and the two row totals added; the first line's unit price is
            // kept.
            mevcut.Miktar += yeni.Miktar;
            mevcut.Tutar += yeni.Tutar;
        }
    }

    private static FisKalemi KalemiCevir(AdisyonKalem kalem)
    {
        // Options whose product option did not load, or whose name is blank, are left out of the
        // description.
        var secenekAdlari = (kalem.Secenekler ?? [])
            .Select(s => s.UrunSecenek?.Ad)
            .Where(a => !string.IsNullOrWhiteSpace(a))
            .ToList();

        var aciklama = new List<string>();

        if (secenekAdlari.Count > 0)
            aciklama.Add(string.Join(", ", secenekAdlari));

        if (!string.IsNullOrWhiteSpace(kalem.MutfakNotu))
            aciklama.Add(kalem.MutfakNotu);

        return new FisKalemi
        {
            Ad = kalem.Urun?.Ad ?? string.Empty,
            Miktar = kalem.Miktar,
            BirimFiyat = kalem.BirimFiyat + kalem.SecenekEkFiyat,
            Tutar = kalem.SatirToplam,
            IkramMi = kalem.Durum == KalemDurum.Ikram,
            // Secenekler ve mutfak notu tek aciklamada birlestirilir.
            Aciklama = aciklama.Count == 0 ? null : string.Join(" | ", aciklama)
        };
    }

    /// <summary>
    /// Ikram ile normal ayni urunu karistirmamak icin durum da esitlige katilir; farkli bilesen secenekleri ayni
    /// fiyat olsa bile aciklama farkiyla ayri satirlar olarak kalir.
    /// </summary>
    private static bool AyniKalemMi(FisKalemi sol, FisKalemi sag)
        => sol.Ad == sag.Ad
           && sol.BirimFiyat == sag.BirimFiyat
           && sol.IkramMi == sag.IkramMi
           && string.Equals(sol.Aciklama, sag.Aciklama, StringComparison.Ordinal);

    /// <summary>
    /// All figures come from the order's stored totals; nothing is recalculated from item lines.
    /// </summary>
    private static void ToplamlariEkle(FisBelgesi belge, Adisyon adisyon)
    {
        belge.ToplamSatirlari.Add(new FisSatiri("Ara Toplam", Tutar(adisyon.AraToplam)));

        if (adisyon.IndirimTutari > 0)
            belge.ToplamSatirlari.Add(new FisSatiri("Indirim", "-" + Tutar(adisyon.IndirimTutari)));

        belge.ToplamSatirlari.Add(new FisSatiri("KDV", Tutar(adisyon.KdvTutari)));
        belge.GenelToplamMetni = Tutar(adisyon.GenelToplam);
    }

    private static void OdemeleriEkle(FisBelgesi belge, Adisyon adisyon)
    {
        // Payments are deduplicated by Id and listed in creation order.
        var odemeler = (adisyon.Odemeler ?? [])
            .DistinctBy(o => o.Id)
            .OrderBy(o => o.RowCreatedDate);

        foreach (var odeme in odemeler)
        {
            // A payment whose type did not load gets an empty label.
            belge.OdemeSatirlari.Add(new FisSatiri(odeme.OdemeTipi?.Ad ?? string.Empty, Tutar(odeme.Tutar)));

            // A change line follows its own payment only when change was given.
            if (odeme.ParaUstu > 0)
                belge.OdemeSatirlari.Add(new FisSatiri("Para Ustu", Tutar(odeme.ParaUstu)));
        }
    }

    /// <summary>
    /// Two decimals with the grouping and decimal separators of FisKulturu.Kultur, so 1234.5 prints
    /// with two decimal places in that culture's format.
    /// </summary>
    private static string Tutar(decimal deger) => deger.ToString("N2", FisKulturu.Kultur);
}
