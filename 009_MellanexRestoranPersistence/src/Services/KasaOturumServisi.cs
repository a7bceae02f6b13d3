using System.Net;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.CRUD.Services.Abstractions.Common;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public partial class KasaOturumServisi : MellanexService<RestoranDbContext, KasaOturum, KasaOturumAcReq, KasaOturumRes>, IKasaOturumServisi
{
    private static readonly KdsDurum[] AktifKdsDurumlari = [KdsDurum.Bekliyor, KdsDurum.Hazirlaniyor];

    private readonly IAktifPersonelServisi _aktifPersonelServisi;
    private readonly IAktifCihazServisi _aktifCihazServisi;
    private readonly IKdsServisi _kdsServisi;
    private readonly IOlayYayinServisi _olayYayinServisi;

    private static readonly CihazUygulamasi[] KasaAcabilenUygulamalar = [CihazUygulamasi.Kasa, CihazUygulamasi.Yonetim];

    public KasaOturumServisi(
        RestoranDbContext context, IStringLocalizer<MellanexResource> localizer,
        IAktifPersonelServisi aktifPersonelServisi, IAktifCihazServisi aktifCihazServisi, IKdsServisi kdsServisi,
        IOlayYayinServisi olayYayinServisi) : base(context, localizer)
    {
        _aktifPersonelServisi = aktifPersonelServisi;
        _aktifCihazServisi = aktifCihazServisi;
        _kdsServisi = kdsServisi;
        _olayYayinServisi = olayYayinServisi;
    }

    protected override DbSet<KasaOturum> Table => _context.KasaOturumlari;

    public Task<MellanexResultDto<IEnumerable<KasaOturumRes>>> GetAllAsync(ODataQueryOptions<KasaOturumRes> queryOptions)
        => GetODataResultAsync(queryOptions);

    public Task<MellanexResultDto<KasaOturumRes>> GetByIdAsync(Guid id)
        => GetFirstAsync(w => w.Id == id && !w.RowIsDeleted);

    /// <summary>Modüle ait bir adet açık kasa oturumu getirir; yoksa status boş döner.</summary>
    public async Task<MellanexResultDto<KasaOturumRes>> AktifOturumGetirAsync(RaporModulu modul)
    {
        MellanexResultDto<KasaOturumRes> status = new();
        // If several sessions are open for one module, the most recently opened one is returned.
        var ort = await Table.Where(w => w.Durum == KasaOturumDurum.Acik && w.Modul == modul && !w.RowIsDeleted)
            .OrderByDescending(o => o.AcilisTarihi).Select(ToDto()).FirstOrDefaultAsync();
        // With no open session, the result carries no status code and no value.
        return ort is null ? status : status.Set(HttpStatusCode.OK, ort);
    }

    public async Task<MellanexResultDto<IEnumerable<KasaOturumRes>>> AcikOturumlariGetirAsync()
    {
        MellanexResultDto<IEnumerable<KasaOturumRes>> status = new();
        // Open sessions without a device are left out of this list.
        var ort = await Table.Where(w => w.Durum == KasaOturumDurum.Acik && !w.RowIsDeleted && w.CihazId != null)
            .OrderBy(o => o.AcilisTarihi).Select(ToDto()).ToListAsync();
        status.Result = ort;
        return status;
    }

    public async Task<MellanexResultDto<IEnumerable<KasaOturumRes>>> OdemeKasalariGetirAsync()
    {
        MellanexResultDto<IEnumerable<KasaOturumRes>> status = new();
        // Lists only open payment-module sessions that are bound to a device, oldest first.
        var ort = await Table.Where(w => w.Durum == KasaOturumDurum.Acik && !w.RowIsDeleted && w.Modul == RaporModulu.Odeme && w.CihazId != null)
            .OrderBy(o => o.AcilisTarihi).Select(ToDto()).ToListAsync();
        status.Result = ort;
        return status;
    }

    public async Task<MellanexResultDto<KasaOturumRes>> AcAsync(KasaOturumAcReq req)
    {
        MellanexResultDto<KasaOturumRes> status = new();

        Guid? personelId = await _aktifPersonelServisi.IdGetirAsync();
        // Without a logged-in staff member, no session can be opened, because AcilisPersonelId
        // must be set.
        if (personelId is null)
            return status.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");

        // The current device id is taken from the active device service. Permission is then
        // checked against that device's application.
        Guid cihazId = await _aktifCihazServisi.EtGetirAsync();
        if (!await CihazKasaAcabilirMiAsync(cihazId))
            return status.Set(HttpStatusCode.Forbidden, "Bu cihaz kasa açamaz.");

        // Only an open session in the same module with no device blocks opening. Sessions on other
        // devices or in other modules do not. A missing Modul is matched as the enum's default
        // value, the same value the new session gets below.
        var cihazsizEngel = await Table.FirstOrDefaultAsync(w => w.Modul == req.Modul.GetValueOrDefault()
            && w.Durum == KasaOturumDurum.Acik && w.CihazId == null && !w.RowIsDeleted);
        if (cihazsizEngel is not null)
            return status.Set(HttpStatusCode.Conflict, "Kasa yayını devam ediyor. Cihaz bağlantısı kesilen kasalar 1 dakika içinde otomatik kapatılacak.");

        var yeni = new KasaOturum
        {
            AcilisKasaTutari = req.AcilisKasaTutari,
            Modul = req.Modul.GetValueOrDefault()
        };
        // Default() runs first, and the opener and device are assigned after it, so these two
        // values are the ones stored.
        yeni.Default();
        yeni.AcilisPersonelId = personelId.Value;
        yeni.CihazId = cihazId;

        // The opened event is published only after AddAsync, so it carries the saved Id and
        // AcilisTarihi.
        await AddAsync(yeni);
        await _olayYayinServisi.YayinlaAsync(OlayKanal.Kasa, nameof(KasaOturum), yeni.Id, "KasaOturumuAcildi",
            new { KasaOturumId = yeni.Id, yeni.Modul, yeni.AcilisKasaTutari, yeni.AcilisTarihi });
        return await GetByIdAsync(yeni.Id);
    }

    /// <summary>Modülü yeni oturumla aynı olan, CihazId = null'lu (cihazsız) açık oturumların adisyonlarını yeni oturuma aktarır
    /// ve bu oturumları personel adına kapatır (SayilanKapanisTutari=0, KapanisTarihi=now, KapatanPersonel=caller).</summary>
    private async Task CihazsizKasayiDevralAsync(KasaOturum yeni, Guid personelId)
    {
        // Moves every bill from the open device-less sessions of the same module onto the new
        // session. It then marks those sessions closed by the caller with a counted amount of 0.
        // Changes are only tracked here and are not committed.
        var cihazsizlar = await Table.Where(w => w.Durum == KasaOturumDurum.Acik && !w.RowIsDeleted
            && w.Modul == yeni.Modul && w.CihazId == null).ToListAsync();
        if (cihazsizlar.Count == 0)
            return;

        var kimlikler = cihazsizlar.Select(s => s.Id).ToList();
        foreach (var adisyon in await _context.Adisyonlar.Where(w => kimlikler.Contains(w.KasaOturumId) && !w.RowIsDeleted).ToListAsync())
            adisyon.KasaOturumId = yeni.Id;

        foreach (var cihazsiz in cihazsizlar)
        {
            cihazsiz.Durum = KasaOturumDurum.Kapali;
            cihazsiz.KapanisTarihi = DateTime.UtcNow;
            cihazsiz.KapatanPersonelId = personelId;
            cihazsiz.SayilanKapanisTutari = 0;
        }
    }

    private async Task<bool> CihazKasaAcabilirMiAsync(Guid cihazId)
    {
        // Query filters are bypassed so the device's application is still read when a global
        // filter would hide its row.
        var uygulama = await _context.Cihazlar.IgnoreQueryFilters().Where(w => w.Id == cihazId).Select(s => s.Uygulama).FirstOrDefaultAsync();
        // A device with no recorded application, or no row at all, is allowed to open a register.
        // Only a recorded application outside KasaAcabilenUygulamalar is refused.
        return uygulama == null || KasaAcabilenUygulamalar.Contains(uygulama.Value);
    }

    public async Task<MellanexResultDto<KasaKapanisOnKontrolRes>> KapanisOnKontrolAsync(Guid id)
    {
        MellanexResultDto<KasaKapanisOnKontrolRes> status = new();
        var oturum = await Table.FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);
        if (oturum is null)
            return status.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");

        var acikAdisyonlar = await AcikAdisyonOzetleriGetirAsync(id);
        // Any state other than Acik counts as closed for this check.
        var oturumKapali = oturum.Durum != KasaOturumDurum.Acik;

        // Closable only when the session is open and has zero open bills. A closed session reports
        // the closed reason first, even if open bills remain.
        status.Result = new KasaKapanisOnKontrolRes
        {
            KasaOturumId = id,
            AcikAdisyonSayisi = acikAdisyonlar.Count,
            AcikAdisyonlar = acikAdisyonlar,
            KapatilabilirMi = !oturumKapali && acikAdisyonlar.Count == 0,
            EngelNedeni = oturumKapali ? "Kasa oturumu kapalı."
                : acikAdisyonlar.Count > 0 ? "Kasa kapatılamaz, açık adisyonlar var." : null
        };
        return status;
    }

    private Task<List<AcikAdisyonOzetRes>> AcikAdisyonOzetleriGetirAsync(Guid kasaOturumId)
        => _context.Adisyonlar.Where(w => w.KasaOturumId == kasaOturumId && w.Durum == AdisyonDurum.Acik && !w.RowIsDeleted)
            .OrderBy(o => o.AdisyonNo)
            .Select(s => new AcikAdisyonOzetRes
            {
                Id = s.Id,
                AdisyonNo = s.AdisyonNo,
                SatisTipi = s.SatisTipi,
                MasaAdi = s.Masa != null ? s.Masa.MasaNo : null,
                GenelToplam = s.GenelToplam
            })
            .ToListAsync();

    public async Task<MellanexResultDto<KasaOturumRes>> KapatAsync(Guid id, KasaOturumKapatReq req)
    {
        MellanexResultDto<KasaOturumRes> status = new();
        var oturum = await Table.FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);
        if (oturum is null)
            return status.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");

        // Closing an already closed session returns Conflict. Its counted amount and closing time
        // are not overwritten.
        if (oturum.Durum != KasaOturumDurum.Acik)
            return status.Set(HttpStatusCode.Conflict, "Kasa oturumu kapalı.");

        Guid? personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (personelId is null)
            return status.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");

        // This repeats the pre-check from KapanisOnKontrolAsync at close time, because bills may
        // have been opened since that check ran.
        if (await _context.Adisyonlar.AnyAsync(w => w.KasaOturumId == id && w.Durum == AdisyonDurum.Acik && !w.RowIsDeleted))
            return status.Set(HttpStatusCode.Conflict, "Kasa kapatılamaz, açık adisyonlar var.");

        // Pending kitchen display records are cancelled before the session is marked closed. This
        // way no Bekliyor/Hazirlaniyor item stays linked to a closed register.
        await AktifKdsKayitlariniTemizleAsync(id);

        oturum.Durum = KasaOturumDurum.Kapali;
        oturum.KapatanPersonelId = personelId.Value;
        oturum.SayilanKapanisTutari = req.SayilanKapanisTutari;
        oturum.KapanisTarihi = DateTime.UtcNow;

        // The event is published only after the commit, so listeners never see a close that was
        // not saved. If publishing fails, the session stays closed.
        await CommitAsync();
        await _olayYayinServisi.YayinlaAsync(OlayKanal.KdsKasa, nameof(KasaOturum), oturum.Id, "KasaOturumuKapandi",
            new { KasaOturumId = oturum.Id, oturum.SayilanKapanisTutari, oturum.KapanisTarihi });
        return await GetByIdAsync(oturum.Id);
    }

    /// <summary>Kasa oturumuna bağlı adisyonların aktif (Bekliyor/Hazırlanıyor) KDS kayıtlarını toplu olarak Iptal'e çeker
    /// (KDS ekranında takılı kalmalarını önler).</summary>
    private async Task AktifKdsKayitlariniTemizleAsync(Guid kasaOturumId)
    {
        var adisyonIdleri = await _context.Adisyonlar.Where(w => w.KasaOturumId == kasaOturumId && !w.RowIsDeleted).Select(s => s.Id).ToListAsync();
        // With no bills, or no active records, nothing is sent to the kitchen service and no alert
        // is raised.
        if (adisyonIdleri.Count == 0)
            return;

        // Only records in AktifKdsDurumlari (Bekliyor, Hazirlaniyor) are cancelled. Finished or
        // already cancelled records keep their state.
        var kayitlar = await _context.AdisyonDetayKdsKayitlari.Where(w => adisyonIdleri.Contains(w.AdisyonDetay!.AdisyonId) && AktifKdsDurumlari.Contains(w.Durum) && !w.RowIsDeleted).ToListAsync();
        if (kayitlar.Count == 0)
            return;

        var kayitIdleri = kayitlar.Select(s => s.Id).ToList();
        // Maps each record id to its bill's KosemId and the GrupNo of its bill group. BekleyenGrup
        // is null when no group matches.
        var kosem = (from k in kayitlar
            join a in _context.Adisyonlar on k.AdisyonDetay!.AdisyonId equals a.Id
            select new { k.Id, a.KosemId, BekleyenGrup = (int?)a.AdisyonGruplari.FirstOrDefault(g => g.Id == k.AdisyonDetay!.AdisyonGrupId)!.GrupNo }).ToDictionary(d => d.Id);

        // All records are moved to Iptal in one call before the alerts are built from the same
        // in-memory list.
        await _kdsServisi.TopluDurumDegistirAsync(kayitIdleri, KdsDurum.Iptal);
        await _kdsServisi.ZilliUyariAsync(
            kayitlar.Select(k => new ZilliUyariTetikleme(kosem[k.Id].KosemId, k.AdisyonDetay!.AdisyonId, k.AdisyonDetay!.Id, kosem[k.Id].BekleyenGrup)).DistinctBy(d => d.BekleyenGrup));
    }

    /// <summary>
    /// No extra validation is applied on add. The rules for opening are enforced inside AcAsync.
    /// </summary>
    protected override Task AddValidAsync(MellanexResultDto<KasaOturumRes> status, KasaOturumAcReq dto) => Task.CompletedTask;

    /// <summary>
    /// Deleting is soft: the row stays, but it is flagged deleted and inactive. Every query in this
    /// class filters out RowIsDeleted rows.
    /// </summary>
    protected override void Delete(ref KasaOturum entity)
    {
        entity.RowIsDeleted = true;
        entity.RowIsActive = false;
    }
}
