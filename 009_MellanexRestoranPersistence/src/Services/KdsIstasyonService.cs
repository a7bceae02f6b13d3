/*
 * CRUD service for kitchen display stations scoped to the active branch: adding is refused when
 * the branch already has a station with that name, a soft-deleted namesake can be looked up, and
 * deletion is blocked while products reference the station.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

public class KdsIstasyonService :RestoranCrudServisi<KdsIstasyon, KdsIstasyonReq, KdsIstasyonRes>, IKdsIstasyonService
{
    public KdsIstasyonService(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi)
    {
    }

    protected override DbSet<KdsIstasyon> Table => _context.KdsIstasyonlari;
    /// <summary>
    /// IgnoreQueryFilters lets the lookup see rows that model-level query filters would hide; only
    /// deleted rows with the same name in the active branch match.
    /// </summary>
    protected override Task<KdsIstasyon?> SilinmisKaydiBulAsync(KdsIstasyonReq dto)
    {
        return Table.IgnoreQueryFilters()
            .FirstOrDefaultAsync(w => w.RowIsDeleted
                                   && w.SubeId == AktifSubeId
                                   && w.Ad == dto.Ad);
    }
    protected override async Task AddValidAsync(MellanexResultDto<KdsIstasyonRes> status, KdsIstasyonReq dto)
    {



        // Uniqueness is per branch, so the same station name may exist in different branches.
        await BenzersizDegilseHataVerAsync(
           status,
           w => w.Ad == dto.Ad
                && w.SubeId == AktifSubeId,
           "Bu istasyon adı zaten kullanılıyor.");
    }
   
    /// <summary>
    /// SubeAdi comes from a correlated subquery on Subeler and is null when no branch matches;
    /// YaziciAdi is null when no printer is linked.
    /// </summary>
    protected override Expression<Func<KdsIstasyon, KdsIstasyonRes>> ToDto() => entity => new KdsIstasyonRes
    {
        Id = entity.Id,
        SubeId = entity.SubeId,
        SubeAdi = _context.Subeler
            .Where(w => w.Id == entity.SubeId)
            .Select(s => s.Ad)
            .FirstOrDefault(),
        Ad = entity.Ad,
        Sira = entity.Sira,
        EkranVarMi = entity.EkranVarMi,
        YaziciId = entity.YaziciId,
        YaziciAdi = entity.Yazici == null ? null : entity.Yazici.Ad,
        Aktif = entity.RowIsActive
    };

    /// <summary>
    /// Returns a completed task instead of being async, since async methods cannot take ref
    /// parameters.
    /// </summary>
    protected override Task ToEntityAsync(ref KdsIstasyon entity, KdsIstasyonReq dto)
    {
        entity.Ad = dto.Ad;
        entity.Sira = dto.Sira;
        entity.EkranVarMi = dto.EkranVarMi;
        entity.YaziciId = dto.YaziciId;
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }

    protected override async Task<bool> DeleteValid(MellanexResultDto status, KdsIstasyon entity)
    {
        // The base rules run first; if they reject, the product check is skipped.
        if (!await base.DeleteValid(status, entity))
            return false;

        // Through short-circuiting, KullanimdaHatasiVer runs only when a non-deleted product
        // references this station, and its return value then decides the result.
        return !await _context.Urunler.AnyAsync(w => w.KdsIstasyonId == entity.Id && !w.RowIsDeleted)
               || KullanimdaHatasiVer(status, "İstasyona bağlı ürünler olduğu için silinemez.");
    }
}
