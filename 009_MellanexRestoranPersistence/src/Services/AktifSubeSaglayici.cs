/*
 * Stores the active branch and visibility choices and copies them onto the shared
 * RestoranDbContext each time Ayarla runs. The branch lookups bypass the context's query filters
 * and exclude soft-deleted rows themselves. When no branch exists, a central branch is created and
 * saved.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mellanex.Restoran.Persistence.Services;

public class AktifSubeSaglayici : IAktifSubeSaglayici
{
    private readonly RestoranDbContext _context;

    public AktifSubeSaglayici(RestoranDbContext context)
    {
        _context = context;
        // Until Ayarla runs, every branch is visible and none is active.
        TumSubeleriGorurMu = true;
    }

    public Guid? AktifSubeId { get; private set; }

    public bool TumSubeleriGorurMu { get; private set; }

    public void Ayarla(Guid? subeId, bool tumSubeleriGorur, bool subeMuduru = false, bool merkeziMenu = true, IReadOnlyCollection<Guid>? izinliSubeler = null)
    {
        // A new collection is built each call; null gives an empty one.
        _context.IzinliSubeIdleri = izinliSubeler == null ? new() : new(izinliSubeler);
        AktifSubeId = subeId;
        TumSubeleriGorurMu = tumSubeleriGorur;
        _context.AktifSubeId = subeId;
        _context.TumSubeleriGoster = tumSubeleriGorur;
        _context.SubeMuduruAktif = subeMuduru;
        _context.MerkeziMenuGoster = merkeziMenu;
    }

    public Task<bool> SubeVarMiAsync(Guid subeId)
    {
        return _context.Subeler
            .IgnoreQueryFilters()
            .AnyAsync(w => w.Id == subeId && !w.RowIsDeleted);
    }

    public Task<bool> SubeOzelMenuMuAsync(Guid subeId)
    {
        return _context.Subeler
            .IgnoreQueryFilters()
            .Where(w => w.Id == subeId && !w.RowIsDeleted)
            .Select(s => s.OzelUrunMenusu)
            .FirstOrDefaultAsync();
    }

    public async Task<Guid> VarsayilanSubeIdGetirAsync()
    {
        // A descending sort puts central branches first, then by name; the nullable cast makes an
        // empty table give null, not Guid.Empty.
        var id = await _context.Subeler
            .IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted)
            .OrderByDescending(o => o.MerkezMi)
            .ThenBy(o => o.Ad)
            .Select(s => (Guid?)s.Id)
            .FirstOrDefaultAsync();

        if (id.HasValue)
        {
            return id.Value;
        }

        var sube = new Sube { Ad = "Merkez", Kod = "MRK001", MerkezMi = true };
        await _context.Subeler.AddAsync(sube);
        await _context.SaveChangesAsync();
        // The Id is read only after SaveChangesAsync.
        return sube.Id;
    }
}
