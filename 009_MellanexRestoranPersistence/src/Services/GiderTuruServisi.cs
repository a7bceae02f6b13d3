/*
 * Plain CRUD for expense types: the base class does the work. This class only supplies the
 * GiderTurleri set, an expression projecting each entity to its response, and a field copy from
 * request to entity with Aktif mapped to RowIsActive.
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

/// <summary>
/// Gider türü servisi (standart CRUD yolu).
/// </summary>
public class GiderTuruServisi
    : RestoranCrudServisi<GiderTuru, GiderTuruReq, GiderTuruRes>, IGiderTuruServisi
{
    public GiderTuruServisi(
        RestoranDbContext context,
        IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi) { }

    protected override DbSet<GiderTuru> Table => _context.GiderTurleri;

    /// <summary>
    /// The expression form lets the projection run inside the query, so only these columns are
    /// selected.
    /// </summary>
    protected override Expression<Func<GiderTuru, GiderTuruRes>> ToDto() => e => new GiderTuruRes
    {
        Id = e.Id,
        Ad = e.Ad,
        Kod = e.Kod,
        HesapKodu = e.HesapKodu,
        Aciklama = e.Aciklama,
        Aktif = e.RowIsActive
    };

    /// <summary>
    /// No validation or lookups happen here. The copy is synchronous and returns a completed task.
    /// </summary>
    protected override Task ToEntityAsync(ref GiderTuru entity, GiderTuruReq dto)
    {
        entity.Ad = dto.Ad;
        entity.Kod = dto.Kod;
        entity.HesapKodu = dto.HesapKodu;
        entity.Aciklama = dto.Aciklama;
        entity.RowIsActive = dto.Aktif;

        return Task.CompletedTask;
    }
}
