/*
 * CRUD service for cash registers that binds the shared base class to the Kasalar table and
 * supplies the mappings between entity, request and response.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

public class KasaServisi : RestoranCrudServisi<Kasa, KasaReq, KasaRes>, IKasaServisi

{
    public KasaServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi)
    {
    }

    protected override DbSet<Kasa> Table => _context.Kasalar;



    /// <summary>
    /// As an expression tree, this mapping can be translated by the query provider when used in a
    /// LINQ query; RowIsActive is exposed as Aktif.
    /// </summary>
    protected override Expression<Func<Kasa, KasaRes>> ToDto()
    {
        return entity => new KasaRes()
        {
            Id = entity.Id,
            Ad = entity.Ad,
            DovizKodu = entity.DovizKodu,
            AcilisBakiyesi = entity.AcilisBakiyesi,
            Sorumlu = entity.Sorumlu,
            Aciklama = entity.Aciklama,
            Aktif = entity.RowIsActive,
        };
    }

    /// <summary>
    /// Not marked async because async methods cannot take ref parameters, so it finishes
    /// synchronously and returns a completed task.
    /// </summary>
    protected override Task ToEntityAsync(ref Kasa entity, KasaReq dto)
    {
        entity.Ad = dto.Ad;
        // A blank or whitespace-only currency code falls back to "TRY"; any other value is stored
        // as given.
        entity.DovizKodu = string.IsNullOrWhiteSpace(dto.DovizKodu) ? "TRY" : dto.DovizKodu;
        entity.AcilisBakiyesi = dto.AcilisBakiyesi;
        entity.Sorumlu = dto.Sorumlu;
        entity.Aciklama = dto.Aciklama;
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
