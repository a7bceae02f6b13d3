/*
 * Maps OdaTipi room types between request, entity and response shapes for the RestoranCrudServisi
 * pipeline over the OdaTipleri set. It overrides only the table, projection and mapping hooks, so
 * all validation comes from the base class.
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
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Mellanex.Restoran.Persistence.Services;

public class OdaTipiServisi : RestoranCrudServisi<OdaTipi, OdaTipiReq, OdaTipiRes>, IOdaTipiServisi
{
    public OdaTipiServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi)
        : base(context, localizer, olayYayinServisi)
    {
    }

    protected override DbSet<OdaTipi> Table => _context.OdaTipleri;

    /// <summary>
    /// EF Core can translate this expression into SQL, so only these columns are selected; Aktif
    /// comes from RowIsActive.
    /// </summary>
    protected override Expression<Func<OdaTipi, OdaTipiRes>> ToDto() => e => new OdaTipiRes
    {
        Id = e.Id,
        Ad = e.Ad,
        Kod = e.Kod,
        Kapasite = e.Kapasite,
        YatakSayisi = e.YatakSayisi,
        VarsayilanGecelikFiyat = e.VarsayilanGecelikFiyat,
        RenkKodu = e.RenkKodu,
        Aciklama = e.Aciklama,
        Aktif = e.RowIsActive
    };

    /// <summary>
    /// Values are copied without trimming or range checks, so a Kapasite of 0 or a negative price
    /// is stored as given.
    /// </summary>
    protected override Task ToEntityAsync(ref OdaTipi entity, OdaTipiReq dto)
    {
        entity.Ad = dto.Ad;
        // A missing Kod is stored as an empty string, so this path never writes null into Kod.
        entity.Kod = dto.Kod ?? string.Empty;
        entity.Kapasite = dto.Kapasite;
        entity.YatakSayisi = dto.YatakSayisi;
        entity.VarsayilanGecelikFiyat = dto.VarsayilanGecelikFiyat;
        entity.RenkKodu = dto.RenkKodu;
        entity.Aciklama = dto.Aciklama;
        entity.RowIsActive = dto.Aktif;
        // The mapping is synchronous, so an already-completed task is returned to satisfy the
        // async signature.
        return Task.CompletedTask;
    }
}
