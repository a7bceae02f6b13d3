/*
 * Maps currency records between the ParaBirimi entity and its request/response DTOs by overriding
 * the table, projection and entity-filling hooks of the generic RestoranCrudServisi base. All
 * other CRUD steps are left to that base, and the entity's RowIsActive flag is exposed as Aktif in
 * both directions.
 */
using System.Linq.Expressions;
using Microsoft.Extensions.Localization;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Microsoft.EntityFrameworkCore;

namespace Mellanex.Restoran.Persistence.Services;

public class ParaBirimiServisi : RestoranCrudServisi<ParaBirimi, ParaBirimiReq, ParaBirimiRes>, IParaBirimiServisi
{
    public ParaBirimiServisi(
        RestoranDbContext context,
        IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi)
        : base(context, localizer, olayYayinServisi)
    {
    }

    protected override DbSet<ParaBirimi> Table => _context.ParaBirimleri;

    /// <summary>
    /// Returned as an expression tree rather than a compiled delegate, so an EF Core query can
    /// translate the projection into its SQL select list.
    /// </summary>
    protected override Expression<Func<ParaBirimi, ParaBirimiRes>> ToDto()
    {
        return e => new ParaBirimiRes
        {
            Id = e.Id,
            Kod = e.Kod,
            Ad = e.Ad,
            Simge = e.Simge,
            Aktif = e.RowIsActive
        };
    }

    /// <summary>
    /// Copies every request field onto the entity passed by ref; the method is not marked async,
    /// which is what allows the ref parameter, so it returns a completed task.
    /// </summary>
    protected override Task ToEntityAsync(ref ParaBirimi entity, ParaBirimiReq dto)
    {
        entity.Kod = dto.Kod;
        entity.Ad = dto.Ad;
        entity.Simge = dto.Simge;
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
