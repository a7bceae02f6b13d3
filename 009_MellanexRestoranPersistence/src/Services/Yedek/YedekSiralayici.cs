using System.Collections.Generic;
using System.Linq;

namespace Mellanex.Restoran.Persistence.Services.Yedek;

// Tabloları bağımlılıklarına göre sıralar: bir tablo, işaret ettiği tablolardan sonra gelir.
public static class YedekSiralayici
{
    public static List<YedekTablosu> Sirala(
        IReadOnlyCollection<YedekTablosu> tablolar)
    {
        // Targets outside the given list are ignored so they never block ordering.
        HashSet<string> adlar = tablolar
            .Select(t => t.Tablo)
            .ToHashSet();

        // Her tablo için, listede bulunan hedef tabloları.
        Dictionary<string, HashSet<string>> kalan = tablolar
            .ToDictionary(
                keySelector: t => t.Tablo,
                elementSelector: t => t.Hedefler
                    .Where(adlar.Contains)
                    .ToHashSet());

        List<YedekTablosu> siklar = [];

        while (kalan.Count > 0)
        {
            // Every table whose remaining targets are already placed is emitted together, in
            // alphabetical order, giving deterministic output.
            List<string> sonraki = kalan
                .Where(k => k.Value.All(h => !kalan.ContainsKey(h)))
                .Select(k => k.Key)
                .OrderBy(o => o)
                .ToList();

            // Döngüsel bağımlılıkta alfabetik olarak ilk tablo seçilerek devam edilir.
            if (sonraki.Count == 0)
            {
                // Breaking a cycle places that table before at least one table it depends on, so
                // insertion may need deferred constraint checks.
                sonraki = [kalan.Keys.OrderBy(o => o).First()];
            }

            foreach (var ad in sonraki)
            {
                // A self-referencing table lists itself as a target, so it always goes through
                // this cycle-breaking path.
                siklar.Add(tablolar.First(t => t.Tablo == ad));
                kalan.Remove(ad);
            }
        }

        return siklar;
    }
}
