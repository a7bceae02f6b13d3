/*
 * Manages per-SubeId prices for each UrunId by overriding the hooks of RestoranCrudServisi: the
 * table to use, a duplicate check before adding, a projection to the response DTO and the copy of
 * request fields onto the entity.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

public class SubeUrunFiyatService(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi)
    : RestoranCrudServisi<SubeUrunFiyat, SubeUrunFiyatReq, SubeUrunFiyatRes>(context, localizer, olayYayinServisi), ISubeUrunFiyatService
{
    protected override DbSet<SubeUrunFiyat> Table => _context.SubeUrunFiyatlari;

    protected override async Task AddValidAsync(MellanexResultDto<SubeUrunFiyatRes> status, SubeUrunFiyatReq dto)
    {
        // When the request has no SubeId, the check falls back to the context's AktifSubeId, then
        // to Guid.Empty.
        var subeId = dto.SubeId ?? _context.AktifSubeId ?? Guid.Empty;
        // IgnoreQueryFilters lets rows hidden by global filters count too, while rows with
        // RowIsDeleted set are still skipped; any match marks the status as Conflict.
        if (await Table.IgnoreQueryFilters().AnyAsync(w => w.SubeId == subeId && w.UrunId == dto.UrunId && !w.RowIsDeleted)) status.Set(System.Net.HttpStatusCode.Conflict, "Bu şube için ürünün fiyat tanımı zaten var.");
    }

    /// <summary>
    /// Because this is an expression, the Subeler and Urunler lookups can be translated into
    /// subqueries when the projection runs inside a query.
    /// </summary>
    protected override Expression<Func<SubeUrunFiyat, SubeUrunFiyatRes>> ToDto() => entity => new()
    {
        Id = entity.Id,
        SubeId = entity.SubeId,
        SubeAdi = _context.Subeler.FirstOrDefault(w => w.Id == entity.SubeId).Ad,
        UrunId = entity.UrunId,
        UrunAdi = _context.Urunler.FirstOrDefault(w => w.Id == entity.UrunId).Ad,
        MerkezFiyati = _context.Urunler.FirstOrDefault(w => w.Id == entity.UrunId).Fiyat,
        Fiyat = entity.Fiyat,
        Aktif = entity.RowIsActive
    };

    protected override Task ToEntityAsync(ref SubeUrunFiyat entity, SubeUrunFiyatReq dto)
    {
        entity.UrunId = dto.UrunId;
        entity.Fiyat = dto.Fiyat;
        entity.RowIsActive = dto.Aktif;
        // A null or empty SubeId leaves the entity's current SubeId unchanged.
        if (dto.SubeId != null && dto.SubeId != Guid.Empty) entity.SubeId = dto.SubeId.Value;
        return Task.CompletedTask;
    }
}
