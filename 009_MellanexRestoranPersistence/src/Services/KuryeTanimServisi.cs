/*
 * Manages courier records tied to staff members by supplying courier-specific rules to a shared
 * CRUD base service. Before an add, it checks that the referenced staff member exists, is not
 * deleted, has the courier role and has no live courier record. It stops at the first failure and
 * sets a status code for it. It also finds a soft-deleted courier for the same staff member, maps
 * requests onto entities, and projects entities into responses that include a count of open
 * deliveries.
 */
using System.Linq.Expressions;
using Mellanex.Library.CRUD.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Kurye tablosu üzerinde DB işlemlerini yöneten servistir.
/// </summary>
public class KuryeTanimServisi(
    RestoranDbContext context,
    IStringLocalizer<MellanexResource> localizer,
    IOlayYayinServisi olayYayinServisi)
    : RestoranCrudServisi<Kurye, KuryeReq, KuryeRes>(context, localizer, olayYayinServisi), IKuryeTanimServisi
{
    /// <summary>
    /// Delivery statuses that count as still open when AcikTeslimatSayisi is computed.
    /// </summary>
    private static readonly TeslimatDurumu[] AcikDurumlar =
    [
        TeslimatDurumu.Bekliyor,
        TeslimatDurumu.Bekliyor,
        TeslimatDurumu.Atandi,
        TeslimatDurumu.YolaCikti,
    ];

    protected override DbSet<Kurye> Table => _context.Kuryeler;

    protected override async Task AddValidAsync(MellanexResultDto<KuryeRes> status, KuryeReq dto)
    {
        // Soft-deleted staff are filtered out explicitly, so a deleted staff member produces
        // NotFound.
        var personel = await _context.Personeller.FirstOrDefaultAsync(w => w.Id == dto.PersonelId && !w.RowIsDeleted);
        if (personel is null)
        {
            status.Set(System.Net.HttpStatusCode.NotFound, "Personel bulunamadı.");
            return;
        }

        // Each check returns on failure, so only the first failing rule sets the status.
        if (personel.Rol != PersonelRol.Kurye)
        {
            status.Set(System.Net.HttpStatusCode.BadRequest, "Personelin rolü kurye değil.");
            return;
        }

        // Only live courier rows count here, so a soft-deleted courier for this staff member does
        // not cause a conflict; SilinmisKaydiBulAsync finds that row instead.
        var mevcut = await Table.AnyAsync(w => w.PersonelId == dto.PersonelId && !w.RowIsDeleted);
        if (mevcut)
        {
            status.Set(System.Net.HttpStatusCode.Conflict, "Bu personel için kurye kaydı zaten var.");
        }
    }

    protected override Task<Kurye?> SilinmisKaydiBulAsync(KuryeReq dto)
    {
        // IgnoreQueryFilters makes rows hidden by global filters visible, and the predicate then
        // keeps only deleted ones.
        return Table.IgnoreQueryFilters()
            .FirstOrDefaultAsync(w => w.PersonelId == dto.PersonelId && w.RowIsDeleted);
    }

    protected override Expression<Func<Kurye, KuryeRes>> ToDto()
    {
        return entity => new KuryeRes
        {
            Id = entity.Id,
            PersonelId = entity.PersonelId,
            Ad = entity.Personel == null ? null : entity.Personel.Ad + " " + entity.Personel.Soyad,
            AracTipi = entity.AracTipi,
            PlakaNo = entity.PlakaNo,
            Durum = entity.Durum,
            EnCokEszamanliPaket = entity.EnCokEszamanliPaket,
            // Teslimatlar.Kurye nav navigasyonu yok; FK üzerinden ayrı sorgular.
            AcikTeslimatSayisi = _context.Teslimatlar.Count(w =>
                w.KuryeId == entity.Id
                && !w.RowIsDeleted
                && AcikDurumlar.Contains(w.Durum)),
            SonEnlem = entity.SonEnlem,
            SonBoylam = entity.SonBoylam,
            SonKonumTarihi = entity.SonKonumTarihi,
            TahminiDonusTarihi = entity.TahminiDonusTarihi,
            ToplamTeslimatSayisi = entity.ToplamTeslimatSayisi,
            Aktif = entity.RowIsActive,
        };
    }

    /// <summary>
    /// Only request-editable fields are copied; Id, last location and delivery counters on the
    /// entity stay as they were.
    /// </summary>
    protected override Task ToEntityAsync(ref Kurye entity, KuryeReq dto)
    {
        entity.PersonelId = dto.PersonelId;
        entity.AracTipi = dto.AracTipi;
        entity.PlakaNo = dto.PlakaNo;
        entity.EnCokEszamanliPaket = dto.EnCokEszamanliPaket;
        entity.RowIsActive = dto.Aktif;

        return Task.CompletedTask;
    }
}
