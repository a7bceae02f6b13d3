/*
 * Resolves the licence key. A non-blank environment value wins, trimmed; otherwise the search
 * paths and then the permanent copy are tried in order.
 */
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Constants;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>Anahtarı sırayla MELLANEX_KEY ortam değişkeninden, lisans.key dosyalarından ve kalıcı kopyadan okur.</summary>
public class LisansAnahtarKaynagi(string? baslangicKlasoru = null) : ILisansAnahtarKaynagi
{
    public string Oku()
    {
        var ortam = Environment.GetEnvironmentVariable(LisansSabitleri.OrtamDegiskeni);
        if (!string.IsNullOrWhiteSpace(ortam)) return ortam.Trim();
        // Deferred LINQ stops at the first non-blank key, so later files are never read. A null
        // permanent path is skipped, and the result is null when no source has a key.
        return LisansAnahtarDosyasi.AramaYollari(baslangicKlasoru).Append(LisansAnahtarDosyasi.KaliciYol())
            .Select(yol => yol is null ? null : LisansAnahtarDosyasi.Oku(yol))
            .FirstOrDefault(anahtar => !string.IsNullOrWhiteSpace(anahtar));
    }
}
