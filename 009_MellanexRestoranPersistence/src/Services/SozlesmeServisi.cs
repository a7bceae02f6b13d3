/*
 * Maps contracts between the database and request/response DTOs on top of a generic restaurant
 * CRUD base. Table selects the contract set, ToDto supplies a projection expression and
 * ToEntityAsync copies request fields onto an entity, all three as overrides of the base.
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

public class SozlesmeServisi : RestoranCrudServisi<Sozlesme, SozlesmeReq, SozlesmeRes>, ISozlesmeServisi
{
    public SozlesmeServisi(
        RestoranDbContext context,
        IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi)
        : base(context, localizer, olayYayinServisi) { }

    protected override DbSet<Sozlesme> Table => _context.Sozlesmeler;

    /// <summary>
    /// Written as an expression tree so a query provider can translate it; CariAdi comes out null
    /// when no Cari is linked.
    /// </summary>
    protected override Expression<Func<Sozlesme, SozlesmeRes>> ToDto() => e => new SozlesmeRes
    {
        Id              = e.Id,
        CariId          = e.CariId,
        CariAdi         = e.Cari == null ? null : e.Cari.Ad,
        Baslik          = e.Baslik,
        BaslangicTarihi = e.BaslangicTarihi,
        BitisTarihi     = e.BitisTarihi,
        Tutar           = e.Tutar,
        Periyot         = e.Periyot,
        Durum           = e.Durum,
        Aciklama        = e.Aciklama,
        Aktif           = e.RowIsActive
    };

    protected override Task ToEntityAsync(ref Sozlesme entity, SozlesmeReq dto)
    {
        entity.CariId          = dto.CariId;
        entity.Baslik          = dto.Baslik;
        // SpecifyKind keeps the ticks and only resets Kind, so no time-zone conversion happens
        // here.
        entity.BaslangicTarihi = DateTime.SpecifyKind(dto.BaslangicTarihi, DateTimeKind.Unspecified);
        // A missing end date stays null rather than becoming a default date.
        entity.BitisTarihi     = dto.BitisTarihi.HasValue
            ? DateTime.SpecifyKind(dto.BitisTarihi.Value, DateTimeKind.Unspecified)
            : null;
        entity.Tutar           = dto.Tutar;
        entity.Periyot         = dto.Periyot;
        entity.Durum           = dto.Durum;
        entity.Aciklama        = dto.Aciklama;
        // Mirrors the Aktif-to-RowIsActive mapping used in ToDto.
        entity.RowIsActive     = dto.Aktif;
        // All copying is synchronous, so an already completed task is returned.
        return Task.CompletedTask;
    }
}
