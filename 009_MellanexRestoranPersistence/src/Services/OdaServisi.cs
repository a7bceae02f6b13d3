/*
 * Maps Oda rooms between request, entity and response shapes for the RestoranCrudServisi pipeline,
 * using the Odalar set. It overrides no add or delete validation hooks, so only the checks in the
 * base class apply.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using System;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Mellanex.Restoran.Persistence.Services;

public class OdaServisi : RestoranCrudServisi<Oda, OdaReq, OdaRes>, IOdaServisi
{
    public OdaServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi)
        : base(context, localizer, olayYayinServisi)
    {
    }

    protected override DbSet<Oda> Table => _context.Odalar;

    protected override Expression<Func<Oda, OdaRes>> ToDto() => e => new OdaRes
    {
        Id = e.Id,
        OdaTipiId = e.OdaTipiId,
        OdaTipiAdi = e.OdaTipi == null ? null : e.OdaTipi.Ad,
        OdaNo = e.OdaNo,
        Kat = e.Kat,
        Durum = e.Durum,
        Aciklama = e.Aciklama,
        Aktif = e.RowIsActive
    };

    /// <summary>
    /// Every field except Durum is copied exactly as received, with no trimming.
    /// </summary>
    protected override Task ToEntityAsync(ref Oda entity, OdaReq dto)
    {
        entity.OdaTipiId = dto.OdaTipiId;
        entity.OdaNo = dto.OdaNo;
        entity.Kat = dto.Kat;
        // An undefined numeric value, such as (OdaDurumu)99, is replaced by OdaDurumu.Bos.
        entity.Durum = Enum.IsDefined(dto.Durum) ? dto.Durum : OdaDurumu.Bos;
        entity.Aciklama = dto.Aciklama;
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
