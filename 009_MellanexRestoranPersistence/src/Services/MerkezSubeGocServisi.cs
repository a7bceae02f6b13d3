/*
 * Brings an existing database up to the data later code relies on: a default branch when no
 * non-deleted branch exists, one main depot for each branch with no non-deleted depot, and a
 * rewrite of branch codes that fail SubeKoduUretici's digit check. Every query bypasses the global
 * filters and drops soft-deleted rows by hand, and each step saves separately.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public class MerkezSubeGocServisi
{
    private RestoranDbContext _context;

    public MerkezSubeGocServisi(RestoranDbContext context)
    {
        _context = context;
    }

    public async Task MerkezSubeyiGarantileAsync()
    {
        _context.TumSubeleriGoster = true;

        // Any non-deleted branch satisfies this check, whether or not it is flagged MerkezMi.
        var merkezVar = await _context.Subeler
            .IgnoreQueryFilters()
            .AnyAsync(w => !w.RowIsDeleted);

        if (!merkezVar)
        {
            await _context.Subeler.AddAsync(new Sube
            {
                Ad = "Merkez",
                Kod = "MRK001",
                MerkezMi = true
            });

            // This save comes first because the depot step queries the database, where an added
            // but unsaved branch would not yet appear.
            await _context.SaveChangesAsync();
        }

        await AnaDepolariGarantileAsync();
        await SubeKodlariniRakamliYapAsync();
    }

    //Not: eski kurulumlardan kalan rakamsiz sube kodlarini rakamli hale getirir.
    private async Task SubeKodlariniRakamliYapAsync()
    {
        List<Sube> subeler = await _context.Subeler
            .IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted)
            .ToListAsync();

        HashSet<string> kullanilan = new(subeler.Select(s => s.Kod), StringComparer.OrdinalIgnoreCase);
        bool degisti = false;

        foreach (Sube sube in subeler.Where(w => !SubeKoduUretici.RakamIceriyorMu(w.Kod)))
        {
            int sayac = 1;
            string yeniKod = SubeKoduUretici.RakamliHaleGetir(sube.Kod, sayac);

            // The counter rises from 1 until an unused code appears; if the codes for counters 1
            // and 2 are both taken, counter 3 is used, and the set compares codes
            // case-insensitively.
            while (kullanilan.Contains(yeniKod))
                yeniKod = SubeKoduUretici.RakamliHaleGetir(sube.Kod, ++sayac);

            // Recording the new code stops two branches converted in the same pass from receiving
            // the same code.
            kullanilan.Add(yeniKod);
            sube.Kod = yeniKod;
            degisti = true;
        }

        if (degisti)
            await _context.SaveChangesAsync();
    }

    //Not: her subede en az bir tane ana depo olmasi gerekir. Eski kurulumlar icin eksik olani otomatik kur.
    private async Task AnaDepolariGarantileAsync()
    {
        // This stays a query so the Contains below becomes part of a single database query.
        IQueryable<Guid> depoluSubeler = _context.Set<Depo>()
            .IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted)
            .Select(s => s.SubeId);

        List<Guid> depoYok = await _context.Subeler
            .IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted && !depoluSubeler.Contains(w.Id))
            .Select(s => s.Id)
            .ToListAsync();

        if (depoYok.Count == 0)
        {
            return;
        }

        foreach (Guid subeId in depoYok)
        {
            _context.Set<Depo>().Add(new Depo
            {
                SubeId = subeId,
                MerkezMi = true,
                Ad = "Merkez Depo"
            });
        }

        await _context.SaveChangesAsync();
    }
}
