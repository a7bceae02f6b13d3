/*
 * Matches an incoming phone number against non-deleted records whose Tur is 1, then publishes a
 * GelenArama event on the Pos channel. The event carries the number, whether a match was found,
 * and the record's id, name and address. The name comes from the matched record first, and
 * otherwise from the supplied directory name, but only when the settings allow it.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public class AramaServisi(RestoranDbContext context, IOlayYayinServisi olayYayinServisi) : IAramaServisi
{
    public async Task GelenAramaYayinlaAsync(string telefon, string? rehberAdi = null)
    {
        var temiz = (telefon ?? string.Empty).Trim();
        // A null or blank number publishes nothing.
        if (temiz.Length == 0) return;

        // The comparison is an exact match on the trimmed number, so differently formatted numbers
        // do not match.
        var cari = await context.Set<Domain.Entities.Cari>()
            .IgnoreQueryFilters()
            .Where(w => (int)w.Tur == 1 && w.Telefon == temiz && !w.RowIsDeleted)
            .Select(s => new { s.Id, s.Ad, s.Adres })
            .FirstOrDefaultAsync();

        var ad = await AdCozAsync(cari?.Ad, rehberAdi);

        await olayYayinServisi.YayinlaAsync(
            OlayKanal.Pos,
            "Arama",
            cari?.Id ?? Guid.NewGuid(),
            "GelenArama",
            new { Telefon = temiz, KayitliMi = cari != null, CariId = cari?.Id, Ad = ad, Adres = cari?.Adres });
    }

    private async Task<string?> AdCozAsync(string? kayitliAd, string? rehberAdi)
    {
        if (!string.IsNullOrWhiteSpace(kayitliAd))
            return kayitliAd;

        var temiz = (rehberAdi ?? string.Empty).Trim();
        if (temiz.Length == 0) return null;

        var ayar = await context.Set<Domain.Entities.AramaAyar>()
            .IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted)
            .Select(s => new { s.RehberAdiniKullan })
            .FirstOrDefaultAsync();
        // When no settings row exists or RehberAdiniKullan is false, the directory name is dropped
        // and null is returned.
        return ayar is { RehberAdiniKullan: true } ? temiz : null;
    }
}
