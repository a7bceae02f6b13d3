/*
 * Supplies the scale-setting specific hooks of the generic CRUD base class: which table to use, a
 * name-uniqueness check on add, lookup of a soft-deleted record by name, the projection to the
 * response type and the copy from request to entity. When a request marks a setting as default,
 * every other non-deleted default is cleared on the tracked entities, so at most one stays flagged
 * once they are saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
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

/// <summary>
/// Tartı ayarları servisi. Ad benzersizdir. Varsayılan bayrağı iş kuralı:
/// yalnız bir tanesi olabilir; yeni varsayılan verildiğinde önceki
/// varsayılanlar aynı işlemde kaldırılır.
/// </summary>
public class TartiAyariService : RestoranCrudServisi<TartiAyari, TartiAyariReq, TartiAyariRes>, ITartiAyariService
{
    public TartiAyariService(
        RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi)
        : base(context, localizer, olayYayinServisi)
    {
    }

    protected override DbSet<TartiAyari> Table => _context.TartiAyarlari;

    protected override async Task AddValidAsync(MellanexResultDto<TartiAyariRes> status, TartiAyariReq dto)
    {
        // Compares the name as sent, before the trimming applied in ToEntityAsync.
        await BenzersizDegilseHataVerAsync(status,
            w => w.Ad == dto.Ad,
            "Bu tartı ayarı adı zaten kullanılıyor.");
    }

    /// <summary>
    /// Query filters are ignored because a soft-deleted record would otherwise be hidden; only a
    /// deleted record with the same name matches.
    /// </summary>
    protected override Task<TartiAyari> SilinmisKaydiBulAsync(TartiAyariReq dto) =>
        Table.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.Ad == dto.Ad && w.RowIsDeleted);

    /// <summary>
    /// Kept as an expression so the projection can be translated into the query; Aktif comes from
    /// RowIsActive.
    /// </summary>
    protected override Expression<Func<TartiAyari, TartiAyariRes>> ToDto() =>
        entity => new TartiAyariRes
        {
            Id = entity.Id,
            Ad = entity.Ad,
            Marka = entity.Marka,
            AgirlikOneki = entity.AgirlikOneki,
            FiyatOneki = entity.FiyatOneki,
            PluHaneSayisi = entity.PluHaneSayisi,
            VeriHaneSayisi = entity.VeriHaneSayisi,
            AgirlikBoleni = entity.AgirlikBoleni,
            FiyatBoleni = entity.FiyatBoleni,
            Adres = entity.Adres,
            Port = entity.Port,
            VarsayilanMi = entity.VarsayilanMi,
            Aktif = entity.RowIsActive,
        };

    /// <summary>
    /// Not declared async because an async method cannot take a ref parameter; it returns the
    /// clearing task directly, or a completed one.
    /// </summary>
    protected override Task ToEntityAsync(ref TartiAyari entity, TartiAyariReq dto)
    {
        entity.Ad = dto.Ad.Trim();
        entity.Marka = dto.Marka;
        entity.AgirlikOneki = dto.AgirlikOneki.Trim();
        entity.FiyatOneki = dto.FiyatOneki.Trim();
        entity.PluHaneSayisi = dto.PluHaneSayisi;
        entity.VeriHaneSayisi = dto.VeriHaneSayisi;
        entity.AgirlikBoleni = dto.AgirlikBoleni;
        entity.FiyatBoleni = dto.FiyatBoleni;
        // Null or whitespace-only input is stored as null, so "  " becomes null and other values
        // are trimmed.
        entity.Adres = string.IsNullOrWhiteSpace(dto.Adres) ? null : dto.Adres.Trim();
        entity.Port = dto.Port;
        entity.VarsayilanMi = dto.VarsayilanMi;
        entity.RowIsActive = dto.Aktif;

        // Varsayılan tek olur: yeni varsayılan verildiyse diğerleri kalkar.
        if (!dto.VarsayilanMi) return Task.CompletedTask;

        // The entity's own Id is excluded so it keeps the flag it was just given.
        return DigerVarsayilanlariKaldirAsync(entity.Id);
    }

    private async Task DigerVarsayilanlariKaldirAsync(Guid haricId)
    {
        // Loads every other non-deleted default; with none, the loop does nothing.
        List<TartiAyari> digerleri = await Table
            .Where(w => w.Id != haricId && w.VarsayilanMi && !w.RowIsDeleted)
            .ToListAsync();
        // Only tracked entities are changed; nothing is saved here, so the change lands with the
        // caller's save.
        foreach (TartiAyari digeri in digerleri) digeri.VarsayilanMi = false;
    }
}
