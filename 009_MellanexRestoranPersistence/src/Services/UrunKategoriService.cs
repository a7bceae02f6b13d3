/*
 * Manages restaurant product categories by filling in the hooks of a shared CRUD base class. The
 * class supplies the table, a lookup for soft-deleted rows, a name-uniqueness check on add, the
 * request-to-entity copy, a query-side projection to the response and a guard that stops deletion
 * while products still reference the category. A separate method reads the stored photo bytes on
 * their own.
 */
using System.Linq.Expressions;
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

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// UrunKategori CRUD servisi.
/// </summary>
public class UrunKategoriService
    : RestoranCrudServisi<UrunKategori, UrunKategoriReq, UrunKategoriRes>, IUrunKategoriService
{
    public UrunKategoriService(
        RestoranDbContext context,
        IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi)
        : base(context, localizer, olayYayinServisi)
    {
    }

    protected override DbSet<UrunKategori> Table => _context.UrunKategorileri;

    /// <summary>
    /// Bypasses the global query filters so that rows already marked deleted become visible. It
    /// returns the first deleted row whose Ad matches exactly, or null.
    /// </summary>
    protected override Task<UrunKategori?> SilinmisKaydiBulAsync(UrunKategoriReq dto)
        => Table.IgnoreQueryFilters()
            .FirstOrDefaultAsync(w => w.RowIsDeleted && w.Ad == dto.Ad, CancellationToken.None);

    /// <summary>
    /// Fetches only the photo column. The result is null both when the category is missing or
    /// deleted and when it has no photo.
    /// </summary>
    public Task<byte[]?> FotoGetirAsync(Guid kategoriId)
        => Table.Where(w => w.Id == kategoriId && !w.RowIsDeleted)
            .Select(s => s.Foto)
            .FirstOrDefaultAsync(CancellationToken.None);

    protected override async Task AddValidAsync(MellanexResultDto<UrunKategoriRes> status, UrunKategoriReq dto)
    {
        // Fails the add when the uniqueness check finds an existing category with the same Ad.
        await BenzersizDegilseHataVerAsync(status,
            w => w.Ad == dto.Ad,
            "Bu kategori adı zaten kullanılıyor.");
    }

    /// <summary>
    /// Built as an expression so the branch-name subqueries run inside the database query. A null
    /// SubeId marks a central category, which takes the name of the non-deleted branch flagged
    /// MerkezMi.
    /// </summary>
    protected override Expression<Func<UrunKategori, UrunKategoriRes>> ToDto()
        => entity => new UrunKategoriRes
        {
            Id = entity.Id,
            SubeId = entity.SubeId,
            SubeAdi = entity.SubeId == null
                ? _context.Subeler.Where(w => w.MerkezMi && !w.RowIsDeleted).Select(s => s.Ad).FirstOrDefault()
                : _context.Subeler.Where(w => w.Id == entity.SubeId).Select(s => s.Ad).FirstOrDefault(),
            Ad = entity.Ad,
            RenkKodu = entity.RenkKodu,
            Sira = entity.Sira,
            KodOneki = entity.KodOneki,
            KodAyraci = entity.KodAyraci,
            KodBasamak = entity.KodBasamak,
            SonrakiKodDegeri = entity.SonrakiKodDegeri,
            FotoVarMi = entity.Foto != null,
            FotoSadeceQrMenude = entity.FotoSadeceQrMenude,
            MerkeziMi = entity.SubeId == null,
            Aktif = entity.RowIsActive
        };

    protected override Task ToEntityAsync(ref UrunKategori entity, UrunKategoriReq dto)
    {
        entity.Ad = dto.Ad;
        entity.RenkKodu = dto.RenkKodu;
        entity.Sira = dto.Sira;
        // A blank or whitespace-only prefix is stored as null. Otherwise it is trimmed, so " A "
        // becomes "A".
        entity.KodOneki = string.IsNullOrWhiteSpace(dto.KodOneki) ? null : dto.KodOneki.Trim();
        entity.KodAyraci = string.IsNullOrWhiteSpace(dto.KodAyraci) ? null : dto.KodAyraci.Trim();
        entity.KodBasamak = KodUretici.BasamagiDuzelt(dto.KodBasamak, KodSablonuSabitleri.VarsayilanBasamak);
        // The next code value is floored at 1, so a request value of 0 or -5 is stored as 1.
        entity.SonrakiKodDegeri = Math.Max(1, dto.SonrakiKodDegeri);
        // FotoSil takes precedence over any uploaded photo. A null or empty Foto leaves the
        // current photo as it is, so an update that omits the photo keeps it.
        if (dto.FotoSil)
        {
            entity.Foto = null;
        }
        else if (dto.Foto is { Length: > 0 })
        {
            entity.Foto = dto.Foto;
        }
        entity.FotoSadeceQrMenude = dto.FotoSadeceQrMenude;
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }

    /// <summary>Kategoriye bağlı ürün varsa silinemez.</summary>
    protected override async Task<bool> DeleteValid(MellanexResultDto status, UrunKategori entity)
    {
        // Any rejection from the base checks is returned before products are queried.
        if (!await base.DeleteValid(status, entity))
        {
            return false;
        }

        var urunVar = await _context.Urunler.AnyAsync(w => w.KategoriId == entity.Id && !w.RowIsDeleted);
        // Only non-deleted products block deletion. When such products exist, the result comes
        // from KullanimdaHatasiVer.
        return !urunVar || KullanimdaHatasiVer(status, "Kategoriye bağlı ürünler olduğu için silinemez.");
    }
}
