/*
 * Seeds the default role definitions and their permission rows, adding only roles that are neither
 * recorded as seeded nor already present by name. A marker row in SistemAyarlari holds the
 * '|'-joined names of seeded roles; it is read at the start and overwritten at the end. Each new
 * role is saved on its own to obtain its Id, and its RolYetki rows are saved with the marker by
 * the final save.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Yetki;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>Varsayılan rolleri kurar: modülleri ve temel yetkileriyle.</summary>
/// <remarks>
///   Yetki bilgisi <see cref="IYetkiKatalogu"/>'ndan alınır.
/// </remarks>
public class RolTanimiSeedServisi : IRolTanimiSeedServisi
{
    private readonly RestoranDbContext _context;
    private readonly IYetkiKatalogu _katalog;

    public RolTanimiSeedServisi(RestoranDbContext context, IYetkiKatalogu katalog)
    {
        _context = context;
        _katalog = katalog;
    }

    public async Task VarsayilanRolleriKurAsync()
    {
        // With no live role at all, the run counts as a first setup and the marker is ignored, so
        // every default role is added again.
        var ilkKurulumMu = !await _context.RolTanimlari.AnyAsync(w => !w.RowIsDeleted);

        // İşaret: şu ana kadar tohumlanmış varsayılan roller. Kullanıcının sildiği
        // bir varsayılan rol sonraki çalıştırmada geri gelmez.
        var isaret = await _context.SistemAyarlari
                                   .FirstOrDefaultAsync(w => w.Anahtar == "sistem.tohumlanan-roller" && !w.RowIsDeleted);

        var tohumlananlar = ilkKurulumMu ? new HashSet<string>() : TohumlananlariCoz(isaret);

        // Silinmemiş mevcut rol adları.
        var mevcutAdlar = await _context.RolTanimlari
                                        .Where(w => !w.RowIsDeleted)
                                        .Select(s => s.Ad)
                                        .ToListAsync();

        // Defaults are matched on their first tuple item, the name; a default whose name a live
        // role already uses is skipped, yet it still goes into the marker below.
        var eklenecek = RolSabitleri.VarsayilanRoller
                                    .Where(rol => !tohumlananlar.Contains(rol.Item1) && !mevcutAdlar.Contains(rol.Item1))
                                    .ToList();

        // New roles are ordered after the live ones: with 3 live roles, the first added role gets
        // Sira 4 and the next gets 5.
        var sira = (short)(mevcutAdlar.Count + 1);

        foreach (var (ad, tabanRol, onek) in eklenecek)
        {
            await RolAcAsync(ad, tabanRol, onek, sira++);
        }

        // The marker always lists every default role, not only the ones added in this run.
        IsaretiYaz(isaret);
        await _context.SaveChangesAsync();
    }

    /// <summary>
    /// İşaret varsa onu okur; yoksa geriye dönük uyumluluk için özgün rollerle başlar.
    /// </summary>
    private static HashSet<string> TohumlananlariCoz(SistemAyar? isaret)
    {
        var deger = isaret?.Deger;

        // A missing marker or an empty value falls back to IlkSurumRolleri; a value such as "A|B"
        // gives the set {"A", "B"}.
        return deger is { Length: > 0 }
            ? [.. deger.Split('|')]
            : [.. RolSabitleri.IlkSurumRolleri];
    }

    private void IsaretiYaz(SistemAyar? isaret)
    {
        var deger = string.Join('|', RolSabitleri.VarsayilanRoller.Select(s => s.Item1));

        if (isaret is null)
        {
            _context.SistemAyarlari.Add(new SistemAyar
            {
                Anahtar = "sistem.tohumlanan-roller",
                Deger   = deger
            });

            return;
        }

        isaret.Deger = deger;
    }

    private async Task RolAcAsync(string ad, PersonelRol tabanRol, string onek, short sira)
    {
        // Each seeded role starts a code plan with the given prefix, "-" as separator, 3 digits
        // and a next value of 1.
        var rol = new RolTanimi
        {
            Ad            = ad,
            TabanRol      = tabanRol,
            Moduller      = [.. ModulleriCoz(tabanRol)],
            KodOneki      = onek,
            KodAyraci     = "-",
            KodBasamak    = 3,
            SonrakiKodDegeri = 1,
            Sira          = sira
        };

        await _context.RolTanimlari.AddAsync(rol);

        // This save assigns rol.Id, which the permission rows below reference; those rows are
        // persisted by the caller's later SaveChangesAsync.
        await _context.SaveChangesAsync();

        foreach (var yetki in YetkileriCoz(tabanRol))
        {
            await _context.RolYetkileri.AddAsync(new RolYetki
            {
                Rol = tabanRol,
                RolTanimiId = rol.Id,
                YetkiKodu = yetki
            });
        }
    }

    private static IEnumerable<string> ModulleriCoz(PersonelRol rol)
    {
        return YetkiSabitleri.VarsayilanModuller.TryGetValue(rol, out var moduller) ? moduller : [];
    }

    private IEnumerable<string> YetkileriCoz(PersonelRol rol)
    {
        // A base role missing from the catalogue yields no permissions; Distinct keeps one
        // RolYetki row per permission code.
        var yetkiler = _katalog.Varsayilanlar.TryGetValue(rol, out var liste) ? liste : [];

        return yetkiler.Distinct();
    }
}
