/*
 * Supplies the shared base service with the brand table, an entity-to-response projection and a
 * request-to-entity mapping, and the base class runs the operations that use them.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using System.Linq.Expressions;

namespace Mellanex.Restoran.Persistence.Services;

public class MarkaServisi : RestoranCrudServisi<Marka, MarkaReq, MarkaRes>, IMarkaServisi
{
    public MarkaServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi) { }
    protected override DbSet<Marka> Table => _context.Markalar;
    protected override Expression<Func<Marka, MarkaRes>> ToDto() => e => new MarkaRes
    {
        Id = e.Id,
        Ad = e.Ad,
        Aciklama = e.Aciklama,
        Aktif = e.RowIsActive
    };
    /// <summary>
    /// Copies request fields onto the entity without touching Id. Aktif writes RowIsActive, so a
    /// request with Aktif false deactivates the brand. Nothing is awaited, hence the completed
    /// task.
    /// </summary>
    protected override Task ToEntityAsync(ref Marka entity, MarkaReq dto)
    {
        entity.Ad = dto.Ad;
        entity.Aciklama = dto.Aciklama;
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
