/*
 * Creates, maps and deletes Sube records by overriding hooks of the generic RestoranCrudServisi
 * base. Adding rejects a duplicate Ad, and mapping copies request fields onto the entity with a
 * Kod that no other undeleted record uses. A Depo row is queued for each new Sube, and a Sube
 * whose MerkezMi is false gets the menu-copy call from devralmaServisi. Deleting is refused while
 * undeleted Personeller rows reference the Sube; otherwise linked products, categories, campaigns,
 * salons and tables are flagged RowIsDeleted.
 */
using System.Linq.Expressions;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Services.Common;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.Localization;

namespace Mellanex.Restoran.Persistence.Services;

public class SubeService : RestoranCrudServisi<Sube, SubeReq, SubeRes>, ISubeService
{
    /// <summary>
    /// Set once by the constructor and read only by InsertAfterAsync.
    /// </summary>
    private ISubeDevralmaServisi devralmaServisi;

    public SubeService(
        RestoranDbContext context,
        IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi,
        ISubeDevralmaServisi devralmaServisi)
        : base(context, localizer, olayYayinServisi)
    {
        this.devralmaServisi = devralmaServisi;
    }

    protected override DbSet<Sube> Table => _context.Subeler;

    // --- Add ---
    protected override async Task AddValidAsync(MellanexResultDto<SubeRes> status, SubeReq dto)
    {
        // Compares Ad exactly as sent, with no trimming or case folding, so names differing only
        // in spacing or case pass.
        await BenzersizDegilseHataVerAsync(
            status,
            w => w.Ad == dto.Ad,
            "Bu şube adı zaten kullanılıyor.");
    }

    // --- Silinmiş kayıt bulma ---
    protected override async Task<Sube?> SilinmisKaydiBulAsync(SubeReq dto)
        => await Table.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.Ad == dto.Ad && w.RowIsDeleted);

    // --- DTO Dönüşümleri ---
    protected override Expression<Func<Sube, SubeRes>> ToDto()
        => entity => new SubeRes
        {
            Id = entity.Id,
            Ad = entity.Ad,
            Kod = entity.Kod,
            Adres = entity.Adres,
            Telefon = entity.Telefon,
            MerkezMi = entity.MerkezMi,
            SunucuSlug = entity.SunucuSlug,
            LisansAnahtari = entity.LisansAnahtari,
            Aktif = entity.RowIsActive
        };

    // --- Entity Dönüşümleri ---
    protected override Task ToEntityAsync(ref Sube entity, SubeReq dto)
        => AlanlariDoldurAsync(entity, dto);

    /// <summary>
    /// Dto alanlarını entity&apos;ye yazar. Hem yeni kayıt hem güncelleme akışını kapsar.
    /// </summary>
    private async Task AlanlariDoldurAsync(Sube entity, SubeReq dto)
    {
        entity.Ad = dto.Ad;
        // Kod is recomputed on every mapping. Passing entity.Id lets the record's own current code
        // count as free.
        entity.Kod = await BenzersizKodUretAsync(dto.Kod, dto.Ad, entity.Id);
        entity.Adres = dto.Adres;
        entity.Telefon = dto.Telefon;
        entity.MerkezMi = dto.MerkezMi;

        // Blank or whitespace values leave the stored SunucuSlug, SubeIsletmeNo and LisansAnahtari
        // unchanged, so these fields cannot be cleared through this mapping.
        if (!string.IsNullOrWhiteSpace(dto.SunucuSlug))
            entity.SunucuSlug = dto.SunucuSlug;
        if (!string.IsNullOrWhiteSpace(dto.SubeIsletmeNo))
            entity.SubeIsletmeNo = dto.SubeIsletmeNo;
        if (!string.IsNullOrWhiteSpace(dto.LisansAnahtari))
            entity.LisansAnahtari = dto.LisansAnahtari;

        // ToDto maps RowIsActive back out as Aktif.
        entity.RowIsActive = dto.Aktif;
    }

    /// <summary>
    /// İstemci değeri boş ise veya peşin kullanımdaysa otomatik üretilen benzersiz kod döner.
    /// </summary>
    private async Task<string> BenzersizKodUretAsync(string? istenenKod, string ad, Guid kayitId)
    {
        // A null requested code becomes an empty string here, which later selects pattern-based
        // generation instead of suffix variants.
        var temiz = (istenenKod ?? string.Empty).Trim();
        // A requested code that already contains a digit is returned as normalized with suffix 1
        // when no other live branch uses it; otherwise the suffix loop below is used.
        if (SubeKoduUretici.RakamIceriyorMu(temiz))
        {
            var rakamli = SubeKoduUretici.RakamliHaleGetir(temiz, 1);
            if (!await KodKullanimdaMiAsync(rakamli, kayitId))
                return rakamli;
        }

        // The format string comes from the undeleted SistemAyarlari row with key "numara.sube".
        // When no row exists it is null and is passed to Uret as is.
        var bicim = await _context.SistemAyarlari.Where(w => w.Anahtar == "numara.sube" && !w.RowIsDeleted)
            .Select(s => s.Deger)
            .FirstOrDefaultAsync();
        // Captured once so every attempt, including the fallback, uses the same timestamp.
        var istekTarihi = DateTime.UtcNow;
        // Tries suffixes 1 through DenemeSiniri minus one. For example, with a limit of 5, four
        // candidates are checked. A non-empty requested code yields numbered variants of itself;
        // an empty one yields generated codes.
        for (var deneme = 1; deneme < SubeKoduSabitleri.DenemeSiniri; deneme++)
        {
            var aday = temiz.Length > 0
                ? SubeKoduUretici.RakamliHaleGetir(temiz, deneme)
                : SubeKoduUretici.Uret(bicim, ad, deneme, istekTarihi);
            if (!await KodKullanimdaMiAsync(aday, kayitId))
                return aday;
        }

        // When every attempt is taken, the code for suffix DenemeSiniri is returned without a
        // usage check.
        return SubeKoduUretici.Uret(bicim, ad, SubeKoduSabitleri.DenemeSiniri, istekTarihi);
    }

    /// <summary>
    /// Soft-deleted rows and the record itself are ignored, so a deleted Sube's code can be reused.
    /// </summary>
    private Task<bool> KodKullanimdaMiAsync(string kod, Guid kayitId)
        => Table.AnyAsync(w => w.Kod == kod && w.Id != kayitId && !w.RowIsDeleted);

    // --- Silme ---
    protected override async Task DeleteBeforeAsync(Sube entity)
    {
        // Silinen şubeye bağlı alt kayıtları RowIsDeleted=true yap
        var urunler = await _context.Urunler.IgnoreQueryFilters()
            .Where(w => w.SubeId == entity.Id && !w.RowIsDeleted)
            .ToListAsync();
        // IgnoreQueryFilters includes rows the global filters would hide, while the explicit
        // RowIsDeleted test skips rows already deleted. The flags are only tracked changes and
        // take effect when the context is saved.
        foreach (var u in urunler) u.RowIsDeleted = true;

        var kategoriler = await _context.UrunKategorileri.IgnoreQueryFilters()
            .Where(w => w.SubeId == entity.Id && !w.RowIsDeleted)
            .ToListAsync();
        foreach (var k in kategoriler) k.RowIsDeleted = true;

        var kampanyalar = await _context.Set<Kampanya>().IgnoreQueryFilters()
            .Where(w => w.SubeId == entity.Id && !w.RowIsDeleted)
            .ToListAsync();
        foreach (var kp in kampanyalar) kp.RowIsDeleted = true;

        var salonlar = await _context.Salonlar.IgnoreQueryFilters()
            .Where(w => w.SubeId == entity.Id && !w.RowIsDeleted)
            .ToListAsync();
        foreach (var s in salonlar) s.RowIsDeleted = true;

        var masalar = await _context.Masalar.IgnoreQueryFilters()
            .Where(w => w.SubeId == entity.Id && !w.RowIsDeleted)
            .ToListAsync();
        foreach (var m in masalar) m.RowIsDeleted = true;
    }

    // --- Ekleme Sonrası ---
    protected override async Task InsertAfterAsync(Sube entity, SubeReq dto)
    {
        // Merkez olmayan şube, merkez şubenin menüsünü devralır.
        if (!entity.MerkezMi)
        {
            await devralmaServisi.MerkeziMenuyuDevralAsync(entity.Id);
        }
    }

    protected override Task InsertBeforeAsync(Sube entity, SubeReq dto)
    {
        // The Depo is only added to the context and is saved together with the new Sube. Its
        // SubeId relies on entity.Id already holding the key.
        _context.Set<Depo>().Add(new()
        {
            SubeId = entity.Id,
            MerkezMi = true,
            Ad = "Merkez Depo"
        });
        return Task.CompletedTask;
    }

    protected override async Task<bool> DeleteValid(MellanexResultDto status, Sube entity)
    {
        // The base rules run first, and a false result stops the checks here.
        if (!await base.DeleteValid(status, entity)) return false;

        // Personnel block deletion outright, whereas the other child rows are soft-deleted in
        // DeleteBeforeAsync.
        var personelVarMi = await _context.Personeller.IgnoreQueryFilters()
            .AnyAsync(w => w.SubeId == entity.Id && !w.RowIsDeleted);
        if (personelVarMi)
            return KullanimdaHatasiVer(status, "Şubeye bağlı personel var, silinemez.");

        return true;
    }
}
