/*
 * Handles create, update and delete for device records on top of a generic CRUD base, supplying
 * the table, a projection to the response DTO, request-to-entity mapping and a delete check. The
 * projection looks up the branch name and the name of the staff member with an open session on the
 * device. Delete runs the base check first, then stamps a closing time on that device's open
 * sessions.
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

public class CihazService(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi) : RestoranCrudServisi<Cihaz, CihazReq, CihazRes>(context, localizer, olayYayinServisi), ICihazService
{
    protected override DbSet<Cihaz> Table => _context.Cihazlar;

    /// <summary>
    /// The projection is an expression tree so it can be translated to SQL, and each lookup becomes
    /// a subquery that yields null when nothing matches.
    /// </summary>
    protected override Expression<Func<Cihaz, CihazRes>> ToDto() => entity => new CihazRes
    {
        Id = entity.Id,
        SubeId = entity.SubeId,
        SubeAdi = _context.Subeler.Where(w => w.Id == entity.SubeId).Select(s => s.Ad).FirstOrDefault(),
        CihazKimligi = entity.CihazKimligi,
        Ad = entity.Ad,
        KasaAdi = entity.KasaAdi,
        BolgeSalonId = entity.BolgeSalonId,
        BolgeAdi = entity.BolgeSalon != null ? entity.BolgeSalon.Ad : null,
        IpAdresi = entity.IpAdresi,
        Uygulama = entity.Uygulama,
        SonGorulmeTarihi = entity.SonGorulmeTarihi,
        AktifPersonelAdi = _context.PersonelOturumlari.Where(w => w.CihazId == entity.Id && w.KapanisTarihi == null && !w.RowIsDeleted).Select(s => s.Personel.Ad + " " + s.Personel.Soyad).FirstOrDefault(),
        Aktif = entity.RowIsActive
    };

    protected override Task ToEntityAsync(ref Cihaz entity, CihazReq dto)
    {
        entity.Ad = dto.Ad;
        // Blank or whitespace-only values are stored as null and others are trimmed, so " Kasa 1 "
        // becomes "Kasa 1"; Ad is copied unchanged.
        entity.KasaAdi = string.IsNullOrWhiteSpace(dto.KasaAdi) ? null : dto.KasaAdi.Trim();
        entity.BolgeSalonId = dto.BolgeSalonId;
        entity.IpAdresi = string.IsNullOrWhiteSpace(dto.IpAdresi) ? null : dto.IpAdresi.Trim();
        entity.Uygulama = dto.Uygulama;
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }

    protected override async Task<bool> DeleteValid(Library.DTO.Common.MellanexResultDto status, Cihaz entity)
    {
        // If the base validation fails, no sessions are touched.
        if (!await base.DeleteValid(status, entity))
            return false;

        var aktifOturumlar = await _context.PersonelOturumlari
            .IgnoreQueryFilters()
            .Where(w => w.CihazId == entity.Id && w.KapanisTarihi == null && !w.RowIsDeleted)
            .ToListAsync();

        // The sessions are tracked, and this method does not call SaveChanges itself.
        foreach (var oturum in aktifOturumlar)
            oturum.KapanisTarihi = DateTime.UtcNow;

        return true;
    }
}
