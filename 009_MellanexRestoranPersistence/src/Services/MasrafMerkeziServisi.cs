/*
 * Maps cost-center records between the MasrafMerkezi entity and its request and response types on
 * top of a generic restaurant CRUD base. It supplies the entity set, a response projection and a
 * request-to-entity copy.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.Localization;
using System.Linq.Expressions;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

public class MasrafMerkeziServisi : RestoranCrudServisi<MasrafMerkezi, MasrafMerkeziReq, MasrafMerkeziRes>, IMasrafMerkeziServisi
{
    public MasrafMerkeziServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi)
    {
    }

    protected override DbSet<MasrafMerkezi> Table => _context.MasrafMerkezleri;

    protected override Expression<Func<MasrafMerkezi, MasrafMerkeziRes>> ToDto()
    {
        // Built as an expression tree, so EF Core can translate it when used in a query;
        // RowIsActive surfaces as Aktif.
        return e => new MasrafMerkeziRes() { Id = e.Id, Ad = e.Ad, Kod = e.Kod, Aciklama = e.Aciklama, Aktif = e.RowIsActive };
    }

    /// <summary>
    /// All work is synchronous, so it returns a completed task; Id is never copied from the
    /// request.
    /// </summary>
    protected override Task ToEntityAsync(ref MasrafMerkezi entity, MasrafMerkeziReq dto)
    {
        entity.Ad = dto.Ad;
        entity.Kod = dto.Kod;
        entity.Aciklama = dto.Aciklama;
        // The request's Aktif flag directly sets the row's active state.
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
