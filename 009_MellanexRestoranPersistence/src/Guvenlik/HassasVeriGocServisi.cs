/*
 * Rewrites sensitive columns still stored unprotected. For each table it runs a GocSorgulari query
 * to get affected Ids, loads those entities with query filters ignored, marks the sensitive
 * properties modified and saves. The converters set up by HassasAlanlariSifrele then apply Koru to
 * the written values. Tables are handled one after another on the same context, each with its own
 * SaveChangesAsync, and the number of rewritten rows is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Guvenlik;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Guvenlik;

/// <summary>
/// Duz metin saklanmis hassas alanlari degistirilmis olarak isaretleyip yeniden yazar;
/// yazarken alanlarin converter'i degeri sifreler.
/// </summary>
public class HassasVeriGocServisi
{
    private readonly RestoranDbContext _context;
    private readonly ILogger<HassasVeriGocServisi> _logger;

    public HassasVeriGocServisi(RestoranDbContext context, ILogger<HassasVeriGocServisi> logger)
    {
        _context = context;
        _logger = logger;
    }

    /// <summary>
    /// Tum tablolardaki korunmamis kayitlari sifreler ve sifrelenen kayit sayisini doner.
    /// </summary>
    public async Task<int> DuzMetinKayitlariSifreleAsync(CancellationToken iptalJetonu = default)
    {
        // The total counts rows, not fields: a PazarYeriAyar row with three unprotected fields
        // adds one. Each table is saved before the next starts, so a cancellation or failure
        // midway leaves earlier tables already rewritten.
        var sayi = await OdemeParametreleriniTasiAsync(iptalJetonu);
        sayi += await PazarYeriAyarlariniTasiAsync(iptalJetonu);
        sayi += await QrMenuAyarlariniTasiAsync(iptalJetonu);
        sayi += await MobilKopruAyarlariniTasiAsync(iptalJetonu);
        sayi += await SubeleriTasiAsync(iptalJetonu);
        sayi += await EBelgeAyarlariniTasiAsync(iptalJetonu);
        // Only a run that rewrote something logs the warning, so a repeated run that finds nothing
        // stays silent.
        if (sayi > 0)
        {
            _logger.LogWarning("Duz metin saklanan {Sayi} hassas kayit sifrelendi.", sayi);
        }

        return sayi;
    }

    private async Task<int> OdemeParametreleriniTasiAsync(CancellationToken iptalJetonu)
    {
        var kimlikler = await KorunmamisKimlikleriGetirAsync(GocSorgulari.OdemeTipiParametreleri, iptalJetonu);
        // An empty Id list skips both loading and saving.
        if (kimlikler.Count == 0)
        {
            return 0;
        }

        // The raw query sees every row, so IgnoreQueryFilters is needed here; without it, rows
        // hidden by a global filter would be left unconverted.
        var kayitlar = await _context.OdemeTipiParametreleri.IgnoreQueryFilters()
            .Where(w => kimlikler.Contains(w.Id)).ToListAsync(iptalJetonu);
        foreach (var kayit in kayitlar)
        {
            // The loaded value equals the tracked original, so without IsModified the change
            // tracker sees no change and SaveChanges writes nothing. Null values stay unmarked,
            // which keeps them out of the UPDATE.
            _context.Entry(kayit).Property(p => p.Deger).IsModified = kayit.Deger != null;
        }

        await _context.SaveChangesAsync(iptalJetonu);
        return kayitlar.Count;
    }

    private async Task<int> PazarYeriAyarlariniTasiAsync(CancellationToken iptalJetonu)
    {
        var kimlikler = await KorunmamisKimlikleriGetirAsync(GocSorgulari.PazarYeriAyarlari, iptalJetonu);
        if (kimlikler.Count == 0)
        {
            return 0;
        }

        var kayitlar = await _context.PazarYeriAyarlari.IgnoreQueryFilters()
            .Where(w => kimlikler.Contains(w.Id)).ToListAsync(iptalJetonu);
        foreach (var kayit in kayitlar)
        {
            var takip = _context.Entry(kayit);
            // ApiAnahtari and ApiSifresi are always marked, while WebhookGizliAnahtari is marked
            // only when it has a value.
            takip.Property(p => p.ApiAnahtari).IsModified = true;
            takip.Property(p => p.ApiSifresi).IsModified = true;
            takip.Property(p => p.WebhookGizliAnahtari).IsModified = kayit.WebhookGizliAnahtari != null;
            // The mask is recomputed from the loaded key; when Maskele yields null, the stored
            // mask is kept.
            kayit.ApiAnahtariMaskeli = HassasVeriMaskeleyici.Maskele(kayit.ApiAnahtari)
                ?? kayit.ApiAnahtariMaskeli;
        }

        await _context.SaveChangesAsync(iptalJetonu);
        return kayitlar.Count;
    }

    private async Task<int> QrMenuAyarlariniTasiAsync(CancellationToken iptalJetonu)
    {
        var kimlikler = await KorunmamisKimlikleriGetirAsync(GocSorgulari.QrMenuAyarlari, iptalJetonu);
        if (kimlikler.Count == 0)
        {
            return 0;
        }

        var kayitlar = await _context.QrMenuAyarlari.IgnoreQueryFilters()
            .Where(w => kimlikler.Contains(w.Id)).ToListAsync(iptalJetonu);
        foreach (var kayit in kayitlar)
        {
            _context.Entry(kayit).Property(p => p.GizliAnahtar).IsModified = kayit.GizliAnahtar != null;
        }

        await _context.SaveChangesAsync(iptalJetonu);
        return kayitlar.Count;
    }

    private async Task<int> MobilKopruAyarlariniTasiAsync(CancellationToken iptalJetonu)
    {
        var kimlikler = await KorunmamisKimlikleriGetirAsync(GocSorgulari.MobilKopruAyarlari, iptalJetonu);
        if (kimlikler.Count == 0)
        {
            return 0;
        }

        var kayitlar = await _context.MobilKopruAyarlari.IgnoreQueryFilters()
            .Where(w => kimlikler.Contains(w.Id)).ToListAsync(iptalJetonu);
        foreach (var kayit in kayitlar)
        {
            // The query returns only rows whose GizliAnahtar was non-null, so each loaded row has
            // a value to rewrite.
            _context.Entry(kayit).Property(p => p.GizliAnahtar).IsModified = true;
        }

        await _context.SaveChangesAsync(iptalJetonu);
        return kayitlar.Count;
    }

    private async Task<int> SubeleriTasiAsync(CancellationToken iptalJetonu)
    {
        var kimlikler = await KorunmamisKimlikleriGetirAsync(GocSorgulari.Subeler, iptalJetonu);
        if (kimlikler.Count == 0)
        {
            return 0;
        }

        var kayitlar = await _context.Subeler.IgnoreQueryFilters()
            .Where(w => kimlikler.Contains(w.Id)).ToListAsync(iptalJetonu);
        foreach (var kayit in kayitlar)
        {
            // As with the other tables, the query returned these rows only because LisansAnahtari
            // was non-null and unprefixed.
            _context.Entry(kayit).Property(p => p.LisansAnahtari).IsModified = true;
        }

        await _context.SaveChangesAsync(iptalJetonu);
        return kayitlar.Count;
    }

    private async Task<int> EBelgeAyarlariniTasiAsync(CancellationToken iptalJetonu)
    {
        var kimlikler = await KorunmamisKimlikleriGetirAsync(GocSorgulari.EBelgeAyarlari, iptalJetonu);
        if (kimlikler.Count == 0)
        {
            return 0;
        }

        var kayitlar = await _context.EBelgeAyarlari.IgnoreQueryFilters()
            .Where(w => kimlikler.Contains(w.Id)).ToListAsync(iptalJetonu);
        foreach (var kayit in kayitlar)
        {
            var takip = _context.Entry(kayit);
            // The query ORs both conditions, so one key can be unprotected while the other is
            // null; each key is marked only if it is present.
            takip.Property(p => p.ApiAnahtari).IsModified = kayit.ApiAnahtari != null;
            takip.Property(p => p.ApiSifresi).IsModified = kayit.ApiSifresi != null;
        }

        await _context.SaveChangesAsync(iptalJetonu);
        return kayitlar.Count;
    }

    /// <summary>
    /// Runs a scalar raw query that reads the aliased Value column. The resulting list feeds
    /// Contains, which EF Core translates into an SQL membership test.
    /// </summary>
    private async Task<List<Guid>> KorunmamisKimlikleriGetirAsync(string sorgu, CancellationToken iptalJetonu)
        => await _context.Database.SqlQueryRaw<Guid>(sorgu).ToListAsync(iptalJetonu);
}
