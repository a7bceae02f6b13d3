/*
 * Stores and reads service tickets through the shared CRUD base. This class supplies only the
 * table, the projection to the response DTO and the copy from request to entity.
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

public class ServisFisiServisi : RestoranCrudServisi<ServisFisi, ServisFisiReq, ServisFisiRes>, IServisFisiServisi
{
    public ServisFisiServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi)
        : base(context, localizer, olayYayinServisi)
    {
    }

    protected override DbSet<ServisFisi> Table => _context.ServisFisleri;

    /// <summary>
    /// This is an expression tree rather than a delegate, so it can be turned into a query. A
    /// missing customer or staff link gives a null name. The staff name is Ad and Soyad joined by
    /// one space.
    /// </summary>
    protected override Expression<Func<ServisFisi, ServisFisiRes>> ToDto() => e => new ServisFisiRes
    {
        Id = e.Id,
        CariId = e.CariId,
        CariAdi = e.Cari == null ? null : e.Cari.Ad,
        PersonelId = e.PersonelId,
        PersonelAdi = e.Personel == null ? null : e.Personel.Ad + " " + e.Personel.Soyad,
        Konu = e.Konu,
        Ekipman = e.Ekipman,
        ArizaAciklama = e.ArizaAciklama,
        Durum = e.Durum,
        GelisTarihi = e.GelisTarihi,
        TeslimTarihi = e.TeslimTarihi,
        Ucret = e.Ucret,
        Aciklama = e.Aciklama,
        Aktif = e.RowIsActive
    };

    protected override Task ToEntityAsync(ref ServisFisi entity, ServisFisiReq dto)
    {
        entity.CariId = dto.CariId;
        entity.PersonelId = dto.PersonelId;
        entity.Konu = dto.Konu;
        entity.Ekipman = dto.Ekipman;
        entity.ArizaAciklama = dto.ArizaAciklama;
        entity.Durum = dto.Durum;
        // Clearing the Kind keeps the clock time but drops any UTC or Local marker, so a value
        // sent as 14:00 UTC is stored as plain 14:00.
        entity.GelisTarihi = DateTime.SpecifyKind(dto.GelisTarihi, DateTimeKind.Unspecified);
        // A null delivery date stays null; otherwise it gets the same Kind handling as the arrival
        // date.
        entity.TeslimTarihi = dto.TeslimTarihi == null
            ? null
            : DateTime.SpecifyKind(dto.TeslimTarihi.Value, DateTimeKind.Unspecified);
        entity.Ucret = dto.Ucret;
        entity.Aciklama = dto.Aciklama;
        // The request's Aktif flag sets the row's active flag, so an update can deactivate a
        // ticket.
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
