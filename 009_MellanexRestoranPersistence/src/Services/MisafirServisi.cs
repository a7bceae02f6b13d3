/*
 * Supplies the guest-specific parts of a generic CRUD service: the DbSet it works on, the
 * projection from guest entity to response, and the copy from request to entity.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

public class MisafirServisi : RestoranCrudServisi<Misafir, MisafirReq, MisafirRes>, IMisafirServisi
{
    public MisafirServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi)
        : base(context, localizer, olayYayinServisi) { }

    protected override DbSet<Misafir> Table => _context.Misafirler;

    /// <summary>
    /// This is an expression tree rather than a compiled delegate, so a query provider can
    /// translate the projection; Aktif is read from RowIsActive.
    /// </summary>
    protected override Expression<Func<Misafir, MisafirRes>> ToDto()
    {
        return e => new MisafirRes
        {
            Id = e.Id,
            Ad = e.Ad,
            Soyad = e.Soyad,
            KimlikNo = e.KimlikNo,
            Telefon = e.Telefon,
            Eposta = e.Eposta,
            Uyruk = e.Uyruk,
            Adres = e.Adres,
            DogumTarihi = e.DogumTarihi,
            Notlar = e.Notlar,
            Aktif = e.RowIsActive
        };
    }

    protected override Task ToEntityAsync(ref Misafir entity, MisafirReq dto)
    {
        entity.Ad = dto.Ad;
        entity.Soyad = dto.Soyad;
        // A blank or whitespace identity number becomes null and any other is trimmed; the
        // remaining text fields are copied untrimmed.
        entity.KimlikNo = string.IsNullOrWhiteSpace(dto.KimlikNo) ? null : dto.KimlikNo.Trim();
        entity.Telefon = dto.Telefon;
        entity.Eposta = dto.Eposta;
        entity.Uyruk = dto.Uyruk;
        entity.Adres = dto.Adres;
        // Only the Kind flag changes, not the value: a UTC value keeps the same clock reading but
        // then reports Kind Unspecified.
        entity.DogumTarihi = dto.DogumTarihi == null ? null : DateTime.SpecifyKind(dto.DogumTarihi.Value, DateTimeKind.Unspecified);
        entity.Notlar = dto.Notlar;
        entity.RowIsActive = dto.Aktif;
        // All the work is synchronous, so an already completed task is returned.
        return Task.CompletedTask;
    }
}
