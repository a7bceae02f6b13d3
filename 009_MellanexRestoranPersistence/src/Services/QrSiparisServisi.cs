/*
 * Manages orders that arrive from a QR menu server through to a decision, and settles which staff
 * member answers a waiter call first. SunucudanCekAsync pulls orders for the active branch, stores
 * each new one as a pending record, acknowledges it to the server and alerts staff. OnaylaAsync
 * then turns a pending order into bill lines, and ReddetAsync closes it with a reason. Both use
 * BeklemedekiniGetirAsync, so an order can be decided only once. Server calls use the address and
 * key from the branch's stored QR settings, and each method returns early when those settings or
 * their key are missing.
 */
using System.Net;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Bildirim;
using Mellanex.Restoran.Application.Abstractions.QrMenu;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.QrMenu;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public partial class QrSiparisServisi : IQrSiparisServisi
{
    private readonly RestoranDbContext _context;
    private readonly IAktifSubeSaglayici _aktifSubeSaglayici;
    private readonly IQrMenuSunucuIstemcisi _sunucuIstemcisi;
    private readonly IAdisyonServisi _adisyonServisi;
    private readonly IPersonelBildirimServisi _personelBildirimServisi;
    private readonly IAktifPersonelServisi _aktifPersonelServisi;
    private readonly IMemoryCache _onbellek;
    private readonly IOlayYayinServisi _olayYayinServisi;

    /// <summary>
    /// Serves two purposes: the case-insensitive match for takeaway orders in KaydaCevirAsync, and
    /// the last fallback location text in staff notifications.
    /// </summary>
    private const string PaketTipi = "Paket";

    /// <summary>
    /// Static, so one lock is shared by every instance of this service in the process. Each
    /// waiter-call claim is serialised through it.
    /// </summary>
    private static readonly object CagriKilidi = new();

    /// <summary>
    /// The same options serialise incoming items in KaydaCevirAsync and read them back in
    /// KalemleriCoz, so stored JSON uses camelCase and reads back whatever its casing.
    /// </summary>
    private static readonly JsonSerializerOptions JsonSecenekleri = new()
    {
        PropertyNamingPolicy    = JsonNamingPolicy.CamelCase,
        PropertyNameCaseInsensitive = true,
    };

    public QrSiparisServisi(
        RestoranDbContext context,
        IAktifSubeSaglayici aktifSubeSaglayici,
        IQrMenuSunucuIstemcisi sunucuIstemcisi,
        IAdisyonServisi adisyonServisi,
        IPersonelBildirimServisi personelBildirimServisi,
        IAktifPersonelServisi aktifPersonelServisi,
        IMemoryCache onbellek,
        IOlayYayinServisi olayYayinServisi)
    {
        _context = context;
        _aktifSubeSaglayici = aktifSubeSaglayici;
        _sunucuIstemcisi = sunucuIstemcisi;
        _adisyonServisi = adisyonServisi;
        _personelBildirimServisi = personelBildirimServisi;
        _aktifPersonelServisi = aktifPersonelServisi;
        _onbellek = onbellek;
        _olayYayinServisi = olayYayinServisi;
    }

    /// Garson çağrısını ilk yanıtlayan personele atar; yeni atamada olay yayınlanır ve
    /// müşteriye garsonun adı bildirilir.
    public async Task<MellanexResultDto<GarsonCagriKarsilamaRes>> GarsonCagrisiKarsilaAsync(string cagriId, string? masaNo)
    {
        var status = new MellanexResultDto<GarsonCagriKarsilamaRes>();

        // A blank call id is rejected before any database or cache work, so no cache key is ever
        // built from an empty id.
        if (string.IsNullOrWhiteSpace(cagriId))
            return status.Set(HttpStatusCode.BadRequest, "Kayıt bulunamadı.");

        var personelId = await _aktifPersonelServisi.IdGetirAsync();
        // Query filters are ignored so the name can be found for any personnel row. With no active
        // personnel id the lookup is skipped and the name stays null.
        var garsonAdi = personelId.HasValue
            ? await _context.Personeller.IgnoreQueryFilters()
                .Where(w => w.Id == personelId)
                .Select(p => (p.Ad + " " + p.Soyad).Trim())
                .FirstOrDefaultAsync()
            : null;
        // A missing or blank name falls back to a generic label, so the claim and the customer
        // message always carry some text.
        var garsonAdiResolved = string.IsNullOrWhiteSpace(garsonAdi) ? "Bir garson" : garsonAdi;

        var (karsilayan, yeniMi) = CagriyiSahiplen(cagriId!, new GarsonCagriSahibi(personelId, garsonAdiResolved));

        // Only the claiming call publishes the event and tells the customer. Later callers simply
        // receive the existing owner.
        if (yeniMi)
        {
            // Waiter calls have no entity row, so Guid.Empty goes in the entity-id slot and the
            // call id travels in the payload.
            await _olayYayinServisi.YayinlaAsync(
                OlayKanal.Pos,
                "GarsonCagrisi",
                Guid.Empty,
                "GarsonCagrisiKarsilandi",
                new { CagriId = cagriId, GarsonAdi = karsilayan.Ad, PersonelId = karsilayan.PersonelId });

            await MusteriyeGarsonBildirAsync(masaNo, karsilayan.Ad);
        }

        // KendisiMi is true for the new claimant, or when the stored owner has the same personnel
        // id. If neither side has an id, the result is false.
        status.Result = new GarsonCagriKarsilamaRes
        {
            CagriId  = cagriId!,
            GarsonAdi = karsilayan.Ad,
            KendisiMi = yeniMi || (karsilayan.PersonelId.HasValue && karsilayan.PersonelId == personelId),
        };
        return status;
    }

    /// Atomic claim: returns the winner and whether this call is the one that just
    /// claimed it. Running the check-then-set pair in a single guarded section makes
    /// the "first responder" guarantee safe under concurrent requests.
    private (GarsonCagriSahibi Sahibi, bool YeniMi) CagriyiSahiplen(string cagriId, GarsonCagriSahibi aday)
    {
        // The claim lives only in the memory cache and expires after three hours. After that, a
        // call with the same id is claimed afresh by whoever comes first.
        var cacheKey = $"garson-cagri-karsilama.{cagriId}";
        lock (CagriKilidi)
        {
            // An entry that is present but null is treated as unclaimed and gets overwritten.
            if (_onbellek.TryGetValue(cacheKey, out GarsonCagriSahibi? mevcut) && mevcut != null)
                return (mevcut, false);

            _onbellek.Set(cacheKey, aday, TimeSpan.FromHours(3));
            return (aday, true);
        }
    }

    /// Karar bekleyen siparişleri sıraya göre döndürür.
    public async Task<MellanexResultDto<IEnumerable<QrSiparisRes>>> BekleyenleriGetirAsync()
    {
        var status = new MellanexResultDto<IEnumerable<QrSiparisRes>>();

        // Unlike the settings and duplicate lookups, this query keeps the context's query filters.
        var kayitlar = await _context.QrSiparisleri
            .Where(w => w.Durum == QrSiparisDurumu.Bekliyor && !w.RowIsDeleted)
            .OrderBy(o => o.Sira)
            .ToListAsync();

        status.Result = kayitlar.Select(Cevir).ToList();
        return status;
    }

    public async Task<MellanexResultDto<QrSiparisRes>> GetirAsync(Guid id)
    {
        var status = new MellanexResultDto<QrSiparisRes>();

        var kayit = await _context.QrSiparisleri
            .FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);

        if (kayit == null)
            return status.Set(HttpStatusCode.NotFound, "QR sipariş bulunamadı");

        status.Result = Cevir(kayit);
        return status;
    }

    /// Siparişi onaylar; işletme kalemleri düzenlediyse bunlar, düzenlemediyse müşterinin
    /// gönderdiği kalemler adisyona yazılır.
    public async Task<MellanexResultDto<QrSiparisRes>> OnaylaAsync(Guid id, QrSiparisOnayReq? req = null)
    {
        var status = new MellanexResultDto<QrSiparisRes>();

        var kayit = await BeklemedekiniGetirAsync(id, status);
        if (kayit == null) return status;

        // Items are built before any bill is opened. An empty list, whether from an empty order or
        // from edits that are all invalid, stops the call with no bill change.
        var istekler = DuzenliIstekler(kayit, req);
        if (istekler.Count == 0)
            return status.Set(HttpStatusCode.BadRequest, "Siparişteki ürün sistemde bulunamadı");

        // Reuses the table's open bill if one exists; otherwise it opens a new one. On failure it
        // has already written the error into status.
        var adisyonSonucu = await AdisyonAcAsync(kayit, status);
        if (adisyonSonucu == null) return status;

        var toplu = await _adisyonServisi.KalemleriTopluEkleAsync(adisyonSonucu.Value, istekler);
        if (!toplu.IsSuccess)
            return status.Set(HttpStatusCode.BadRequest, toplu.Msg ?? "Siparişteki ürün sistemde bulunamadı");

        // The order's status, bill link and decision time are set only after every line has been
        // added. A failed bulk add leaves the order pending, so it can be retried.
        kayit.Durum        = QrSiparisDurumu.Onaylandi;
        kayit.AdisyonId    = adisyonSonucu.Value;
        kayit.KararTarihi  = DateTime.UtcNow;

        await _context.SaveChangesAsync();
        await OlayYayinlaAsync(kayit, "QrSiparisiOnaylandi");

        status.Result = Cevir(kayit);
        return status;
    }

    /// İşletmenin düzenlediği kalemler varsa geçerli olanlar alınır; yoksa müşterinin
    /// gönderdiği kalemler aynen kullanılır.
    private static List<AdisyonKalemEkleReq> DuzenliIstekler(QrSiparis kayit, QrSiparisOnayReq? req)
    {
        // When edited items are sent, they replace the customer's items completely. The code does
        // not fall back to the original items even if every edited item is filtered out.
        if (req?.Kalemler is { Count: > 0 } duzenleme)
        {
            // The position index counts only the items that pass the filter. For example, three
            // edits whose second has Miktar 0 give keys QR-{id}-0 and QR-{id}-1. The same order
            // and position give the same key on a repeated call.
            return duzenleme
                .Where(k => k.Miktar > 0 && k.UrunId != Guid.Empty)
                .Select((k, sira) => new AdisyonKalemEkleReq
                {
                    UrunId          = k.UrunId,
                    Miktar          = k.Miktar,
                    MutfakNotu      = k.MutfakNotu,
                    SecenekIdleri   = k.SecenekIdleri ?? [],
                    IslemKimligi    = $"QR-{kayit.Id}-{sira}",
                })
                .ToList();
        }

        // Customer items come from the JSON stored with the order; each option is reduced to its
        // option id.
        var kalemler = KalemleriCoz(kayit);
        return kalemler.Select((kalem, sira) => new AdisyonKalemEkleReq
        {
            UrunId        = kalem.UrunId,
            Miktar        = kalem.Miktar,
            MutfakNotu    = kalem.Not,
            SecenekIdleri = kalem.Secenekler.Select(s => s.SecenekId).ToList(),
            IslemKimligi  = $"QR-{kayit.Id}-{sira}",
        }).ToList();
    }

    public async Task<MellanexResultDto<QrSiparisRes>> ReddetAsync(Guid id, QrSiparisRedReq req)
    {
        var status = new MellanexResultDto<QrSiparisRes>();

        // The reason is checked before the order is loaded, so a blank reason returns BadRequest
        // even for an id that does not exist.
        if (string.IsNullOrWhiteSpace(req.Neden))
            return status.Set(HttpStatusCode.BadRequest, "Red nedeni zorunludur");

        var kayit = await BeklemedekiniGetirAsync(id, status);
        if (kayit == null) return status;

        kayit.Durum       = QrSiparisDurumu.Reddedildi;
        kayit.RedNedeni   = req.Neden.Trim();
        kayit.KararTarihi = DateTime.UtcNow;

        await _context.SaveChangesAsync();
        await OlayYayinlaAsync(kayit, "QrSiparisiReddedildi");

        status.Result = Cevir(kayit);
        return status;
    }

    public async Task<MellanexResultDto<QrGarsonJetonYaniti>> GarsonJetonuUretAsync(QrGarsonJetonReq req)
    {
        var status = new MellanexResultDto<QrGarsonJetonYaniti>();

        var masa = await _context.Masalar
            .FirstOrDefaultAsync(w => w.Id == req.MasaId && !w.RowIsDeleted);

        if (masa == null)
            return status.Set(HttpStatusCode.NotFound, "Masa bulunamadı");

        // Settings are looked up for the table's own branch, not the active branch. Validity
        // minutes pass straight to the server and the call is not cancellable.
        var ayar = await KayitliAyarGetirAsync(masa.SubeId);
        if (ayar?.GizliAnahtar == null)
            return status.Set(HttpStatusCode.BadRequest, "QR menü erişim anahtarı bulunamadı");

        status.Result = await _sunucuIstemcisi.GarsonJetonuUretAsync(
            ayar.SunucuAdresi, ayar.GizliAnahtar, masa.MasaNo, req.GecerlilikDakikasi, CancellationToken.None);
        return status;
    }

    public async Task<int> SunucudanCekAsync(CancellationToken iptal)
    {
        var ayar = await KayitliAyarGetirAsync(_aktifSubeSaglayici.AktifSubeId, iptal);
        if (ayar?.GizliAnahtar == null) return 0;

        var gelenler = await _sunucuIstemcisi.SiparisleriGetirAsync(ayar.SunucuAdresi, ayar.GizliAnahtar, 0L, iptal);
        if (gelenler.Count == 0) return 0;

        var eklenen = 0;
        foreach (var gelen in gelenler)
        {
            // The duplicate check matches branch and external id with query filters ignored, so a
            // filtered-out row still counts as stored.
            if (await KayitliMiAsync(ayar.SubeId, gelen.Id, iptal))
            {
                // An order that is already stored but still returned by the server is acknowledged again.
                await _sunucuIstemcisi.SiparisAlindiAsync(ayar.SunucuAdresi, ayar.GizliAnahtar, gelen.Id, iptal);
                continue;
            }

            // Each order is saved on its own before it is acknowledged. If saving throws, the
            // server is not told and the next pull retries that order; if the acknowledgement
            // fails after saving, the next pull finds the row and re-acknowledges it.
            var kayit = await KaydaCevirAsync(ayar.SubeId, gelen, iptal);
            await _context.QrSiparisleri.AddAsync(kayit, iptal);
            await _context.SaveChangesAsync(iptal);
            await _sunucuIstemcisi.SiparisAlindiAsync(ayar.SunucuAdresi, ayar.GizliAnahtar, gelen.Id, iptal);
            await OlayYayinlaAsync(kayit, "QrSiparisiGeldi");
            await SorumlulariBilgilendirAsync(kayit, iptal);
            // Only newly stored orders are counted; re-acknowledged duplicates are not. So a pull
            // that returns two orders, one already stored, returns 1.
            eklenen++;
        }

        return eklenen;
    }

    /// Masada açık adisyon varsa onu kullanır; yoksa siparişten yeni adisyon açar ve id'sini döndürür.
    private async Task<Guid?> AdisyonAcAsync(QrSiparis kayit, MellanexResultDto<QrSiparisRes> status)
    {
        // Takeaway orders have no table id and always get a new bill. A table order joins the
        // first open bill found on that table.
        var mevcut = kayit.MasaId.HasValue ? await AcikAdisyonIdGetirAsync(kayit.MasaId.Value) : null;
        if (mevcut != null) return mevcut;

        // The guest count is fixed at 1, and the order's customer, address and note fields are
        // copied onto the bill.
        var sonuc = await _adisyonServisi.AcAsync(new AdisyonAcReq
        {
            SatisTipi    = kayit.Tip == QrSiparisTipi.Masa ? SatisTipi.Masa : SatisTipi.Paket,
            MasaId       = kayit.MasaId,
            MisafirSayisi = 1,
            MusteriAdi   = kayit.MusteriAdi,
            MusteriTelefon = kayit.Telefon,
            MusteriAdres = kayit.Adres,
            Aciklama     = kayit.Not,
        });

        if (!sonuc.IsSuccess || sonuc.Result == null)
        {
            status.Set(HttpStatusCode.BadRequest, sonuc.Msg ?? "Siparişteki masa sistemde bulunamadı");
            return null;
        }

        return sonuc.Result.Id;
    }

    /// <summary>
    /// Casting to a nullable Guid makes "no open bill" come back as null rather than Guid.Empty.
    /// </summary>
    private Task<Guid?> AcikAdisyonIdGetirAsync(Guid masaId) =>
        _context.Adisyonlar
            .Where(w => w.MasaId == masaId && w.Durum == AdisyonDurum.Acik && !w.RowIsDeleted)
            .Select(s => (Guid?)s.Id)
            .FirstOrDefaultAsync();

    /// <summary>
    /// Both failure paths write their code into the caller's status: NotFound for a missing or
    /// deleted order, Conflict for one already decided. The caller only needs to check for null.
    /// </summary>
    private async Task<QrSiparis?> BeklemedekiniGetirAsync(Guid id, MellanexResultDto<QrSiparisRes> status)
    {
        var kayit = await _context.QrSiparisleri
            .FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);

        if (kayit == null)
        {
            status.Set(HttpStatusCode.NotFound, "QR sipariş bulunamadı");
            return null;
        }

        if (kayit.Durum != QrSiparisDurumu.Bekliyor)
        {
            status.Set(HttpStatusCode.Conflict, "QR sipariş zaten karara bağlanmış");
            return null;
        }

        return kayit;
    }

    private Task<bool> KayitliMiAsync(Guid subeId, Guid disKimlik, CancellationToken iptal) =>
        _context.QrSiparisleri.IgnoreQueryFilters()
            .AnyAsync(w => w.SubeId == subeId && w.DisKimlik == disKimlik, iptal);

    private async Task<QrSiparis> KaydaCevirAsync(Guid subeId, QrSiparisKaydi gelen, CancellationToken iptal)
    {
        // Only a Tip equal to "Paket", ignoring case, gives a takeaway order. Any other value,
        // including null, is treated as a table order.
        var tip = string.Equals(gelen.Tip, PaketTipi, StringComparison.OrdinalIgnoreCase)
            ? QrSiparisTipi.Paket : QrSiparisTipi.Masa;

        return new QrSiparis
        {
            SubeId        = subeId,
            DisKimlik     = gelen.Id,
            Sira          = gelen.Sira,
            Tip           = tip,
            Durum         = QrSiparisDurumu.Bekliyor,
            MasaNo        = gelen.MasaNo,
            MasaId = tip == QrSiparisTipi.Masa ? await MasaIdCozAsync(subeId, gelen.MasaNo, iptal) : null,
            MusteriAdi    = gelen.MusteriAdi,
            Telefon       = gelen.Telefon,
            Adres         = gelen.Adres,
            Not           = gelen.Not,
            Tutar         = gelen.Tutar,
            Kalemler      = JsonSerializer.Serialize(gelen.Kalemler, JsonSecenekleri),
            SiparisTarihi = gelen.OlusturmaTarihi,
        };
    }

    private Task<Guid?> MasaIdCozAsync(Guid subeId, string? masaNo, CancellationToken iptal)
    {
        // A blank table number returns null without querying the database.
        if (string.IsNullOrWhiteSpace(masaNo)) return Task.FromResult<Guid?>(null);

        return _context.Masalar.IgnoreQueryFilters()
            .Where(w => w.SubeId == subeId && w.MasaNo == masaNo && !w.RowIsDeleted)
            .Select(s => (Guid?)s.Id)
            .FirstOrDefaultAsync(iptal);
    }

    private async Task<QrMenuAyar?> KayitliAyarGetirAsync(Guid? subeId, CancellationToken iptal = default)
    {
        // Query filters are ignored and only rows with a key are loaded. QrKayitSecici.Sec then
        // picks one from these candidates or returns null.
        var ayarlar = await _context.QrMenuAyarlari.IgnoreQueryFilters()
            .Where(w => w.SubeId == subeId && w.GizliAnahtar != null && !w.RowIsDeleted)
            .ToListAsync(iptal);

        return QrKayitSecici.Sec(ayarlar);
    }

    private async Task MusteriyeGarsonBildirAsync(string? masaNo, string garsonAdi)
    {
        try
        {
            // Falls back to the default branch when no branch is active, so the customer can still
            // be told.
            var subeId = _aktifSubeSaglayici.AktifSubeId ?? await _aktifSubeSaglayici.VarsayilanSubeIdGetirAsync();
            var ayar = await KayitliAyarGetirAsync(subeId);
            if (ayar?.GizliAnahtar == null) return;

            await _sunucuIstemcisi.GarsonAtandiAsync(ayar.SunucuAdresi, ayar.GizliAnahtar, masaNo, garsonAdi, CancellationToken.None);
        }
        catch
        {
            // Müşteriye bildirim gönderilemese de çağrı karşılama sonucu etkilenmez.
        }
    }

    /// <summary>
    /// Waiters and cashiers are alerted. The location text falls back from table number to address
    /// to customer name, and finally to "Paket".
    /// </summary>
    private Task SorumlulariBilgilendirAsync(QrSiparis kayit, CancellationToken iptal) =>
        _personelBildirimServisi.RolleriBilgilendirAsync(
            [PersonelRol.Garson, PersonelRol.Kasiyer],
            Application.Constants.BildirimMesajlari.YeniQrSiparisiBasligi,
            string.Format(Application.Constants.BildirimMesajlari.YeniQrSiparisiGovdesi, kayit.MasaNo ?? kayit.Adres ?? kayit.MusteriAdi ?? PaketTipi),
            new Dictionary<string, string> { ["tip"] = "QrSiparisiGeldi", ["qrSiparisId"] = kayit.Id.ToString() },
            iptal);

    /// <summary>
    /// The enum is published as its name, and the payload repeats the order id alongside the entity
    /// id.
    /// </summary>
    private Task OlayYayinlaAsync(QrSiparis kayit, string olayTipi) =>
        _olayYayinServisi.YayinlaAsync(
            OlayKanal.Pos,
            "QrSiparis",
            kayit.Id,
            olayTipi,
            new { kayit.Id, kayit.Sira, kayit.MasaNo, kayit.MasaId, kayit.Tutar, Tip = kayit.Tip.ToString() });

    /// <summary>
    /// A stored JSON null yields an empty list. Malformed JSON throws from System.Text.Json, which
    /// would also fail Cevir and any listing that maps through it.
    /// </summary>
    private static List<QrSiparisKalemi> KalemleriCoz(QrSiparis kayit) =>
        JsonSerializer.Deserialize<List<QrSiparisKalemi>>(kayit.Kalemler, JsonSecenekleri) ?? [];

    /// <summary>
    /// Parses the stored items on every conversion. Bill id, rejection reason and decision time are
    /// only set once a decision has been made.
    /// </summary>
    private static QrSiparisRes Cevir(QrSiparis kayit) => new()
    {
        Id            = kayit.Id,
        Sira          = kayit.Sira,
        Tip           = kayit.Tip,
        Durum         = kayit.Durum,
        MasaNo        = kayit.MasaNo,
        MasaId        = kayit.MasaId,
        MusteriAdi    = kayit.MusteriAdi,
        Telefon       = kayit.Telefon,
        Adres         = kayit.Adres,
        Not           = kayit.Not,
        Tutar         = kayit.Tutar,
        AdisyonId     = kayit.AdisyonId,
        RedNedeni     = kayit.RedNedeni,
        SiparisTarihi = kayit.SiparisTarihi,
        Kalemler      = KalemleriCoz(kayit),
    };
}
