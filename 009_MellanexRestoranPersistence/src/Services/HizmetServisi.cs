/*
 * Maps service items, each with a Kod, Fiyat and KdvOrani, between the Hizmet entity and its
 * request and response types. It supplies the table, read projection and write mapping that the
 * generic RestoranCrudServisi base works with.
 */
namespace Mellanex.Restoran.Persistence.Services;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

public class HizmetServisi : RestoranCrudServisi<Hizmet, HizmetReq, HizmetRes>,
    IHizmetServisi
{
    public HizmetServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi)
        : base(context, localizer, olayYayinServisi)
    {
    }
    protected override DbSet<Hizmet> Table => _context.Hizmetler;
    /// <summary>
    /// This is an expression tree, so the projection can be translated into the database query.
    /// Fields are copied one to one, with RowIsActive exposed as Aktif.
    /// </summary>
    protected override Expression<Func<Hizmet, HizmetRes>> ToDto() => e => new HizmetRes
    {
        Id = e.Id,
        Ad = e.Ad,
        Kod = e.Kod,
        Fiyat = e.Fiyat,
        KdvOrani = e.KdvOrani,
        Aciklama = e.Aciklama,
        Aktif = e.RowIsActive
    };

    /// <summary>
    /// Nothing is awaited, so the mapping finishes synchronously and returns Task.CompletedTask.
    /// Each field, including Fiyat and KdvOrani, is taken from the request with no checks here.
    /// </summary>
    protected override Task ToEntityAsync(ref Hizmet entity, HizmetReq dto)
    {
        entity.Ad = dto.Ad;
        entity.Kod = dto.Kod;
        entity.Fiyat = dto.Fiyat;
        entity.KdvOrani = dto.KdvOrani;
        entity.Aciklama = dto.Aciklama;
        entity.RowIsActive = dto.Aktif;

        return Task.CompletedTask;
    }
}
