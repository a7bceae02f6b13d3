/*
 * Handles create, read and update of current-account (cari) groups through the shared restaurant
 * CRUD base. It supplies the table, an EF-translatable projection to the response and the copy
 * from the request onto the entity.
 */
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.Localization;

namespace Mellanex.Restoran.Persistence.Services;

public class CariGrupServisi : RestoranCrudServisi<CariGrup, CariGrupReq, CariGrupRes>, ICariGrupServisi
{
    public CariGrupServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi)
    {
    }

    protected override DbSet<CariGrup> Table => _context.CariGruplari;

    protected override Expression<Func<CariGrup, CariGrupRes>> ToDto() => e => new CariGrupRes
    {
        Id = e.Id,
        Ad = e.Ad,
        Kod = e.Kod,
        Aciklama = e.Aciklama,
        Aktif = e.RowIsActive
    };

    /// <summary>
    /// Name, code, description and the active flag are all overwritten from the request, so an
    /// update with an empty description clears the stored one.
    /// </summary>
    protected override Task ToEntityAsync(ref CariGrup entity, CariGrupReq dto)
    {
        entity.Ad = dto.Ad;
        entity.Kod = dto.Kod;
        entity.Aciklama = dto.Aciklama;
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
