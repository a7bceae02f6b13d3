/*
 * Create, update, delete and projection rules for role definitions, supplied as overrides to the
 * shared RestoranCrudServisi. ToEntityAsync normalises each request: it trims text, turns blank
 * optional fields into null and clamps the code-plan values. Before insert or update, a Yonetici
 * base role is swapped for the upper role of the current setup type. Adding reports an error for a
 * duplicate name, a soft-deleted record with the same name can be looked up, and a role still used
 * by live personnel is refused on delete.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Kodlar;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

public class RolTanimiService : RestoranCrudServisi<RolTanimi, RolTanimiReq, RolTanimiRes>, IRolTanimiService
{
    /// <summary>Kurulum türüne göre üst rolü veren kaynak.</summary>
    private readonly IKurulumTuruKaynagi _kurulumTuru;

    public RolTanimiService(
        RestoranDbContext context,
        IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi,
        IKurulumTuruKaynagi kurulumTuru) : base(context, localizer, olayYayinServisi)
    {
        _kurulumTuru = kurulumTuru;
    }

    protected override DbSet<RolTanimi> Table => _context.RolTanimlari;

    /// <summary>
    /// Taban rol olarak üst rol seçildiyse, kurulum türünün üst rolü uygulanır.
    /// </summary>
    protected override async Task InsertBeforeAsync(RolTanimi entity, RolTanimiReq dto)
    {
        await SubedeUstRoluUygulaAsync(entity);
    }

    /// <summary>Düzenlemede aynı kural.</summary>
    protected override async Task UpdateBeforeAsync(RolTanimi entity, RolTanimiReq dto)
    {
        await SubedeUstRoluUygulaAsync(entity);
    }

    private async Task SubedeUstRoluUygulaAsync(RolTanimi entity)
    {
        // Only a Yonetici base role is replaced; any other value is kept as it stands.
        if (entity.TabanRol == PersonelRol.Yonetici)
        {
            entity.TabanRol = await _kurulumTuru.UstRolAsync();
        }
    }

    protected override async Task AddValidAsync(MellanexResultDto<RolTanimiRes> status, RolTanimiReq dto)
    {
        await BenzersizDegilseHataVerAsync(status, w => w.Ad == dto.Ad, "Bu adla bir rol tanımı zaten var.");
    }

    /// <summary>
    /// Aynı ada sahip silinmiş kaydı bulur.
    /// </summary>
    protected override Task<RolTanimi?> SilinmisKaydiBulAsync(RolTanimiReq dto)
    {
        // IgnoreQueryFilters lets the query see rows the context's global filters would hide, so a
        // soft-deleted role can be found by name.
        return Table.IgnoreQueryFilters()
                    .FirstOrDefaultAsync(w => w.Ad == dto.Ad && w.RowIsDeleted);
    }

    protected override async Task<bool> DeleteValid(MellanexResultDto status, RolTanimi entity)
    {
        // The base checks run first, and when they fail the personnel query is skipped.
        if (!await base.DeleteValid(status, entity))
        {
            return false;
        }

        var bagliPersonelVarMi = await _context.Personeller.AnyAsync(
            w => w.RolTanimiId == entity.Id && !w.RowIsDeleted);

        // The || short-circuits, so KullanimdaHatasiVer is called only when linked live personnel
        // exist, and its return value becomes the result.
        return !bagliPersonelVarMi || KullanimdaHatasiVer(status, "Bu role bağlı personel var; silinemez.");
    }

    protected override Expression<Func<RolTanimi, RolTanimiRes>> ToDto()
    {
        // Tüm alanlar açıkça yansıtılır.
        return entity => new RolTanimiRes
        {
            Id               = entity.Id,
            Ad               = entity.Ad,
            TabanRol         = entity.TabanRol,
            Moduller         = entity.Moduller,
            Aciklama         = entity.Aciklama,
            Sira             = entity.Sira,
            KodOneki         = entity.KodOneki,
            KodAyraci        = entity.KodAyraci,
            KodBasamak       = entity.KodBasamak,
            SonrakiKodDegeri = entity.SonrakiKodDegeri,
            Aktif            = entity.RowIsActive
        };
    }

    protected override Task ToEntityAsync(ref RolTanimi entity, RolTanimiReq dto)
    {
        entity.Ad       = dto.Ad.Trim();

        // Taban rol seçilmediyse modüllerden çözülür.
        entity.TabanRol = dto.TabanRol ?? RolSabitleri.TabanRolCoz(dto.Moduller);

        // A null list becomes empty and blank entries are dropped: ["X", "", " "] becomes ["X"].
        entity.Moduller = (dto.Moduller ?? []).Where(w => !string.IsNullOrWhiteSpace(w)).ToList();
        entity.Aciklama = string.IsNullOrWhiteSpace(dto.Aciklama) ? null : dto.Aciklama.Trim();
        entity.Sira     = dto.Sira;

        // Boş gelen plan alanları null yapılır.
        entity.KodOneki   = string.IsNullOrWhiteSpace(dto.KodOneki) ? null : dto.KodOneki.Trim();
        entity.KodAyraci  = string.IsNullOrWhiteSpace(dto.KodAyraci) ? null : dto.KodAyraci.Trim();
        entity.KodBasamak = KodUretici.BasamagiDuzelt(dto.KodBasamak, KodSablonuSabitleri.VarsayilanBasamak);

        // The next code value is never below 1: 0 or -5 becomes 1, while 7 stays 7.
        entity.SonrakiKodDegeri = Math.Max(1, dto.SonrakiKodDegeri);

        entity.RowIsActive = dto.Aktif;
        // The mapping is synchronous, and the method cannot be async anyway because async methods
        // may not take ref parameters, so it returns a completed task.
        return Task.CompletedTask;
    }
}
