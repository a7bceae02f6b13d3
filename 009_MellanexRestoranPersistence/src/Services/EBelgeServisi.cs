/*
 * Manages e-documents over the restaurant database context: it lists and fetches stored records,
 * turns an approved sales invoice into a UBL model and XML, sends it through a provider picked
 * from the active settings row, and records the outcome; it also queries status, cancels, reads
 * the inbox and saves the settings. Every provider call first loads the first active, non-deleted
 * settings row and builds a credential object from it, so any operation needing a provider returns
 * BadRequest when no such row exists. Methods that change a record save it and then re-read it
 * through GetirAsync, so callers get the same projection as the list and detail reads.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.DTO.Paging;
using Mellanex.Restoran.Application.Abstractions.EDonusum;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using System.Net;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public class EBelgeServisi : IEBelgeServisi
{
    #region Constructor

    Contexts.RestoranDbContext _context;
    IEBelgeSaglayiciSecici _secici;
    IKontorServisi _kontor;
    /// <summary>
    /// Used by Maskele to build the masked copies of the API key and password that are stored and
    /// returned instead of the raw values.
    /// </summary>
    private const string MaskeKarakteri = "••••";
    /// <summary>
    /// Credits deducted per successfully sent document when the provider is MellanexKontor.
    /// </summary>
    private const int KontorMaliyeti = 1;

    public EBelgeServisi(
        Contexts.RestoranDbContext context,
        IEBelgeSaglayiciSecici secici,
        IKontorServisi kontorServisi)
    {
        _context = context;
        _secici = secici;
        _kontor = kontorServisi;
    }

    #endregion

    #region Metotlar

    #region Liste

    /// <summary>
    /// Returns every non-deleted e-document, newest first, projected inside the query through
    /// DtoSecimi.
    /// </summary>
    public async Task<MellanexResultDto<IEnumerable<EBelgeRes>>> ListeleAsync()
    {
        MellanexResultDto<IEnumerable<EBelgeRes>> sonuc = new();

        var liste = await _context.EBelgeler
            .Where(w => !w.RowIsDeleted)
            .OrderByDescending(o => o.RowCreatedDate)
            .Select(DtoSecimi()).ToListAsync();

        sonuc.Result = liste;

        // An empty result still carries the empty list in Result, but the status is switched to
        // NoContent.
        if (liste.Count == 0) { sonuc.Set(HttpStatusCode.NoContent); }

        return sonuc;
    }

    /// <summary>
    /// Also the final step of GonderAsync, DurumSorgulaAsync and IptalEtAsync; a soft-deleted id
    /// reports NotFound just like an unknown one.
    /// </summary>
    public async Task<MellanexResultDto<EBelgeRes>> GetirAsync(Guid id)
    {
        MellanexResultDto<EBelgeRes> sonuc = new();

        var kayit = await _context.EBelgeler
            .Where(w => w.Id == id && !w.RowIsDeleted)
            .Select(DtoSecimi())
            .FirstOrDefaultAsync();

        if (kayit == null)
        {
            return sonuc.Set(HttpStatusCode.NotFound, "E-belge bulunamadı.");
        }

        sonuc.Result = kayit;
        return sonuc;
    }

    #endregion

    #region Gönder

    /// <summary>
    /// The checks return before any provider call, in this order: unknown or deleted source, not a
    /// sales invoice, not approved, a live e-document already exists for it, no settings, and, for
    /// the EBelgeSaglayici.Mellanex provider, too little credit.
    /// </summary>
    public async Task<MellanexResultDto<EBelgeRes>> GonderAsync(Guid ticariBelgeId)
    {
        MellanexResultDto<EBelgeRes> sonuc = new();

        // The Cari and each line's Urun are loaded here because recipient lookup, type choice and
        // UblModeliOlustur all read them.
        var belge = await _context.TicariBelgeler
            .Include(b => b.Cari)
            .Include(b => b.Kalemler).ThenInclude(k => k.Urun)
            .FirstOrDefaultAsync(b => b.Id == ticariBelgeId && !b.RowIsDeleted);

        if (belge == null)
        {
            return sonuc.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");
        }

        if (belge.BelgeTuru != BelgeTuru.SatisFaturasi)
        {
            return sonuc.Set(HttpStatusCode.BadRequest, "E-belge yalnızca satış faturasından oluşturulur.");
        }

        if (belge.Durum != BelgeDurumu.Onaylandi)
        {
            return sonuc.Set(HttpStatusCode.Conflict, "E-belge için ticari belge onaylanmış olmalıdır.");
        }

        // Because of this check a source document has at most one non-deleted e-document, whatever
        // its status.
        var mevcut = await _context.EBelgeler.AnyAsync(e => e.TicariBelgeId == ticariBelgeId && !e.RowIsDeleted);
        if (mevcut)
        {
            return sonuc.Set(HttpStatusCode.Conflict, "Bu belge için e-belge zaten oluşturulmuş.");
        }

        var ayar = await _context.EBelgeAyarlari.FirstOrDefaultAsync(a => a.RowIsActive && !a.RowIsDeleted);
        if (ayar == null)
        {
            return sonuc.Set(HttpStatusCode.BadRequest, "E-dönüşüm ayarı tanımlı değil.");
        }

        // MELLANEX_KONTOR için bakiye ön kontrolü
        if (ayar.Saglayici == EBelgeSaglayici.Mellanex && !await _kontor.YeterliMiAsync(KontorMaliyeti))
        {
            return sonuc.Set(HttpStatusCode.PaymentRequired, "Kontör bakiyesi yetersiz. Lütfen kontör yükleyin.");
        }

        // VergiNo is used when it is not blank, otherwise Tckn; with no Cari loaded the value is
        // null.
        var vknTckn = !string.IsNullOrWhiteSpace(belge.Cari?.VergiNo) ? belge.Cari!.VergiNo : belge.Cari?.Tckn;
        var saglayici = _secici.Sec(ayar.Saglayici);
        var kimlik = KimlikOlustur(ayar);

        // A Cari already flagged as liable counts without asking the provider; otherwise the
        // provider is asked only when an id exists. Example: flag false, VergiNo blank, Tckn null
        // gives no query, alt false, and an EArsiv document.
        bool alt = belge.Cari?.EFaturaMukellefiMi == true;
        if (!alt && !string.IsNullOrWhiteSpace(vknTckn))
        {
            alt = await saglayici.MukellefMiAsync(vknTckn!, kimlik);
        }

        EBelgeTipi tip = alt ? EBelgeTipi.EFatura : EBelgeTipi.EArsiv;
        // Only two pairings arise: EFatura with TemelFatura, or EArsiv with the EArsiv scenario.
        EBelgeSenaryo senaryo = tip == EBelgeTipi.EFatura ? EBelgeSenaryo.TemelFatura : EBelgeSenaryo.EArsiv;

        // The same ETTN goes into the XML model, the send request and the stored row, and later
        // status and cancel calls identify the document by it.
        var ettn = Guid.NewGuid();
        var model = UblModeliOlustur(belge, ayar, ettn, senaryo);
        var xml = Domain.EBelge.UblTrUreteci.Uret(model);

        var gonderim = await saglayici.GonderAsync(new EBelgeGonderimIstegi
        {
            Ettn = ettn,
            Tip = tip,
            Senaryo = senaryo,
            BelgeNo = belge.BelgeNo,
            UblXml = xml,
            AliciVknTckn = vknTckn,
            AliciEtiket = belge.Cari?.GibEtiketi,
            Kimlik = kimlik
        });

        // The row is written even when sending fails, with Durum set to Hata and the provider's
        // error kept, so a later GonderAsync for the same source returns Conflict. The signed XML
        // from the provider is stored when given, else the unsigned XML; the send time is local
        // time with Unspecified kind.
        var eBelge = new EBelge
        {
            TicariBelgeId = belge.Id,
            Ettn = ettn,
            Tip = tip,
            Senaryo = senaryo,
            Durum = gonderim.Basarili ? gonderim.Durum : EBelgeDurumu.Hata,
            BelgeNo = belge.BelgeNo,
            GondericiEtiket = ayar.GondericiEtiket,
            AliciEtiket = belge.Cari?.GibEtiketi,
            ZarfId = gonderim.ZarfId,
            GibYaniti = gonderim.GibYaniti,
            HataMesaji = gonderim.Hata,
            ImzaliXml = gonderim.ImzaliXml ?? xml,
            GonderimTarihi = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified)
        };

        await _context.EBelgeler.AddAsync(eBelge);
        await _context.SaveChangesAsync();

        // Kontör: gönderim başarılıysa şirket bakiyesinden düş
        if (ayar.Saglayici == EBelgeSaglayici.Mellanex && gonderim.Basarili)
        {
            // Credit is deducted only after the row is saved and only on success, with the new
            // row's Id passed as the reference.
            await _kontor.DusAsync(KontorMaliyeti, eBelge.Id, "E-belge " + belge.BelgeNo);
        }

        return await GetirAsync(eBelge.Id);
    }

    #endregion

    #region Durum / İptal / Gelen

    /// <summary>
    /// The stored status and reply are overwritten with the provider's answer, and YanitTarihi is
    /// set to local time with Unspecified kind.
    /// </summary>
    public async Task<MellanexResultDto<EBelgeRes>> DurumSorgulaAsync(Guid id)
    {
        MellanexResultDto<EBelgeRes> sonuc = new();

        var eBelge = await _context.EBelgeler.FirstOrDefaultAsync(e => e.Id == id && !e.RowIsDeleted);
        if (eBelge == null)
        {
            return sonuc.Set(HttpStatusCode.NotFound, "E-belge bulunamadı.");
        }

        var ayar = await _context.EBelgeAyarlari.FirstOrDefaultAsync(a => a.RowIsActive && !a.RowIsDeleted);
        if (ayar == null)
        {
            return sonuc.Set(HttpStatusCode.BadRequest, "E-dönüşüm ayarı tanımlı değil.");
        }

        var saglayici = _secici.Sec(ayar.Saglayici);
        var sonucDurum = await saglayici.DurumSorgulaAsync(eBelge.Ettn, KimlikOlustur(ayar));

        eBelge.Durum = sonucDurum.Durum;
        eBelge.GibYaniti = sonucDurum.GibYaniti;
        eBelge.YanitTarihi = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);

        await _context.SaveChangesAsync();
        return await GetirAsync(eBelge.Id);
    }

    public async Task<MellanexResultDto<EBelgeRes>> IptalEtAsync(Guid id, string neden)
    {
        MellanexResultDto<EBelgeRes> sonuc = new();

        var eBelge = await _context.EBelgeler.FirstOrDefaultAsync(e => e.Id == id && !e.RowIsDeleted);
        if (eBelge == null)
        {
            return sonuc.Set(HttpStatusCode.NotFound, "E-belge bulunamadı.");
        }

        // Documents already cancelled or accepted are refused before the provider is contacted.
        if (eBelge.Durum == EBelgeDurumu.Iptal || eBelge.Durum == EBelgeDurumu.KabulEdildi)
        {
            return sonuc.Set(HttpStatusCode.Conflict, "Bu durumdaki e-belge iptal edilemez.");
        }

        var ayar = await _context.EBelgeAyarlari.FirstOrDefaultAsync(a => a.RowIsActive && !a.RowIsDeleted);
        if (ayar == null)
        {
            return sonuc.Set(HttpStatusCode.BadRequest, "E-dönüşüm ayarı tanımlı değil.");
        }

        var saglayici = _secici.Sec(ayar.Saglayici);
        var sonucGonderim = await saglayici.IptalEtAsync(eBelge.Ettn, neden, KimlikOlustur(ayar));

        // The status becomes Iptal only on success, but the reason and the provider's reply are
        // saved either way, so a failed attempt still leaves its reason on the record.
        eBelge.Durum = sonucGonderim.Basarili ? EBelgeDurumu.Iptal : eBelge.Durum;
        eBelge.IptalNedeni = neden;
        eBelge.GibYaniti = sonucGonderim.GibYaniti;

        await _context.SaveChangesAsync();
        return await GetirAsync(eBelge.Id);
    }

    /// <summary>
    /// Reads the provider's inbox for the given range and maps each entry to a response; nothing is
    /// stored, and an empty list keeps the default status, unlike ListeleAsync.
    /// </summary>
    public async Task<MellanexResultDto<IEnumerable<GelenEBelgeRes>>> GelenKutusuAsync(DateTime baslangic, DateTime bitis)
    {
        MellanexResultDto<IEnumerable<GelenEBelgeRes>> sonuc = new();

        var ayar = await _context.EBelgeAyarlari.FirstOrDefaultAsync(a => a.RowIsActive && !a.RowIsDeleted);
        if (ayar == null)
        {
            return sonuc.Set(HttpStatusCode.BadRequest, "E-dönüşüm ayarı tanımlı değil.");
        }

        var saglayici = _secici.Sec(ayar.Saglayici);
        var kayitlar = await saglayici.GelenKutusuAsync(baslangic, bitis, KimlikOlustur(ayar));

        sonuc.Result = kayitlar.Select(g => new GelenEBelgeRes
        {
            Ettn = g.Ettn,
            GondericiVkn = g.GondericiVkn,
            GondericiUnvan = g.GondericiUnvan,
            BelgeNo = g.BelgeNo,
            Tarih = g.Tarih,
            Tutar = g.Tutar
        }).ToList();

        return sonuc;
    }

    #endregion

    #region Ayarlar

    /// <summary>
    /// With no active settings row the Result stays null and the status is NoContent.
    /// </summary>
    public async Task<MellanexResultDto<EBelgeAyarRes>> AyarGetirAsync()
    {
        MellanexResultDto<EBelgeAyarRes> sonuc = new();

        var ayar = await _context.EBelgeAyarlari.FirstOrDefaultAsync(a => a.RowIsActive && !a.RowIsDeleted);
        if (ayar == null)
        {
            sonuc.Set(HttpStatusCode.NoContent);
            return sonuc;
        }

        sonuc.Result = AyarDtosu(ayar);
        return sonuc;
    }

    /// <summary>
    /// Updates the active settings row, or creates one when none exists; every plain field is
    /// overwritten from the request.
    /// </summary>
    public async Task<MellanexResultDto<EBelgeAyarRes>> AyarKaydetAsync(EBelgeAyarReq req)
    {
        MellanexResultDto<EBelgeAyarRes> sonuc = new();

        var ayar = await _context.EBelgeAyarlari.FirstOrDefaultAsync(a => a.RowIsActive && !a.RowIsDeleted);
        bool yeni = ayar == null;
        ayar ??= new EBelgeAyar();

        ayar.Saglayici = req.Saglayici;
        ayar.SandboxMi = req.SandboxMi;
        ayar.GondericiVkn = req.GondericiVkn;
        ayar.GondericiUnvan = req.GondericiUnvan;
        ayar.GondericiEtiket = req.GondericiEtiket;
        ayar.EFaturaAktif = req.EFaturaAktif;
        ayar.EArsivAktif = req.EArsivAktif;
        ayar.EIrsaliyeAktif = req.EIrsaliyeAktif;

        // A blank key or password leaves the stored value and its masked copy unchanged, so a form
        // resubmitted with these fields empty does not wipe the credentials.
        if (!string.IsNullOrWhiteSpace(req.ApiAnahtari))
        {
            ayar.ApiAnahtari = req.ApiAnahtari;
            ayar.ApiAnahtariMaskeli = Maskele(req.ApiAnahtari);
        }
        if (!string.IsNullOrWhiteSpace(req.ApiSifresi))
        {
            ayar.ApiSifresi = req.ApiSifresi;
            ayar.ApiSifresiMaskeli = Maskele(req.ApiSifresi);
        }

        // An existing row is already tracked by the query above, so only a new one needs adding
        // before SaveChangesAsync.
        if (yeni)
        {
            await _context.EBelgeAyarlari.AddAsync(ayar);
        }

        await _context.SaveChangesAsync();

        sonuc.Result = AyarDtosu(ayar);
        return sonuc;
    }

    #endregion

    #region Yardımcılar

    /// <summary>
    /// Carries the raw, unmasked key and password, so it is built only for provider calls and never
    /// returned to callers.
    /// </summary>
    private static EBelgeSaglayiciKimlik KimlikOlustur(EBelgeAyar ayar)
    {
        return new EBelgeSaglayiciKimlik
        {
            Saglayici = ayar.Saglayici,
            ApiAnahtari = ayar.ApiAnahtari,
            ApiSifresi = ayar.ApiSifresi,
            SandboxMi = ayar.SandboxMi,
            GondericiVkn = ayar.GondericiVkn,
            GondericiEtiket = ayar.GondericiEtiket
        };
    }

    /// <summary>
    /// Header totals are copied from the source document as stored, and the currency is always TRY;
    /// only the line amounts are computed here.
    /// </summary>
    private static Domain.EBelge.UblFaturaModeli UblModeliOlustur(
        TicariBelge belge, EBelgeAyar ayar, Guid ettn, EBelgeSenaryo senaryo)
    {
        var model = new Domain.EBelge.UblFaturaModeli
        {
            Ettn = ettn,
            BelgeNo = belge.BelgeNo,
            Tarih = belge.Tarih,
            Senaryo = senaryo,
            ParaBirimi = "TRY",
            Gonderici = new Domain.EBelge.UblTaraf
            {
                Vkn = ayar.GondericiVkn,
                Unvan = ayar.GondericiUnvan ?? string.Empty,
                Etiket = ayar.GondericiEtiket
            },
            Alici = new Domain.EBelge.UblTaraf
            {
                Vkn = belge.Cari?.VergiNo,
                Tckn = belge.Cari?.Tckn,
                Unvan = belge.Cari?.Ad ?? string.Empty,
                VergiDairesi = belge.Cari?.VergiDairesi,
                Adres = belge.Cari?.Adres,
                Etiket = belge.Cari?.GibEtiketi
            },
            Matrah = belge.AraToplam,
            KdvToplam = belge.KdvToplam,
            GenelToplam = belge.GenelToplam
        };

        // Deleted lines are skipped and the rest kept in Sira order; a line's name falls back from
        // the product name to HizmetAdi to an empty string.
        foreach (var kalem in belge.Kalemler.Where(x => !x.RowIsDeleted).OrderBy(x => x.Sira))
        {
            // Example: Miktar 2, BirimFiyat 50, IskontoYuzde 10 gives 2 × 50 × 0.9 = 90, and
            // KdvOrani 20 gives 18. Both are rounded to two places with Math.Round's default
            // midpoint-to-even rule, while SatirToplam is copied from the stored line and not
            // recomputed.
            var brut = kalem.Miktar * kalem.BirimFiyat * (1 - kalem.IskontoYuzde / 100);
            var kdv = brut * kalem.KdvOrani / 100;

            model.Kalemler.Add(new Domain.EBelge.UblKalem
            {
                Sira = kalem.Sira,
                Ad = kalem.Urun?.Ad ?? kalem.HizmetAdi ?? string.Empty,
                Miktar = kalem.Miktar,
                BirimFiyat = kalem.BirimFiyat,
                KdvOrani = kalem.KdvOrani,
                Matrah = Math.Round(brut, 2),
                KdvTutari = Math.Round(kdv, 2),
                SatirToplam = kalem.SatirToplam
            });
        }

        return model;
    }

    /// <summary>
    /// Keeps the first two and last two characters of the trimmed value around the mask, so
    /// "abcdef12" becomes "ab••••12".
    /// </summary>
    private static string Maskele(string deger)
    {
        var temiz = deger.Trim();
        // Values of four characters or fewer after trimming yield only the mask, so none of their
        // characters are shown.
        if (temiz.Length <= 4)
        {
            return MaskeKarakteri;
        }
        return temiz[..2] + MaskeKarakteri + temiz[^2..];
    }

    /// <summary>
    /// Exposes only the masked credential copies; the raw key and password never leave this service
    /// through this DTO.
    /// </summary>
    private static EBelgeAyarRes AyarDtosu(EBelgeAyar ayar)
    {
        return new EBelgeAyarRes
        {
            Id = ayar.Id,
            Saglayici = ayar.Saglayici,
            ApiAnahtariMaskeli = ayar.ApiAnahtariMaskeli,
            ApiSifresiMaskeli = ayar.ApiSifresiMaskeli,
            SandboxMi = ayar.SandboxMi,
            GondericiVkn = ayar.GondericiVkn,
            GondericiUnvan = ayar.GondericiUnvan,
            GondericiEtiket = ayar.GondericiEtiket,
            EFaturaAktif = ayar.EFaturaAktif,
            EArsivAktif = ayar.EArsivAktif,
            EIrsaliyeAktif = ayar.EIrsaliyeAktif
        };
    }

    /// <summary>
    /// Returned as an expression tree, so Entity Framework turns it into the SQL select; the XML
    /// and label columns are not read.
    /// </summary>
    private static System.Linq.Expressions.Expression<Func<EBelge, EBelgeRes>> DtoSecimi()
    {
        return e => new EBelgeRes
        {
            Id = e.Id,
            TicariBelgeId = e.TicariBelgeId,
            Ettn = e.Ettn,
            Tip = e.Tip,
            Senaryo = e.Senaryo,
            Durum = e.Durum,
            BelgeNo = e.BelgeNo,
            ZarfId = e.ZarfId,
            GibYaniti = e.GibYaniti,
            HataMesaji = e.HataMesaji,
            GonderimTarihi = e.GonderimTarihi,
            YanitTarihi = e.YanitTarihi,
            IptalNedeni = e.IptalNedeni
        };
    }

    #endregion

    #endregion
}
