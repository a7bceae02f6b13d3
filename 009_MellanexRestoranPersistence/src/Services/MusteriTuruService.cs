/*
 * Provides the create, update, delete and read hooks for MusteriTuru records by overriding
 * RestoranCrudServisi against the MusteriTurleri set. Incoming requests pass through
 * ToEntityAsync, which trims text and normalizes the code-numbering settings before they are
 * stored. ToDto projects entities back into responses. Adding is checked for an existing row with
 * the same Ad. Deleting is refused while live Cariler rows still reference the type.
 * SilinmisKaydiBulAsync supplies a lookup of a soft-deleted row that has the same Ad.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Kodlar;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Mellanex.Restoran.Persistence.Services;

public class MusteriTuruService : RestoranCrudServisi<MusteriTuru, MusteriTuruReq, MusteriTuruRes>,
    IMusteriTuruService
{
    public MusteriTuruService(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi)
        : base(context, localizer, olayYayinServisi)
    {
    }

    protected override DbSet<MusteriTuru> Table => _context.MusteriTurleri;

    protected override async Task AddValidAsync(MellanexResultDto<MusteriTuruRes> status, MusteriTuruReq dto)
    {
        // Passes the duplicate-name predicate and its error message to the base helper, which
        // records the problem in status.
        await BenzersizDegilseHataVerAsync(status, w => w.Ad == dto.Ad,
            "Bu adla bir müşteri türü zaten var.");
    }

    protected override Task<MusteriTuru> SilinmisKaydiBulAsync(MusteriTuruReq dto)
        => Table.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.Ad == dto.Ad && w.RowIsDeleted);

    protected override async Task<bool> DeleteValid(MellanexResultDto status, MusteriTuru entity)
    {
        // The base check runs first, and a failure there ends the method before the database is
        // queried for references.
        if (!await base.DeleteValid(status, entity)) return false;
        // Only Cariler rows that are not soft-deleted count as references to this type.
        var kullaniliyor = await _context.Cariler.AnyAsync(w => w.MusteriTuruId == entity.Id && !w.RowIsDeleted);
        // The result is true when nothing references the type; otherwise it is whatever
        // KullanimdaHatasiVer returns after recording the message.
        return !kullaniliyor || KullanimdaHatasiVer(status, "Bu müşteri türüne bağlı cari hesap var; silinemez.");
    }

    /// <summary>
    /// This is an expression tree rather than a compiled delegate, so EF Core can translate it into
    /// the query's select; Aktif is read from RowIsActive.
    /// </summary>
    protected override Expression<Func<MusteriTuru, MusteriTuruRes>> ToDto() => entity => new MusteriTuruRes
    {
        Id = entity.Id,
        Ad = entity.Ad,
        Aciklama = entity.Aciklama,
        Sira = entity.Sira,
        KodOneki = entity.KodOneki,
        KodAyraci = entity.KodAyraci,
        KodBasamak = entity.KodBasamak,
        SonrakiKodDegeri = entity.SonrakiKodDegeri,
        Aktif = entity.RowIsActive
    };

    protected override Task ToEntityAsync(ref MusteriTuru entity, MusteriTuruReq dto)
    {
        entity.Ad = dto.Ad.Trim();
        // Blank or whitespace-only optional text is stored as null rather than as an empty string.
        entity.Aciklama = string.IsNullOrWhiteSpace(dto.Aciklama) ? null : dto.Aciklama.Trim();
        entity.Sira = dto.Sira;
        entity.KodOneki = string.IsNullOrWhiteSpace(dto.KodOneki) ? null : dto.KodOneki.Trim();
        entity.KodAyraci = string.IsNullOrWhiteSpace(dto.KodAyraci) ? null : dto.KodAyraci.Trim();
        // The requested digit count is normalized by KodUretici, with
        // KodSablonuSabitleri.VarsayilanBasamak supplied as the default.
        entity.KodBasamak = KodUretici.BasamagiDuzelt(dto.KodBasamak, KodSablonuSabitleri.VarsayilanBasamak);
        // The counter never drops below 1, so 0 or -5 are stored as 1, while 7 stays 7.
        entity.SonrakiKodDegeri = Math.Max(1, dto.SonrakiKodDegeri);
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
