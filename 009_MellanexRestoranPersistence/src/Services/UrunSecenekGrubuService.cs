/*
 * Manages option groups attached to a product through the shared restaurant CRUD base, and lists
 * one product's groups in display order. Adding rejects a second group with the same name on the
 * same product, and soft-deleted rows with that pair can be looked up. Order values are scoped to
 * the groups of a single product. Requests map field by field onto the entity, with Aktif stored
 * as RowIsActive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

public class UrunSecenekGrubuService : RestoranCrudServisi<UrunSecenekGrubu, UrunSecenekGrubuReq, UrunSecenekGrubuRes>,
    IUrunSecenekGrubuService
{
    public UrunSecenekGrubuService(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi) { }

    protected override DbSet<UrunSecenekGrubu> Table => _context.UrunSecenekGruplari;

    public async Task<MellanexResultDto<IEnumerable<UrunSecenekGrubuRes>>> UrunGruplariniGetirAsync(Guid urunId)
    {
        // Read-only query, so change tracking is skipped; deleted rows are filtered explicitly and
        // groups come back sorted by Sira through the ToDto projection.
        var liste = await Table.AsNoTracking()
            .Where(w => w.UrunId == urunId && !w.RowIsDeleted)
            .OrderBy(w => w.Sira)
            .Select(ToDto())
            .ToListAsync();
        // A product with no groups yields an empty list rather than an error.
        return new MellanexResultDto<IEnumerable<UrunSecenekGrubuRes>> { Result = liste };
    }

    protected override async Task AddValidAsync(MellanexResultDto<UrunSecenekGrubuRes> status, UrunSecenekGrubuReq dto)
    {
        // Aynı üründe aynı adda grup olamaz (aktif/pasif ayrımı yok).
        await BenzersizDegilseHataVerAsync(status,
            w => w.UrunId == dto.UrunId && w.Ad == dto.Ad,
            "Bu üründe aynı adda seçenek grubu zaten var.");
    }

    /// <summary>
    /// Uses the same product-and-name key as the uniqueness check, but searches only soft-deleted
    /// rows, past the query filters.
    /// </summary>
    protected override Task<UrunSecenekGrubu?> SilinmisKaydiBulAsync(UrunSecenekGrubuReq dto)
        => Table.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.UrunId == dto.UrunId && w.Ad == dto.Ad
            && w.RowIsDeleted);

    /// <summary>
    /// Returns a predicate matching every group of the same product, so sibling ordering by Sira is
    /// scoped per product.
    /// </summary>
    protected override Expression<Func<UrunSecenekGrubu, bool>>? SiraKardesSuzgeci(UrunSecenekGrubu kayit)
        => w => w.UrunId == kayit.UrunId;

    protected override Expression<Func<UrunSecenekGrubu, UrunSecenekGrubuRes>> ToDto()
    {
        return entity => new UrunSecenekGrubuRes
        {
            Id = entity.Id,
            UrunId = entity.UrunId,
            UrunAdi = entity.Urun == null ? null : entity.Urun.Ad,
            Ad = entity.Ad,
            Zorunlu = entity.Zorunlu,
            CokluSecim = entity.CokluSecim,
            EnAzSecim = entity.EnAzSecim,
            EnCokSecim = entity.EnCokSecim,
            Sira = entity.Sira,
            Aktif = entity.RowIsActive
        };
    }

    /// <summary>
    /// Copies the request as given, including Sira and the minimum and maximum selection counts;
    /// nothing is derived here, so the completed task returns at once.
    /// </summary>
    protected override Task ToEntityAsync(ref UrunSecenekGrubu entity, UrunSecenekGrubuReq dto)
    {
        entity.UrunId = dto.UrunId;
        entity.Ad = dto.Ad;
        entity.Zorunlu = dto.Zorunlu;
        entity.CokluSecim = dto.CokluSecim;
        entity.EnAzSecim = dto.EnAzSecim;
        entity.EnCokSecim = dto.EnCokSecim;
        entity.Sira = dto.Sira;
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
