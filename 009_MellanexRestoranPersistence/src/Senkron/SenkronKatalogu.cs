/*
 * Builds the sync catalogue once per process from an Entity Framework model, with one entry per
 * eligible table in schema restoran. Each entry holds the table's syncable columns, its branch
 * column flags and its single-column parents. Tables are marked as branch-owned when they have a
 * SubeId column or reach one through parent links, and the list is ordered so that parents come
 * first. The first result is cached, so later calls return it whatever model they pass.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Application.Constants;

namespace Mellanex.Restoran.Persistence.Senkron;

/// <summary>Her süreç için bir kez kurulur; model sabittir.</summary>
public static class SenkronKatalogu
    {
    private static readonly object Kilit = new();

    private static IReadOnlyList<SenkronTabloBilgisi>? _tablolar;

    public static IReadOnlyList<SenkronTabloBilgisi> Tablolar(IModel model)
        {
        // Lock-free path once the list is built; inside the lock, ??= runs Kur only while the
        // field is still null.
        if (_tablolar is not null)
            {
            return _tablolar;
            }

        lock (Kilit)
            {
            _tablolar ??= Kur(model);
            }

        return _tablolar;
        }

    private static List<SenkronTabloBilgisi> Kur(IModel model)
        {
        /*
         * Aynı tabloyu paylaşan türlerden yalnızca ilki alınır.
         */
        var hamlar = model.GetEntityTypes()
            .Where(UygunMu)
            .GroupBy(g => g.GetTableName()!)
            .Select(s => s.First())
            .ToDictionary(k => k.GetTableName()!, TabloyuOku);

        // Ownership is worked out on the unsorted dictionary, then each sorted entry is copied
        // with SubeyeAit set from it.
        var aitler = AitTablolariBul(hamlar);

        return SiraliDiz(hamlar).Select(s => s with
            {
                SubeyeAit = aitler.Contains(s.Tablo)
            }).ToList();
        }

    private static bool UygunMu(IEntityType tur)
        {
        var tablo = tur.GetTableName();

        if (tablo is null || tur.IsOwned() || tur.GetSchema() != "restoran")
            {
            return false;
        }

        if (SenkronSabitleri.HaricTablolar.Contains(tablo))
            {
            return false;
        }

        var birincil = tur.FindPrimaryKey();

        // The list pattern matches only a key made of exactly one property named Id, and that
        // property must be a Guid; composite keys fail.
        if (birincil?.Properties is [{ Name: "Id" } kimlik])
            {
            return kimlik.ClrType == typeof(Guid);
        }

        return false;
        }

    private static SenkronTabloBilgisi TabloyuOku(IEntityType tur)
        {
        var tablo = tur.GetTableName()!;
        // Column names are looked up for this table and schema; properties without a column there
        // give null and are dropped by OfType.
        var nesne = StoreObjectIdentifier.Table(tablo, tur.GetSchema());

        /*
         * Kimlik ya da seri sütun olarak veritabanında üretilmeyen sütunlar.
         */
        var senkronSuz = tur.GetProperties()
            .Where(w => w.GetValueGenerationStrategy() is
                not NpgsqlValueGenerationStrategy.IdentityByDefaultColumn
                    and not NpgsqlValueGenerationStrategy.IdentityAlwaysColumn
                    and not NpgsqlValueGenerationStrategy.SerialColumn)
            .Select(s => s.GetColumnName(nesne))
            .OfType<string>()
            .Distinct()
            .ToList();

        // A branch column exists only if some property maps to a column named exactly SubeId; its
        // nullability is passed along.
        var subeKolonu = tur.GetProperties().FirstOrDefault(w => w.GetColumnName(nesne) == "SubeId");

        // Self references are left out, so a table never waits on itself when sorting; Distinct
        // folds duplicate keys because records compare by value.
        var ebeveynler = tur.GetForeignKeys()
            .Where(w => w.Properties.Count == 1
                && w.PrincipalEntityType.GetTableName() != tablo)
            .Select(s => new SenkronEbeveyni(s.Properties[0].GetColumnName(nesne)!,
                    s.PrincipalEntityType.GetTableName()!))
            .Distinct()
            .ToList();

        return new SenkronTabloBilgisi
            (
            tablo,
            [.. senkronSuz],
            subeKolonu is not null,
            subeKolonu?.IsNullable ?? false,
            false,
            [.. ebeveynler]
            );
        }

    /// <summary>
    /// Şube sütunu olan tablolarla, ebeveyn zinciri bunlardan birine varan tabloları bulur.
    /// </summary>
    private static HashSet<string> AitTablolariBul(Dictionary<string, SenkronTabloBilgisi> hamlar)
        {
        // The loop repeats until a pass adds nothing. For example, if A has SubeId, B points to A
        // and C points to B, then B joins in the first pass and C joins in the first or second
        // pass, depending on enumeration order.
        var aitler = hamlar.Values.Where(w => w.SubeKolonuVar).Select(s => s.Tablo).ToHashSet();

        var zincir = true;

        while (zincir)
            {
            zincir = false;

            foreach (var tablo in hamlar.Values.Where(w => !aitler.Contains(w.Tablo)))
                {
                if (tablo.Ebeveynler.Any(a => aitler.Contains(a.Tablo)))
                    {
                    aitler.Add(tablo.Tablo);
                    zincir = true;
                    }
                }
            }

        return aitler;
        }

    /*
     * Ebeveynler çocuklarından önce gelir; döngü varsa kalanlardan adı ilk olan alınır.
     */
    private static IEnumerable<SenkronTabloBilgisi> SiraliDiz(
        Dictionary<string, SenkronTabloBilgisi> hamlar)
        {
        Dictionary<string, SenkronTabloBilgisi> kalan = new(hamlar);

        List<SenkronTabloBilgisi> sira = new();

        while (kalan.Count > 0)
            {
            // Parents outside the catalogue are never in kalan, so they never block a table. All
            // ready tables of a round leave together; for example, A parent of B, parent of C,
            // gives the rounds [A], [B], [C].
            var acik = kalan.Values
                .Where(w => w.Ebeveynler.All(a => !kalan.ContainsKey(a.Tablo)))
                .OrderBy(o => o.Tablo, StringComparer.Ordinal)
                .ToList();

            if (acik.Count == 0)
                {
                // If X and Y point at each other, X is forced out and Y becomes ready next round,
                // so each round removes at least one table.
                acik = [kalan.Values.OrderBy(o => o.Tablo, StringComparer.Ordinal).First()];
                }

            foreach (var tablo in acik)
                {
                sira.Add(tablo);
                kalan.Remove(tablo.Tablo);
                }
            }

        return sira;
        }
    }
