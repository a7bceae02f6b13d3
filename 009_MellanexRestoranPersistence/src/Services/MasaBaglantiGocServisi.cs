using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Adisyonu bulunmayan, silinmiş ya da artık açık olmayan adisyonlara bağlı kalmış aktif masa bağlantılarını
/// (<see cref="AdisyonMasa"/>) pasifler.
/// </summary>
public class MasaBaglantiGocServisi
{
    private readonly RestoranDbContext _context;
    public MasaBaglantiGocServisi(RestoranDbContext context) => _context = context;
    /// <summary>
    /// Running this again is harmless, because links that were already deactivated no longer match
    /// the filter.
    /// </summary>
    public async Task KapanmisAdisyonBaglantilariniPasifleAsync()
    {
        // This flag stays true on this context after the method returns.
        _context.TumSubeleriGoster = true;
        // Tüm şubelerin kayıtlarına bakabilmek için global süzgeçler devre dışı bırakılır.
        List<AdisyonMasa> baglantilar = await _context.AdisyonMasalari.IgnoreQueryFilters()
            .Where(w => w.RowIsActive && !w.RowIsDeleted && (w.Adisyon == null || w.Adisyon.RowIsDeleted || w.Adisyon.Durum != AdisyonDurum.Acik))
            .ToListAsync();
        // When nothing matches, the save is skipped.
        if (baglantilar.Count == 0) return;
        // Links are deactivated rather than deleted, so their rows stay in the table.
        foreach (AdisyonMasa item in baglantilar) item.RowIsActive = false;
        await _context.SaveChangesAsync();
    }
}
