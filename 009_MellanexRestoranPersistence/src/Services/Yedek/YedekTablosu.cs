/*
 * Describes one table to back up: its schema-qualified name, its columns, and whether its rows
 * belong to a branch and may have none.
 */
using System.Diagnostics.CodeAnalysis;

namespace Mellanex.Restoran.Persistence.Services.Yedek
{
    /// <summary>
    /// Yedeklenecek bir tablonun haritası.
    /// </summary>
    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "Record ToString() kod üretimi: tekli obje + liste iç içe if/else, bilinçli tasarım tercihi; refactor ile okunabilirlik düşüyor.")]
    public record YedekTablosu(
        string Tablo,
        string Sema,
        string Ad,
        string Grup,
        List<YedekKolonu> Kolonlar,
        bool SubeliMi,
        bool SubeBosOlabilir
    )
    {
        /// <summary>
        /// Quoted schema and table, e.g. "restoran"."Urun", inserted directly into SQL text.
        /// </summary>
        public string TamAd => $"\"{Sema}\".\"{Tablo}\"";

        /// <summary>
        /// The other tables this table's columns point to, with self-references, target-less
        /// columns and duplicates left out.
        /// </summary>
        public IEnumerable<string> Hedefler =>
            Kolonlar
                .Where(k => k.HedefTablo != null && k.HedefTablo != Tablo)
                .Select(k => k.HedefTablo!)
                .Distinct();
    }
}
