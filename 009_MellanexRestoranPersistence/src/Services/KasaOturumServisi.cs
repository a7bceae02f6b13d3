/*
 * Manages cash-register sessions (KasaOturum) for a restaurant: listing and reading them, checking
 * whether one may close, and closing it. Every read goes through Table and the ToDto projection,
 * so the results carry branch, device and staff names. Closing runs its checks in a fixed order:
 * the session must exist, it must still be open, there must be an active staff member, and it must
 * have no open bills. It then clears the active KDS records, records who closed it and the counted
 * amount, commits, publishes a close event and re-reads the session. Deletion is soft, so every
 * query filters out rows with RowIsDeleted set.
 */
using System.Net;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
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

    /// <summary>
    /// Injected collaborators. KapatAsync uses the active-staff service to get the closing staff id
    /// and the event service to announce the close.
    /// </summary>
    private readonly IAktifPersonelServisi _aktifPersonelServisi;
    private readonly IAktifCihazServisi _aktifCihazServisi;
    private readonly IKdsServisi _kdsServisi;
    private readonly IOlayYayinServisi _olayYayinServisi;

    /// <summary>
    /// Device applications allowed to open a register. CihazKasaAcabilirMiAsync checks a device's
    /// application against this list.
    /// </summary>
    private static readonly CihazUygulamasi[] KasaAcabilenUygulamalar = [CihazUygulamasi.Pos, CihazUygulamasi.Yonetim];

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

    /// <summary>
    /// Points the base class's generic queries and commits at the KasaOturumlari set.
    /// </summary>
    protected override DbSet<KasaOturum> Table => _context.KasaOturumlari;

    /// <summary>
    /// EF translates this projection to SQL. SubeAdi is a correlated subquery that yields null when
    /// no branch matches. The closing staff and device names become null when those references are
    /// absent.
    /// </summary>
    protected override System.Linq.Expressions.Expression<Func<KasaOturum, KasaOturumRes>> ToDto() => e => new KasaOturumRes
    {
        Id = e.Id, SubeId = e.SubeId, SubeAdi = _context.Subeler.Where(s => s.Id == e.SubeId).Select(s => s.Ad).FirstOrDefault(),
        CihazId = e.CihazId, CihazAdi = e.Cihaz != null ? e.Cihaz.Ad : null, Modul = e.Modul, Ad = e.Ad, Bolge = e.Bolge, BolgeSalonId = e.BolgeSalonId,
        AcanPersonelId = e.AcanPersonelId, AcanPersonelAdi = e.AcanPersonel.Ad + " " + e.AcanPersonel.Soyad,
        KapatanPersonelId = e.KapatanPersonelId, KapatanPersonelAdi = e.KapatanPersonel != null ? e.KapatanPersonel.Ad + " " + e.KapatanPersonel.Soyad : null,
        Durum = e.Durum, AcilisTutari = e.AcilisTutari, SayilanKapanisTutari = e.SayilanKapanisTutari, AcilisTarihi = e.AcilisTarihi, KapanisTarihi = e.KapanisTarihi
    };

    /// <summary>
    /// The base helper applies the OData query options on top of the ToDto projection.
    /// </summary>
    public Task<MellanexResultDto<IEnumerable<KasaOturumRes>>> GetAllAsync(ODataQueryOptions<KasaOturumRes> queryOptions)
        => GetODataResultAsync(queryOptions);

    /// <summary>
    /// A soft-deleted session is treated the same as a missing one.
    /// </summary>
    public Task<MellanexResultDto<KasaOturumRes>> GetByIdAsync(Guid id)
        => GetFirstAsync(w => w.Id == id && !w.RowIsDeleted);

    public async Task<MellanexResultDto<IEnumerable<KasaOturumRes>>> AcikOturumlariGetirAsync()
    {
        MellanexResultDto<IEnumerable<KasaOturumRes>> status = new();
        // Returns open, non-deleted, device-bound sessions, oldest first. Sessions with a null
        // CihazId are left out.
        status.Result = await Table.Where(w => w.Durum == KasaOturumDurum.Acik && !w.RowIsDeleted && w.CihazId != null)
            .OrderBy(o => o.AcilisTarihi).Select(ToDto()).ToListAsync();
        return status;
    }

    public async Task<MellanexResultDto<IEnumerable<KasaOturumRes>>> OdemeKasalariGetirAsync()
    {
        MellanexResultDto<IEnumerable<KasaOturumRes>> status = new();
        // Same as AcikOturumlariGetirAsync, but limited to the Restoran module.
        status.Result = await Table.Where(w => w.Durum == KasaOturumDurum.Acik && !w.RowIsDeleted && w.Modul == RaporModulu.Restoran && w.CihazId != null)
            .OrderBy(o => o.AcilisTarihi).Select(ToDto()).ToListAsync();
        return status;
    }

    /// <summary>Modülü yeni oturumla aynı olan, CihazId = null'lu (cihazsız) açık oturumların adisyonlarını yeni oturuma aktarır
    /// ve bu oturumları personel adına kapatır (SayilanKapanisTutari=0, KapanisTarihi=now, KapatanPersonel=caller).</summary>
    private async Task CihazsizKasayiDevralAsync(KasaOturum yeni, Guid personelId)
    {
        // Collects open, non-deleted sessions of the new session's module that have no device.
        var cihazsizlar = await Table.Where(w => w.Durum == KasaOturumDurum.Acik && !w.RowIsDeleted
            && w.Modul == yeni.Modul && w.CihazId == null).ToListAsync();
        // With none found, nothing is tracked or changed.
        if (cihazsizlar.Count == 0)
            return;

        var kimlikler = cihazsizlar.Select(s => s.Id).ToList();
        // Moves the non-deleted bills of those sessions to the new session. These changes are only
        // tracked here, so they persist when the caller commits.
        foreach (var adisyon in await _context.Adisyonlar.Where(w => kimlikler.Contains(w.KasaOturumId) && !w.RowIsDeleted).ToListAsync())
            adisyon.KasaOturumId = yeni.Id;

        foreach (var cihazsiz in cihazsizlar)
        {
            // Each deviceless session closes with a counted amount of zero under the caller's
            // staff id.
            cihazsiz.Durum = KasaOturumDurum.Kapali;
            cihazsiz.KapanisTarihi = DateTime.UtcNow;
            cihazsiz.KapatanPersonelId = personelId;
            cihazsiz.SayilanKapanisTutari = 0;
        }
    }

    private async Task<bool> CihazKasaAcabilirMiAsync(Guid cihazId)
    {
        // IgnoreQueryFilters keeps global filters from hiding the device. The nullable cast makes
        // a missing device come back as null instead of the enum's default value.
        var uygulama = await _context.Cihazlar.IgnoreQueryFilters().Where(w => w.Id == cihazId).Select(s => (CihazUygulamasi?)s.Uygulama).FirstOrDefaultAsync();
        // An unknown device is allowed. A device whose Uygulama is Pos or Yonetim passes, and any
        // other application fails.
        return uygulama == null || KasaAcabilenUygulamalar.Contains(uygulama.Value);
    }

    public async Task<MellanexResultDto<KasaKapanisOnKontrolRes>> KapanisOnKontrolAsync(Guid id)
    {
        MellanexResultDto<KasaKapanisOnKontrolRes> status = new();
        var oturum = await Table.FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);
        if (oturum is null)
            return status.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");

        // Fetched once and reused for both the count and the detail list.
        var acikAdisyonlar = await AcikAdisyonOzetleriGetirAsync(id);
        var oturumKapali = oturum.Durum != KasaOturumDurum.Acik;

        // KapatilabilirMi is true only for an open session with zero open bills. A closed
        // session's reason takes precedence: a closed session with 2 open bills reports "Kasa
        // oturumu kapalı.".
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

    /// <summary>
    /// Open, non-deleted bills ordered by AdisyonNo. MasaAdi is null when a bill has no table.
    /// </summary>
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

    /// <summary>
    /// The guards return 404 when the session is not found, 409 when it is already closed, 403 when
    /// there is no active staff member, and 409 when open bills remain.
    /// </summary>
    public async Task<MellanexResultDto<KasaOturumRes>> KapatAsync(Guid id, KasaOturumKapatReq req)
    {
        MellanexResultDto<KasaOturumRes> status = new();
        var oturum = await Table.FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);
        if (oturum is null)
            return status.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");

        if (oturum.Durum != KasaOturumDurum.Acik)
            return status.Set(HttpStatusCode.Conflict, "Kasa oturumu kapalı.");

        Guid? personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (personelId is null)
            return status.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");

        // The open-bill check runs again here rather than relying on an earlier
        // KapanisOnKontrolAsync call, since bills may be opened in between.
        if (await _context.Adisyonlar.AnyAsync(w => w.KasaOturumId == id && w.Durum == AdisyonDurum.Acik && !w.RowIsDeleted))
            return status.Set(HttpStatusCode.Conflict, "Kasa kapatılamaz, açık adisyonlar var.");

        // KDS cleanup runs before the session fields change and before the commit.
        await AktifKdsKayitlariniTemizleAsync(id);

        oturum.Durum = KasaOturumDurum.Kapali;
        oturum.KapatanPersonelId = personelId.Value;
        oturum.SayilanKapanisTutari = req.SayilanKapanisTutari;
        oturum.KapanisTarihi = DateTime.UtcNow;

        // The commit comes before publishing, so the event carries saved values.
        await CommitAsync();
        await _olayYayinServisi.YayinlaAsync(OlayKanal.Kasa, nameof(KasaOturum), oturum.Id, "KasaOturumuKapandi",
            new { KasaOturumId = oturum.Id, oturum.SayilanKapanisTutari, oturum.KapanisTarihi });
        // Re-reads through the projection so the response includes the resolved names.
        return await GetByIdAsync(oturum.Id);
    }

    /// <summary>
    /// No extra validation runs when a session is added.
    /// </summary>
    protected override Task AddValidAsync(MellanexResultDto<KasaOturumRes> status, KasaOturumAcReq dto) => Task.CompletedTask;

    /// <summary>
    /// Soft delete: the row stays but is marked deleted and inactive, and the queries above filter
    /// it out through RowIsDeleted.
    /// </summary>
    protected override void Delete(ref KasaOturum entity)
    {
        entity.RowIsDeleted = true;
        entity.RowIsActive = false;
    }
}
