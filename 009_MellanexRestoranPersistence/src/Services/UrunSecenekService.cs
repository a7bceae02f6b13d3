/*
 * Provides the product-option (UrunSecenek) operations by supplying option-specific pieces to the
 * generic CRUD base class: the option table, a duplicate-name check within one group, a lookup for
 * a soft-deleted twin, the grouping used for Sira ordering, and the request/entity/response
 * mappings. Options link to a product only through their group, so the product-level listing
 * reaches the product via the group table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.DTO.Extensions;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

public class UrunSecenekService : RestoranCrudServisi<UrunSecenek, UrunSecenekReq, UrunSecenekRes>, IUrunSecenekService
{
    public UrunSecenekService(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi)
    {
    }

    protected override DbSet<UrunSecenek> Table => _context.UrunSecenekleri;

    public async Task<MellanexResultDto<IEnumerable<UrunSecenekRes>>> UrunSecenekleriniGetirAsync(Guid urunId)
    {
        // Read-only query: an option qualifies when it and its group are both not soft-deleted and
        // the group's UrunId matches; results are sorted by Sira ascending.
        var liste = await Table.AsNoTracking()
            .Where(w => !w.RowIsDeleted && _context.UrunSecenekGruplari.Any(g => g.Id == w.GrupId && g.UrunId == urunId && !g.RowIsDeleted))
            .OrderBy(w => w.Sira)
            .Select(ToDto())
            .ToListAsync();

        return new MellanexResultDto<IEnumerable<UrunSecenekRes>> { Result = liste };
    }

    protected override async Task AddValidAsync(MellanexResultDto<UrunSecenekRes> status, UrunSecenekReq dto)
    {
        // Uniqueness is per group, so the same Ad may exist in two different groups.
        await BenzersizDegilseHataVerAsync(status, w => w.GrupId == dto.GrupId && w.Ad == dto.Ad, "Bu grupta aynı adda seçenek zaten var.");
    }

    protected override Task<UrunSecenek> SilinmisKaydiBulAsync(UrunSecenekReq dto)
    {
        // IgnoreQueryFilters lets soft-deleted rows, hidden by any global filter, be found; only a
        // row with matching GrupId and Ad that is marked deleted is returned, otherwise null.
        return Table.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.GrupId == dto.GrupId && w.Ad == dto.Ad && w.RowIsDeleted);
    }

    protected override Expression<Func<UrunSecenek, bool>> SiraKardesSuzgeci(UrunSecenek kayit)
    {
        // Options sharing a GrupId are treated as siblings for Sira ordering.
        return w => w.GrupId == kayit.GrupId;
    }

    protected override Expression<Func<UrunSecenek, UrunSecenekRes>> ToDto()
    {
        return entity => new UrunSecenekRes
        {
            Id = entity.Id,
            GrupId = entity.GrupId,
            GrupAdi = entity.Grup == null ? null : entity.Grup.Ad,
            Ad = entity.Ad,
            EkFiyat = entity.EkFiyat,
            Sira = entity.Sira,
            Aktif = entity.RowIsActive
        };
    }

    protected override Task ToEntityAsync(ref UrunSecenek entity, UrunSecenekReq dto)
    {
        entity.GrupId = dto.GrupId;
        entity.Ad = dto.Ad;
        entity.EkFiyat = dto.EkFiyat;
        entity.Sira = dto.Sira;
        // The request's Aktif flag drives the entity's active state; the method does no async work
        // and returns an already completed task.
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
