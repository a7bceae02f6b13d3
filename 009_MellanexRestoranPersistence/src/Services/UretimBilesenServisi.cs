/*
 * Plugs UretimBilesen into the shared RestoranCrudServisi base by supplying three pieces: the
 * DbSet to operate on, a projection from entity to UretimBilesenRes, and a mapping from
 * UretimBilesenReq onto an entity.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.Localization;
using Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

public class UretimBilesenServisi : RestoranCrudServisi<UretimBilesen, UretimBilesenReq, UretimBilesenRes>, IUretimBilesenServisi
{
    public UretimBilesenServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi) { }

    protected override DbSet<UretimBilesen> Table => _context.UretimBilesenleri;

    /// <summary>
    /// Returned as an expression tree rather than a delegate, so a LINQ provider such as EF Core
    /// can translate the projection into the query.
    /// </summary>
    protected override Expression<Func<UretimBilesen, UretimBilesenRes>> ToDto() => e => new UretimBilesenRes
    {
        Id = e.Id,
        UretimEmriId = e.UretimEmriId,
        StokKalemId = e.StokKalemId,
        StokKalemAdi = e.StokKalem == null ? null : e.StokKalem.Ad,
        Miktar = e.Miktar,
        Aktif = e.RowIsActive
    };

    /// <summary>
    /// Copies only request fields onto the supplied entity and never sets Id; the work is
    /// synchronous, so it returns an already completed task.
    /// </summary>
    protected override Task ToEntityAsync(ref UretimBilesen entity, UretimBilesenReq dto)
    {
        entity.UretimEmriId = dto.UretimEmriId;
        entity.StokKalemId = dto.StokKalemId;
        entity.Miktar = dto.Miktar;
        // The DTO's Aktif flag becomes the entity's RowIsActive, the same field ToDto reads back.
        entity.RowIsActive = dto.Aktif;

        return Task.CompletedTask;
    }
}
