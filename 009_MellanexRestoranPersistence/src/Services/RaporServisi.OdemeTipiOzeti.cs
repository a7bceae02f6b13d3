/*
 * Builds a per-payment-type summary of payments by dropping soft-deleted rows, applying the
 * caller's filter, then grouping and totalling. The filter is an expression tree, so EF Core can
 * run the whole query in the database.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using System.Linq.Expressions;

namespace Mellanex.Restoran.Persistence.Services
{
    public partial class RaporServisi : IRaporServisi
    {
        // ── Ödeme tipi bazlı özet ────────────────────────────────────────────
        private async Task<List<OdemeTipiOzetRes>> OdemeKirilimiGetirAsync(
            Expression<Func<Odeme, bool>> kosul)
        {
            // The type's name and flags sit in the group key beside its id, so they can be
            // projected straight out. For example, cash payments of 50 and 30 give Adet 2 and
            // ToplamTutar 80. Larger totals come first, and payment types with no matching
            // payments do not appear.
            return await _context.Odemeler
                .Where(w => !w.RowIsDeleted)
                .Where(kosul)
                .GroupBy(g => new
                {
                    g.OdemeTipiId,
                    g.OdemeTipi.Ad,
                    g.OdemeTipi.NakitMi,
                    g.OdemeTipi.CariMi,
                    g.OdemeTipi.KasayaGirer
                })
                .Select(s => new OdemeTipiOzetRes
                {
                    OdemeTipiId = s.Key.OdemeTipiId,
                    OdemeTipiAdi = s.Key.Ad,
                    NakitMi = s.Key.NakitMi,
                    CariMi = s.Key.CariMi,
                    KasayaGirer = s.Key.KasayaGirer,
                    Adet = s.Count(),
                    ToplamTutar = s.Sum(x => x.Tutar)
                })
                .OrderByDescending(o => o.ToplamTutar)
                .ToListAsync();
        }
    }
}
