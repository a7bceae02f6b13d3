/*
 * Turns the entries valid at a given moment into a string sorted by Id and joined by ";", so input
 * order does not matter; YayinGerekirMi reports any ordinal change, including when there is no
 * previous string.
 */
namespace Mellanex.Restoran.Domain.Hesaplamalar;

public static class KampanyaYayinImzasi
{
    private const string Ayirac = ";";

    public static string Hesapla(IEnumerable<KampanyaYayinOzeti> kampanyalar, DateTime an)
    {
        return string.Join(
            Ayirac,
            kampanyalar
                .Where(w => GecerliMi(w, an))
                .OrderBy(o => o.Id)
                .Select(s => $"{s.Id:N}:{s.GuncellemeTarihi?.Ticks ?? 0L}"));
    }

    public static bool YayinGerekirMi(string? onceki, string yeni)
    {
        return !string.Equals(onceki, yeni, StringComparison.Ordinal);
    }

    private static bool GecerliMi(KampanyaYayinOzeti kampanya, DateTime an)
    {
        // Both bounds are inclusive, and a missing bound leaves that side open.
        return (kampanya.BaslangicTarihi is not { } baslangic || baslangic <= an)
            && (kampanya.BitisTarihi is not { } bitis || bitis >= an);
    }
}

public record KampanyaYayinOzeti(Guid Id, DateTime? GuncellemeTarihi, DateTime? BaslangicTarihi, DateTime? BitisTarihi);
