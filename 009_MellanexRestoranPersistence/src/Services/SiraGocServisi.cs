/*
 * Renumbers ordered records once across several tables. Each table's non-deleted rows, including
 * ones that normal query filters would hide, are grouped by a scope key. Each group goes to
 * SiraDuzenleyici with creation date as its ordering. All changes are saved together in one
 * SaveChangesAsync call, and only if some group changed.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

//Sıra numaralı kayıtları tek seferlik olarak düzenler: silinmemiş kayıtlar
//kapsamlarına göre gruplanır ve her grup oluşturma sırasına göre düzeltilir.
public class SiraGocServisi
{
    private readonly RestoranDbContext _context;

    public SiraGocServisi(RestoranDbContext context)
    {
        _context = context;
    }

    public async Task TekrarlananSiralariDuzeltAsync()
    {
        // Set on the context before any table is loaded, and not reset in this method.
        _context.TumSubeleriGoster = true;

        bool degisti = false;
        // Because |= does not short-circuit, every table is processed even after one has reported
        // a change.
        degisti |= await DuzeltAsync(_context.Salonlar, w => w.SubeId);
        degisti |= await DuzeltAsync(_context.KdsIstasyonlari, w => w.SubeId);
        degisti |= await DuzeltAsync(_context.QrMenuUrunleri, w => w.SubeId);
        degisti |= await DuzeltAsync(_context.Urunler, w => w.KategoriId);
        degisti |= await DuzeltAsync(_context.UrunSecenekleri, w => w.GrupId);
        degisti |= await DuzeltAsync(_context.UrunSecenekGruplari, w => w.UrunId);
        degisti |= await DuzeltAsync(_context.KisiselKategoriler, w => w.PersonelId);
        // A constant key puts every row of the table into one group, so numbering runs across the
        // whole table.
        degisti |= await DuzeltAsync(_context.UrunKategorileri, _ => Guid.Empty);
        degisti |= await DuzeltAsync(_context.OdemeTipleri, _ => Guid.Empty);
        degisti |= await DuzeltAsync(_context.MusteriTurleri, _ => Guid.Empty);
        degisti |= await DuzeltAsync(_context.RolTanimlari, _ => Guid.Empty);

        if (degisti)
        {
            await _context.SaveChangesAsync();
        }
    }

    private static async Task<bool> DuzeltAsync<T>(DbSet<T> tablo, Func<T, Guid> kapsam)
        where T : MellanexBaseEntity, ISiraliVarlik
    {
        // The whole filtered table is loaded, and grouping by the scope key then happens in
        // memory.
        var kayitlar = await tablo.IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted)
            .ToListAsync();

        bool degisti = false;
        foreach (var grup in kayitlar.GroupBy(kapsam))
        {
            degisti |= SiraDuzenleyici.Duzelt(grup, w => w.RowCreatedDate);
        }

        return degisti;
    }
}
