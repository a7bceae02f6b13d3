/*
 * Adapts the shared RestoranCrudServisi base to StokKalem records by supplying the table, a lookup
 * for a soft-deleted row, add checks, a response projection and request-to-entity copying. Add
 * checks write into the status object the base passes in. Deletion first defers to the base rules,
 * then blocks removal while a non-deleted recipe row still references the item.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;

namespace Mellanex.Restoran.Persistence.Services;

public class StokKalemService : RestoranCrudServisi<StokKalem, StokKalemReq, StokKalemRes>, IStokKalemService
{
    public StokKalemService(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi) { }

    protected override DbSet<StokKalem> Table => _context.StokKalemleri;

    /// <summary>
    /// IgnoreQueryFilters lifts any global query filters, so rows flagged RowIsDeleted can be
    /// found; the match is on exact name within the active branch.
    /// </summary>
    protected override Task<StokKalem?> SilinmisKaydiBulAsync(StokKalemReq dto)
        => Table.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.RowIsDeleted && w.SubeId == AktifSubeId && w.Ad == dto.Ad);

    protected override async Task AddValidAsync(MellanexResultDto<StokKalemRes> status, StokKalemReq dto)
    {
        await BenzersizDegilseHataVerAsync(status, w => w.Ad == dto.Ad && w.SubeId == AktifSubeId, "Bu stok kalemi zaten tanımlı.");
        if (!string.IsNullOrWhiteSpace(dto.Barkod))
        {
            // The barcode is trimmed before comparing, as ToEntityAsync stores it, so " 123 "
            // clashes with a stored "123"; a blank barcode skips this check.
            await BenzersizDegilseHataVerAsync(status, w => w.Barkod == dto.Barkod.Trim() && w.SubeId == AktifSubeId, "Bu barkod başka bir stok kalemine ait.");
        }
    }

    /// <summary>
    /// Kept as an expression so the query provider can translate it, including the supplier and
    /// branch name subqueries, which yield null when no row matches.
    /// </summary>
    protected override Expression<Func<StokKalem, StokKalemRes>> ToDto() => entity => new StokKalemRes
    {
        Id = entity.Id,
        SubeId = entity.SubeId,
        DepoId = entity.DepoId,
        TedarikciId = entity.TedarikciId,
        TedarikciAdi = _context.Tedarikciler.Where(w => w.Id == entity.TedarikciId).Select(s => s.Ad).FirstOrDefault(),
        SubeAdi = _context.Subeler.Where(w => w.Id == entity.SubeId).Select(s => s.Ad).FirstOrDefault(),
        Ad = entity.Ad,
        Birim = entity.Birim,
        PaketIciAdet = entity.PaketIciAdet,
        MevcutMiktar = entity.MevcutMiktar,
        KritikSeviye = entity.KritikSeviye,
        SktUyariGunu = entity.SktUyariGunu,
        SonAlisFiyati = entity.SonAlisFiyati,
        KritikSeviyedeMi = entity.MevcutMiktar <= entity.KritikSeviye,
        OrtalamaMaliyet = entity.OrtalamaMaliyet,
        Barkod = entity.Barkod,
        TedarikSuresiGun = entity.TedarikSuresiGun,
        MaksimumSeviye = entity.MaksimumSeviye,
        PartiTakipli = entity.PartiTakipli,
        Aktif = entity.RowIsActive
    };

    /// <summary>
    /// MevcutMiktar, OrtalamaMaliyet, SonAlisFiyati, SubeId and DepoId are not copied from the
    /// request and keep their entity values.
    /// </summary>
    protected override Task ToEntityAsync(ref StokKalem entity, StokKalemReq dto)
    {
        entity.TedarikciId = dto.TedarikciId;
        entity.Ad = dto.Ad;
        entity.Birim = dto.Birim;
        // Negative counts clamp to zero, so -3 becomes 0, like the two Math.Max lines below.
        entity.PaketIciAdet = dto.PaketIciAdet < 0 ? 0 : dto.PaketIciAdet;
        entity.KritikSeviye = dto.KritikSeviye;
        entity.SktUyariGunu = dto.SktUyariGunu;
        entity.Barkod = string.IsNullOrWhiteSpace(dto.Barkod) ? null : dto.Barkod.Trim();
        entity.TedarikSuresiGun = Math.Max(0, dto.TedarikSuresiGun);
        entity.MaksimumSeviye = Math.Max(0, dto.MaksimumSeviye);
        entity.PartiTakipli = dto.PartiTakipli;
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }

    protected override async Task<bool> DeleteValid(MellanexResultDto status, StokKalem entity)
    {
        // If the base rules fail, the recipe query is skipped.
        if (!await base.DeleteValid(status, entity))
        {
            return false;
        }

        var receteKullaniminda = await _context.UrunReceteleri.AnyAsync(w => w.StokKalemId == entity.Id && !w.RowIsDeleted);
        // True when no live recipe uses the item; otherwise the result is whatever
        // KullanimdaHatasiVer returns.
        return !receteKullaniminda || KullanimdaHatasiVer(status, "Stok kalemi reçetelerde kullanıldığı için silinemez.");
    }
}
