/*
 * Builds a per-product count of how many distinct closed, non-deleted receipts in a date range
 * contain an added, non-deleted line for that product. The flag picks either quick-sale receipts
 * or all other sale types, and the whole query runs in the database before being turned into a
 * dictionary.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mellanex.Restoran.Persistence.Services;

public partial class RaporServisi : IRaporServisi
{
    /// <summary>
    /// Dönem içinde kapatılan adisyonlarda her ürünün kaç farklı adisyonda
    /// satıldığını döndürür (hızlı satış ya da normal satış ayrı sayılır).
    /// </summary>
    private async Task<Dictionary<Guid, int>> GetirReceteTuketimHaritasiAsync(
        DateTime baslangic, DateTime bitis, bool hizliSatisMi)
    {
        // Both date bounds are inclusive. Distinct on (product, receipt) comes before grouping, so
        // repeated lines are counted once per receipt: two lines of product X on receipt A plus
        // one on receipt B give X → 2, not 3.
        var adisyonKalemleri = (await _context.AdisyonKalemleri
            .AsNoTracking()
            .Where(w => !w.RowIsDeleted
                     && w.Durum == KalemDurum.EKLENDI
                     && w.Adisyon.Durum == AdisyonDurum.KAPATILDI
                     && !w.Adisyon.RowIsDeleted
                     && w.Adisyon.KapanisTarihi >= baslangic
                     && w.Adisyon.KapanisTarihi <= bitis
                     && (hizliSatisMi
                            ? w.Adisyon.SatisTipi == AdisyonSatisTipi.HIZLI_SATIS
                            : w.Adisyon.SatisTipi != AdisyonSatisTipi.HIZLI_SATIS))
            .Select(w => new { w.UrunId, w.AdisyonId })
            .Distinct()
            .GroupBy(g => g.UrunId)
            .Select(g => new { g.Key, Sayi = g.Count() })
            .ToListAsync())
            .ToDictionary(k => k.Key, v => v.Sayi);

        // Products with no matching lines are absent rather than mapped to zero, and the
        // dictionary is empty when nothing matches.
        return adisyonKalemleri;
    }
}
