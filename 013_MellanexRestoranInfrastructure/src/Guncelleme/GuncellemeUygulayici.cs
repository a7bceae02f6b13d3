/*
 * Applies one update package step by step, reporting stage and percentage to the shared
 * GuncellemeDurumu. It downloads into the update folder, checks SHA-256 against the expected hash,
 * extracts, locates the setup script and, when the start setting is on, runs it through PowerShell
 * and waits. Every failure surfaces as an exception to the caller, and only the two successful
 * endings call Bitir.
 */
using System.Diagnostics;
using System.IO.Compression;
using System.Security.Cryptography;
using Microsoft.Extensions.Configuration;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Guncelleme;

/// <summary>
/// Paketi indirir, SHA-256 özetini denetler, açar ve (ayar açıksa) kurulum betiğini çalıştırır.
/// Betik yalnız Windows'ta çalışır; başka sistemde PlatformNotSupportedException verir. Hata metni durumda gösterilir.
/// </summary>
public class GuncellemeUygulayici(IHttpClientFactory istemciUretici, GuncellemeDurumu durum, IConfiguration yapilandirma)
{
    /// <summary>
    /// A non-empty root environment variable overrides the default root; an empty one counts as
    /// unset.
    /// </summary>
    public static string Klasor() => Path.Combine(
        Environment.GetEnvironmentVariable(GuncellemeSabitleri.KokKlasorDegiskeni) is { Length: > 0 } kok ? kok : GuncellemeSabitleri.VarsayilanKokKlasor,
        GuncellemeSabitleri.GuncellemeKlasoru);

    public async Task UygulaAsync(string indirmeAdresi, string dosyaHash, CancellationToken jeton)
    {
        var klasor = Klasor();
        Directory.CreateDirectory(klasor);
        var paket = Path.Combine(klasor, GuncellemeSabitleri.PaketDosyaAdi);
        try
        {
            var istemci = istemciUretici.CreateClient("GuncellemeUygulayici");
            istemci.Timeout = TimeSpan.FromMinutes(GuncellemeSabitleri.IndirmeZamanAsimiDakika);
            // ResponseHeadersRead lets the body stream straight to disk instead of being buffered
            // in memory first.
            using var yanit = await istemci.GetAsync(indirmeAdresi, HttpCompletionOption.ResponseHeadersRead, jeton);
            yanit.EnsureSuccessStatusCode();
            // Declared inside the try, so the file is closed when the block ends and before it is
            // reopened for hashing.
            await using var hedef = File.Create(paket);
            await (await yanit.Content.ReadAsStreamAsync(jeton)).CopyToAsync(hedef, jeton);
        }
        catch (Exception hata) when (hata is HttpRequestException or TaskCanceledException or IOException or InvalidOperationException)
        {
            // Network, timeout, disk and stream errors are all rethrown as one download-failed
            // message, with the cause kept as the inner exception.
            throw new InvalidOperationException(GuncellemeSabitleri.PaketIndirilemedi, hata);
        }

        durum.Ilerle(GuncellemeAsamasi.Dogrulaniyor, GuncellemeSabitleri.PaketDogrulaniyor, 60);
        string ozet;
        await using (var akis = File.OpenRead(paket))
            ozet = Convert.ToHexString(await SHA256.HashDataAsync(akis, jeton));
        // Convert.ToHexString returns uppercase, so the comparison ignores case and trims the
        // expected value; a null expected hash never matches.
        if (!string.Equals(ozet, dosyaHash?.Trim(), StringComparison.OrdinalIgnoreCase))
            throw new InvalidOperationException(GuncellemeSabitleri.PaketDogrulanamadi);

        durum.Ilerle(GuncellemeAsamasi.Aciliyor, GuncellemeSabitleri.PaketAciliyor, 70);
        var acilan = Path.Combine(klasor, Path.GetFileNameWithoutExtension(GuncellemeSabitleri.PaketDosyaAdi));
        // ExtractToDirectory does not overwrite existing files, so leftovers from an earlier run
        // are removed first.
        if (Directory.Exists(acilan)) Directory.Delete(acilan, true);
        ZipFile.ExtractToDirectory(paket, acilan);
        // The search is recursive, so the script may sit in a subfolder of the archive; the first
        // match is used.
        var betik = Directory.GetFiles(acilan, GuncellemeSabitleri.KurulumBetigi, SearchOption.AllDirectories).FirstOrDefault()
            ?? throw new InvalidOperationException(GuncellemeSabitleri.KurulumBetigiYok);
        // When the setting is missing or false, the run ends successfully after extraction without
        // starting anything.
        if (!yapilandirma.GetValue<bool>(GuncellemeSabitleri.KurulumuBaslatAyari))
        {
            durum.Bitir(GuncellemeSabitleri.KurulumAtlandi);
            return;
        }
        if (!OperatingSystem.IsWindows())
            throw new PlatformNotSupportedException(GuncellemeSabitleri.YalnizWindows);

        durum.Ilerle(GuncellemeAsamasi.Kuruluyor, GuncellemeSabitleri.KurulumCalisiyor, 80);
        using var surec = Process.Start(new ProcessStartInfo(GuncellemeSabitleri.PowerShellDosyasi,
                $"{GuncellemeSabitleri.BetikArgumanlari} \"{betik}\"") { UseShellExecute = false, CreateNoWindow = true, WorkingDirectory = klasor })
            ?? throw new InvalidOperationException(GuncellemeSabitleri.KurulumBaslatilamadi);
        // Linked so that either the caller's token or the watch limit stops the wait; both cases
        // are reported as a timeout.
        using var sure = CancellationTokenSource.CreateLinkedTokenSource(jeton);
        sure.CancelAfter(TimeSpan.FromMinutes(GuncellemeSabitleri.KurulumIzlemeDakikasi));
        try { await surec.WaitForExitAsync(sure.Token); }
        catch (OperationCanceledException) { throw new TimeoutException(GuncellemeSabitleri.KurulumYanitVermedi); }
        if (surec.ExitCode != 0)
            throw new InvalidOperationException(string.Format(GuncellemeSabitleri.KurulumBasarisiz, surec.ExitCode));
        durum.Bitir(GuncellemeSabitleri.KurulumBaslatildi);
    }
}
