/*
 * Handles create, read and update of bank accounts through the shared restaurant CRUD base. It
 * supplies the table, the projection to the response shape and the copy from the request onto the
 * entity, where an empty currency code falls back to "TRY".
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

public class BankaServisi : RestoranCrudServisi<Banka, BankaReq, BankaRes>, IBankaServisi
{
    public BankaServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi)
    {
    }

    protected override DbSet<Banka> Table => _context.Bankalar;

    /// <summary>
    /// The projection is an expression so EF can translate it into the query. It returns the
    /// account's opening balance, not a computed current balance.
    /// </summary>
    protected override Expression<Func<Banka, BankaRes>> ToDto() => entity => new BankaRes
    {
        Id = entity.Id,
        Ad = entity.Ad,
        BankaAdi = entity.BankaAdi,
        Sube = entity.Sube,
        HesapNo = entity.HesapNo,
        Iban = entity.Iban,
        DovizKodu = entity.DovizKodu,
        AcilisBakiyesi = entity.AcilisBakiyesi,
        Aciklama = entity.Aciklama,
        Aktif = entity.RowIsActive
    };

    protected override Task ToEntityAsync(ref Banka entity, BankaReq dto)
    {
        entity.Ad = dto.Ad;
        entity.BankaAdi = dto.BankaAdi;
        entity.Sube = dto.Sube;
        entity.HesapNo = dto.HesapNo;
        entity.Iban = dto.Iban;
        // A null or blank code becomes "TRY", while a given code such as "USD" is kept unchanged
        // and untrimmed.
        entity.DovizKodu = string.IsNullOrWhiteSpace(dto.DovizKodu) ? "TRY" : dto.DovizKodu;
        entity.AcilisBakiyesi = dto.AcilisBakiyesi;
        entity.Aciklama = dto.Aciklama;
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
