/*
 * Manages restaurant halls (salons) for the active branch on top of a shared CRUD base. The base
 * class calls the overrides here to find a soft-deleted record to revive, project entities to
 * responses, fill entities from requests and check deletions. Filling an entity settles its code
 * first: a usable requested code is kept, or one is generated from the name and given a number
 * suffix until it is unused. When an existing hall's code changes, the names of its tables are
 * rebuilt from the new code. A hall cannot be deleted while it still has tables that are not
 * deleted.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Services.Common;
using Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using System.Linq.Expressions;

namespace Mellanex.Restoran.Persistence.Services;

public class SalonService : RestoranCrudServisi<Salon, SalonReq, SalonRes>, ISalonService
{
    public SalonService(
        RestoranDbContext context,
        IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi)
    {
    }

    protected override DbSet<Salon> Table => _context.Salonlar;

    /// <summary>
    /// Looks only at soft-deleted halls of the active branch, matching on the name or on a non-null
    /// requested code.
    /// </summary>
    protected override Task<Salon?> SilinmisKaydiBulAsync(SalonReq dto)
    {
        return Table.IgnoreQueryFilters().FirstOrDefaultAsync(
            w => w.RowIsDeleted
                 && w.SubeId == AktifSubeId
                 && (w.Ad == dto.Ad || (dto.Kod != null && w.Kod == dto.Kod)));
    }

    protected override Expression<Func<Salon, SalonRes>> ToDto()
    {
        // The branch name comes from a correlated subquery inside the projection, so it is null
        // when no branch row matches.
        return entity => new SalonRes
        {
            Id = entity.Id,
            SubeId = entity.SubeId,
            SubeAdi = _context.Subeler
                .Where(w => w.Id == entity.SubeId)
                .Select(s => s.Ad)
                .FirstOrDefault(),
            Ad = entity.Ad,
            Kod = entity.Kod,
            Sira = entity.Sira,
            Aktif = entity.RowIsActive
        };
    }

    /// <summary>
    /// Async methods cannot take ref parameters, so the work is handed to a private async method.
    /// </summary>
    protected override Task ToEntityAsync(ref Salon entity, SalonReq dto)
    {
        return AlanlariDoldurAsync(entity, dto);
    }

    private async Task AlanlariDoldurAsync(Salon entity, SalonReq dto)
    {
        // The old code is kept before it is overwritten, so a change can be detected afterwards.
        var oncekiKod = entity.Kod;

        entity.Ad = dto.Ad;
        entity.Kod = await BenzersizKodUretAsync(dto.Kod, dto.Ad, entity.Id);
        entity.Sira = dto.Sira;
        entity.RowIsActive = dto.Aktif;

        // An empty Id means a new hall that has no tables yet, so renaming is skipped.
        if (entity.Id != Guid.Empty && oncekiKod != entity.Kod)
        {
            await MasaAdlariniYenileAsync(entity.Id, entity.Kod);
        }
    }

    private async Task<string> BenzersizKodUretAsync(string? istenenKod, string ad, Guid kayitId)
    {
        var normalize = SalonKoduUretici.Duzenle(istenenKod);
        // A requested code that is non-empty after normalizing is returned as it is, without the
        // in-use check.
        if (normalize.Length > 0)
        {
            return normalize;
        }

        var taban = SalonKoduUretici.Uret(ad);
        var aday = taban;
        var sayac = 1;

        // With a base of T, T is tried first, then T2, T3 and so on, because the counter is raised
        // before its first use.
        while (await KodKullanimdaMiAsync(aday, kayitId))
        {
            sayac++;
            aday = SalonKoduUretici.Duzenle(taban + sayac);
        }

        return aday;
    }

    private Task<bool> KodKullanimdaMiAsync(string kod, Guid kayitId)
    {
        // The record's own Id is left out, so an existing hall does not clash with its own code,
        // and soft-deleted rows do not count.
        return Table.IgnoreQueryFilters().AnyAsync(
            w => w.SubeId == AktifSubeId
                 && w.Kod == kod
                 && w.Id != kayitId
                 && w.RowIsDeleted == false);
    }

    private async Task MasaAdlariniYenileAsync(Guid salonId, string kod)
    {
        // Only the loaded tables are changed here; nothing is saved in this method.
        var masalar = await _context.Masalar
            .Where(w => w.SalonId == salonId && w.RowIsDeleted == false)
            .ToListAsync();

        foreach (var masa in masalar)
        {
            masa.MasaNo = MasaAdiUretici.Uret(kod, masa.Numara);
        }
    }

    protected override async Task<bool> DeleteValid(MellanexResultDto status, Salon entity)
    {
        if (!await base.DeleteValid(status, entity))
        {
            return false;
        }

        var masaVarMi = await _context.Masalar.AnyAsync(
            w => w.SalonId == entity.Id && w.RowIsDeleted == false);

        // When tables exist, the result is whatever KullanimdaHatasiVer returns after it records
        // the message in status.
        return !masaVarMi || KullanimdaHatasiVer(status, "Salona bağlı masalar olduğu için silinemez.");
    }
}
