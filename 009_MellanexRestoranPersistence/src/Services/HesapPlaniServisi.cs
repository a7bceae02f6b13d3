/*
 * Maps chart-of-accounts rows between the HesapPlani entity and its request and response types. It
 * does this by filling in the three hooks of the generic RestoranCrudServisi base: the DbSet to
 * work on, a read projection and a write mapping.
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

public class HesapPlaniServisi : RestoranCrudServisi<HesapPlani, HesapPlaniReq, HesapPlaniRes>,
    IHesapPlaniServisi
{
    public HesapPlaniServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi)
        : base(context, localizer, olayYayinServisi)
    {
    }

    protected override DbSet<HesapPlani> Table => _context.HesapPlanlari;

    /// <summary>
    /// This is returned as an expression tree rather than a compiled delegate, so a LINQ provider
    /// such as EF Core can turn it into the selected columns. RowIsActive is exposed as Aktif.
    /// </summary>
    protected override Expression<Func<HesapPlani, HesapPlaniRes>> ToDto() => e => new HesapPlaniRes
    {
        Id = e.Id,
        Kod = e.Kod,
        Ad = e.Ad,
        Tur = e.Tur,
        UstHesapKodu = e.UstHesapKodu,
        Aciklama = e.Aciklama,
        Aktif = e.RowIsActive
    };

    protected override Task ToEntityAsync(ref HesapPlani entity, HesapPlaniReq dto)
    {
        // Every field is overwritten from the request, so a null UstHesapKodu or Aciklama in the
        // request clears the stored value.
        entity.Kod = dto.Kod;
        entity.Ad = dto.Ad;
        entity.Tur = dto.Tur;
        entity.UstHesapKodu = dto.UstHesapKodu;
        entity.Aciklama = dto.Aciklama;
        entity.RowIsActive = dto.Aktif;

        return Task.CompletedTask;
    }
}
