/*
 * Stores marketplace API settings, one row per platform, with the secrets kept write-only.
 * Requests may set the API key, password and webhook secret, but responses carry only the masked
 * key. On add, validation requires both key and password and rejects a second row for the same
 * platform. A soft-deleted row for a platform can be looked up past the query filters. When the
 * entity is filled, blank secret fields leave the stored values untouched, so an update can omit
 * them.
 */
using System.Linq.Expressions;
using System.Net;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Guvenlik;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Pazaryeri API ayarı servisi. <b>Ham API şifresi asla DTO'ya yansıtılmaz</b>;
/// API anahtarının yalnızca maskeli hâli döner. Kayıt/güncellemede opsiyonel "yeni şifre" alanı
/// dolu gelirse kaydedilir (boş/null ise mevcut şifre korunur).
/// Tek kayıt politikası: aynı platform için yalnızca bir ayar satırı.
/// </summary>
public class PazarYeriAyarService : RestoranCrudServisi<PazarYeriAyar, PazarYeriAyarReq, PazarYeriAyarRes>, IPazarYeriAyarService
{
    public PazarYeriAyarService(RestoranDbContext context,
        IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi)
        : base(context, localizer, olayYayinServisi)
    {
    }

    protected override DbSet<PazarYeriAyar> Table => _context.PazarYeriAyarlari;

    protected override async Task AddValidAsync(MellanexResultDto<PazarYeriAyarRes> status, PazarYeriAyarReq dto)
    {
        // Both the password and the key must be non-blank; if either is missing, the status is set
        // to BadRequest, but execution continues so the uniqueness check below still runs.
        if (string.IsNullOrWhiteSpace(dto.ApiSifresi) || string.IsNullOrWhiteSpace(dto.ApiAnahtari))
        {
            status.Set(HttpStatusCode.BadRequest, "API şifresi zorunludur.");
        }

        // Platform is the uniqueness key, matching the one-row-per-platform rule; the deleted-row
        // lookup below matches on the same field.
        await BenzersizDegilseHataVerAsync(status, w => w.Platform == dto.Platform, "Bu platform için ayar zaten tanımlı.");
    }

    protected override Task<PazarYeriAyar?> SilinmisKaydiBulAsync(PazarYeriAyarReq dto)
    {
        // IgnoreQueryFilters lifts the global filters so rows flagged RowIsDeleted become visible;
        // the first such row with the same Platform is returned, or null if there is none.
        return Table.IgnoreQueryFilters()
            .FirstOrDefaultAsync(w => w.Platform == dto.Platform && w.RowIsDeleted);
    }

    protected override Expression<Func<PazarYeriAyar, PazarYeriAyarRes>> ToDto()
    {
        // ApiAnahtari, ApiSifresi and WebhookGizliAnahtari are not projected; only the stored
        // ApiAnahtariMaskeli leaves the service.
        return entity => new PazarYeriAyarRes
        {
            Id = entity.Id,
            Platform = entity.Platform,
            SaticiId = entity.SaticiId,
            ApiAnahtariMaskeli = entity.ApiAnahtariMaskeli,
            MagazaId = entity.MagazaId,
            YetkiliEposta = entity.YetkiliEposta,
            SonSenkronTarihi = entity.SonSenkronTarihi,
            SandboxMi = entity.SandboxMi,
            OtomatikKabulEtsinMi = entity.OtomatikKabulEtsinMi,
            OtomatikHazirlikSuresiDk = entity.OtomatikHazirlikSuresiDk,
            OtomatikHazirYapsinMi = entity.OtomatikHazirYapsinMi,
            OtomatikHazirDakika = entity.OtomatikHazirDakika,
            Aktif = entity.RowIsActive
        };
    }

    protected override Task ToEntityAsync(ref PazarYeriAyar entity, PazarYeriAyarReq dto)
    {
        // Non-secret fields are overwritten unconditionally, even when the request holds null or
        // empty values.
        entity.Platform = dto.Platform;
        entity.SaticiId = dto.SaticiId;
        entity.MagazaId = dto.MagazaId;

        // A blank key keeps the stored key; a new key is trimmed first, and the masked copy is
        // recomputed from the trimmed value, so the two columns stay in step.
        if (!string.IsNullOrWhiteSpace(dto.ApiAnahtari))
        {
            entity.ApiAnahtari = dto.ApiAnahtari.Trim();
            entity.ApiAnahtariMaskeli = HassasVeriMaskeleyici.Maskele(entity.ApiAnahtari);
        }

        entity.YetkiliEposta = dto.YetkiliEposta;

        // Follows the same keep-unless-given rule as the key; the webhook secret has no masked
        // copy and is not projected by ToDto.
        if (!string.IsNullOrWhiteSpace(dto.WebhookGizliAnahtari))
        {
            entity.WebhookGizliAnahtari = dto.WebhookGizliAnahtari.Trim();
        }

        entity.SandboxMi = dto.SandboxMi;
        entity.OtomatikKabulEtsinMi = dto.OtomatikKabulEtsinMi;
        entity.OtomatikHazirlikSuresiDk = dto.OtomatikHazirlikSuresiDk;
        entity.OtomatikHazirYapsinMi = dto.OtomatikHazirYapsinMi;
        entity.OtomatikHazirDakika = dto.OtomatikHazirDakika;
        entity.RowIsActive = dto.Aktif;

        // Opsiyonel şifre güncellemesi: dolu gelirse kaydet; boşsa mevcut korunur.
        if (!string.IsNullOrWhiteSpace(dto.ApiSifresi))
        {
            entity.ApiSifresi = dto.ApiSifresi.Trim();
        }

        return Task.CompletedTask;
    }
}
