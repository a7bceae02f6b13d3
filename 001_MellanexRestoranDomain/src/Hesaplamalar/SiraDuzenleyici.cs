using Mellanex.Restoran.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>
/// Kardeş kayıtların Sira alanlarını denetler ve boşluk kalmadan yeniden yazar.
/// </summary>
public static class SiraDuzenleyici
{
    /// <summary>
    /// Sırası verilmemiş (0 ya da eksi) ya da aynı sırayı paylaşan kardeş varsa true döner.
    /// </summary>
    public static bool DuzeltmeGerekirMi(IReadOnlyCollection<ISiraliVarlik> kardesler)
    {
        return kardesler.Any(w => w.Sira <= 0) ||
               kardesler.GroupBy(w => w.Sira).Any(g => g.Count() > 1);
    }

    /// <summary>
    /// Tüm kardeşleri alınan sıraya göre yeniden 1'den itibaren doldurur.
    /// Aynı sıradaki kayıtlar olusturma'ya göre sıralanır.
    /// Dönüş: değişiklik olduysa true (çağıran tarafta kaydet şart).
    /// </summary>
    public static bool Duzelt<T>(IEnumerable<T> kardesler, Func<T, DateTime> olusturma) where T : ISiraliVarlik
    {
        // Materialised once so ordering and writing act on the same instances.
        var liste = kardesler.ToList();
        if (!DuzeltmeGerekirMi(liste.Cast<ISiraliVarlik>().ToList()))
        {
            return false;
        }

        // Henüz sırası olmayanı hep sona ekle.
        var siraliListe = liste
            .OrderBy(w => w.Sira <= 0 ? 1 : 0)
            .ThenBy(w => w.Sira)
            .ThenBy(olusturma)
            .ToList();
        for (var i = 0; i < siraliListe.Count; i++)
        {
            var varlik = siraliListe[i];
            // The cast wraps above 32767 records.
            varlik.Sira = (short)(i + 1);
        }

        return true;
    }

    /// <summary>Yeni kayıt için sona ekleme önerisi (Max(Sira)+1).</summary>
    public static short SonrakiSira(IEnumerable<ISiraliVarlik> kardesler)
        => (short)(kardesler.Select(w => (int)w.Sira).DefaultIfEmpty(0).Max() + 1);
}
