/*
 * Keeps one call-settings record and serves it to callers. GetirAsync and GuncelleAsync both go
 * through KayitGetirYaOlusturAsync, so even a plain read inserts a disabled record with a fresh
 * key when none exists. AktifGizliAnahtarAsync and AktifAyarAsync only read, and return null when
 * no record exists. Each key is 16 random bytes written as 32 hex characters.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Persistence.Contexts;
using System.Security.Cryptography;

namespace Mellanex.Restoran.Persistence.Services;

public class AramaAyarServisi(RestoranDbContext context) : IAramaAyarServisi
{
    public async Task<MellanexResultDto<AramaAyarRes>> GetirAsync()
    {
        var ayar = await KayitGetirYaOlusturAsync();
        return new MellanexResultDto<AramaAyarRes> { Result = ToRes(ayar) };
    }

    public async Task<MellanexResultDto<AramaAyarRes>> GuncelleAsync(AramaAyarReq req)
    {
        var ayar = await KayitGetirYaOlusturAsync();
        ayar.Etkin = req.Etkin;
        ayar.BaglantiTipi = req.BaglantiTipi;
        ayar.RehberAdiniKullan = req.RehberAdiniKullan;

        // A new key is made when the request asks for one or the stored key is blank. Otherwise an
        // update keeps the existing key.
        if (req.AnahtarYenile || string.IsNullOrWhiteSpace(ayar.GizliAnahtar))
            ayar.GizliAnahtar = YeniAnahtar();

        await context.SaveChangesAsync();
        return new MellanexResultDto<AramaAyarRes> { Result = ToRes(ayar) };
    }

    public async Task<string?> AktifGizliAnahtarAsync()
    {
        var ayar = await context.Set<Domain.Entities.AramaAyar>()
            .IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted)
            .FirstOrDefaultAsync();
        // The key is returned only when the setting is enabled and the key is non-blank, so a
        // disabled record yields null even though it holds a key.
        return ayar != null && ayar.Etkin && !string.IsNullOrWhiteSpace(ayar.GizliAnahtar)
            ? ayar.GizliAnahtar
            : null;
    }

    public async Task<AramaAyarRes?> AktifAyarAsync()
    {
        var ayar = await context.Set<Domain.Entities.AramaAyar>()
            .IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted)
            .FirstOrDefaultAsync();
        return ayar == null ? null : ToRes(ayar);
    }

    private async Task<Domain.Entities.AramaAyar> KayitGetirYaOlusturAsync()
    {
        // Any global query filters are bypassed and only the soft-delete check is applied again.
        // With no ordering, several live rows would give whichever one the database returns first.
        var ayar = await context.Set<Domain.Entities.AramaAyar>()
            .IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted)
            .FirstOrDefaultAsync();
        if (ayar != null) return ayar;

        ayar = new Domain.Entities.AramaAyar { Etkin = false, GizliAnahtar = YeniAnahtar() };
        await context.Set<Domain.Entities.AramaAyar>().AddAsync(ayar);
        // The new row is saved at once, so GuncelleAsync edits a persisted entity and then saves a
        // second time.
        await context.SaveChangesAsync();
        return ayar;
    }

    private static string YeniAnahtar()
        => Convert.ToHexString(RandomNumberGenerator.GetBytes(16));

    private static AramaAyarRes ToRes(Domain.Entities.AramaAyar ayar) => new()
    {
        Etkin = ayar.Etkin,
        GizliAnahtar = ayar.GizliAnahtar,
        BaglantiTipi = ayar.BaglantiTipi,
        RehberAdiniKullan = ayar.RehberAdiniKullan,
    };
}
