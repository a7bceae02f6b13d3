/*
 * Compares version strings by their first three numeric parts. It classes a candidate as current,
 * a free patch or a paid upgrade, based on whether the major and minor parts change.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Hesaplamalar;

public static class SurumSurumleyici
{
    public static SurumYukseltmeTuru YukseltmeTuru(string? mevcut, string? aday)
    {
        var mevcutSurum = Parcala(mevcut);
        var adaySurum = Parcala(aday);
        if (Karsilastir(adaySurum, mevcutSurum) <= 0)
        {
            return SurumYukseltmeTuru.Guncel;
        }

        // 2.3.1 to 2.3.4 keeps the major and minor parts, so it is a free patch. 2.3.1 to 2.4.0 is
        // a paid upgrade.
        return adaySurum[0] == mevcutSurum[0] && adaySurum[1] == mevcutSurum[1]
            ? SurumYukseltmeTuru.UcretsizYama
            : SurumYukseltmeTuru.UcretliYukseltme;
    }

    public static int Karsilastir(string? sol, string? sag) => Karsilastir(Parcala(sol), Parcala(sag));

    private static int Karsilastir(int[] sol, int[] sag)
    {
        for (var i = 0; i < 3; i++)
        {
            if (sol[i] != sag[i])
            {
                return sol[i].CompareTo(sag[i]);
            }
        }

        return 0;
    }

    private static int[] Parcala(string? surum)
    {
        // Splitting on both '.' and '-' means "1.2.3-beta" reads as 1.2.3. Missing or non-numeric
        // parts become 0, so "v1.2" reads as 0.2.0 and null reads as 0.0.0.
        var parcalar = (surum ?? string.Empty).Split(['.', '-'], StringSplitOptions.RemoveEmptyEntries)
            .Select(parca => int.TryParse(parca, out var deger) ? deger : 0)
            .ToArray();
        return
        [
            parcalar.Length > 0 ? parcalar[0] : 0,
            parcalar.Length > 1 ? parcalar[1] : 0,
            parcalar.Length > 2 ? parcalar[2] : 0
        ];
    }
}
