/*
 * Creates and restores full backups with the PostgreSQL command-line tools. OlusturAsync dumps the
 * main database, and the identity database when it is configured, into a temporary folder. It then
 * zips those dumps in memory together with the license and configuration files, if they are found,
 * plus an info entry, and deletes the folder. GeriYukleAsync extracts only the database entries
 * and restores the main database first, then the identity database, each with pg_restore. A
 * failing step returns a failure result with the tool's error text. Connections are built from
 * configuration, and the tools are launched as child processes.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Compression;
using System.Text;
using Microsoft.Extensions.Configuration;
using Npgsql;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Tam yedek: pg_dump (-Fc) ile ana ve (tanımlıysa) kimlik veritabanı, lisans anahtarı ve yapılandırma tek zip
/// arşivinde. Geri yükleme arşivdeki veritabanı dosyalarını pg_restore ile ilgili veritabanlarına yazar.
/// Araç yolları Yedek:PgDumpYolu / Yedek:PgRestoreYolu'ndan, yoksa uygulamanın pgsql/bin klasöründen, o da yoksa PATH'ten.
/// </summary>
public class VeritabaniYedekServisi(IConfiguration yapilandirma) : IVeritabaniYedekServisi
{
    public async Task<VeritabaniYedegi> OlusturAsync(CancellationToken iptal)
    {
        // Without a usable main connection string, nothing is dumped.
        if (Baglanti(YedekSabitleri.BaglantiAnahtari) is not { } ana) return Basarisiz(YedekSabitleri.BaglantiCozulemedi);
        // The temporary folder is deleted in finally on every path, including early failure
        // returns.
        var klasor = Directory.CreateTempSubdirectory("mellanex-yedek").FullName;
        try
        {
            var dosyalar = new List<(string Ad, string Yol)>();
            // The identity database is skipped silently when its connection is missing or names no
            // database.
            foreach (var (ad, baglanti) in new[] { (YedekSabitleri.ArsivVeritabaniAdi, ana), (YedekSabitleri.ArsivKimlikVeritabaniAdi, Baglanti(YedekSabitleri.KimlikBaglantiAnahtari)) })
            {
                if (baglanti == null) continue;
                var yol = Path.Combine(klasor, ad);
                // -Fc writes pg_dump's custom format, which is what pg_restore reads.
                var (kod, hata) = await CalistirAsync(AracYolu(YedekSabitleri.YapilandirmaYolAnahtari, YedekSabitleri.PgDumpAraci), baglanti, ["-Fc", "-f", yol], iptal);
                // A null exit code means the tool could not be started at all.
                if (kod == null) return Basarisiz(YedekSabitleri.PgDumpBulunamadi);
                if (kod != 0) return Basarisiz($"{YedekSabitleri.YedekBasarisiz} {hata}".Trim());
                dosyalar.Add((ad, yol));
            }
            // A license or configuration file that is not found is simply left out of the archive.
            foreach (var ad in new[] { YedekSabitleri.ArsivLisansAdi, YedekSabitleri.ArsivYapilandirmaAdi })
                if (DosyaBul(ad) is { } yol) dosyalar.Add((ad, yol));

            using var bellek = new MemoryStream();
            // leaveOpen keeps the memory stream usable. The archive has to be disposed before
            // ToArray so that its central directory is written.
            using (var zip = new ZipArchive(bellek, ZipArchiveMode.Create, true))
            {
                foreach (var (ad, yol) in dosyalar) zip.CreateEntryFromFile(yol, ad);
                await using var bilgi = zip.CreateEntry(YedekSabitleri.ArsivBilgiAdi).Open();
                await bilgi.WriteAsync(Encoding.UTF8.GetBytes(YedekSabitleri.ArsivBilgiMetni), iptal);
            }
            // The file name is built from a UTC timestamp.
            return new VeritabaniYedegi(true, null, bellek.ToArray(),
                $"{YedekSabitleri.DosyaOneki}-{DateTime.UtcNow.ToString(YedekSabitleri.ZamanBicimi)}{YedekSabitleri.ArsivUzantisi}");
        }
        finally
        {
            Directory.Delete(klasor, true);
        }
    }

    /// <summary>
    /// Restores from a caller-owned stream, which the archive leaves open.
    /// </summary>
    public async Task<YedekGeriYuklemeSonucu> GeriYukleAsync(Stream arsiv, CancellationToken iptal)
    {
        var klasor = Directory.CreateTempSubdirectory("mellanex-geri-yukle").FullName;
        try
        {
            try
            {
                using var zip = new ZipArchive(arsiv, ZipArchiveMode.Read, true);
                // Only the database entries are extracted, and any other entries are ignored.
                foreach (var ad in new[] { YedekSabitleri.ArsivVeritabaniAdi, YedekSabitleri.ArsivKimlikVeritabaniAdi })
                    zip.GetEntry(ad)?.ExtractToFile(Path.Combine(klasor, ad));
            }
            catch (Exception hata) when (hata is InvalidDataException or IOException or ArgumentOutOfRangeException)
            {
                // Zip olmayan (ya da zip sonu kaydından kısa) dosya: içinde veritabanı dosyası yok sayılır.
            }
            var veritabani = Path.Combine(klasor, YedekSabitleri.ArsivVeritabaniAdi);
            // An archive without the main database dump is rejected before anything is restored.
            if (!File.Exists(veritabani)) return new(false, YedekSabitleri.ArsivVeritabaniYok);

            var hedefler = new List<(string Yol, NpgsqlConnectionStringBuilder? Baglanti)> { (veritabani, Baglanti(YedekSabitleri.BaglantiAnahtari)) };
            var kimlik = Path.Combine(klasor, YedekSabitleri.ArsivKimlikVeritabaniAdi);
            // The identity dump is restored only when both the file and its connection exist.
            if (File.Exists(kimlik) && Baglanti(YedekSabitleri.KimlikBaglantiAnahtari) is { } kimlikBaglantisi) hedefler.Add((kimlik, kimlikBaglantisi));
            foreach (var (yol, baglanti) in hedefler)
            {
                // An unresolved main connection fails here, after extraction.
                if (baglanti == null) return new(false, YedekSabitleri.BaglantiCozulemedi);
                var (kod, hata) = await CalistirAsync(AracYolu(YedekSabitleri.PgRestoreYolAnahtari, YedekSabitleri.PgRestoreAraci), baglanti,
                    ["--clean", "--if-exists", "--no-owner", "--single-transaction", yol], iptal);
                if (kod == null) return new(false, YedekSabitleri.PgRestoreBulunamadi);
                if (kod != 0) return new(false, $"{YedekSabitleri.GeriYuklemeBasarisiz} {hata}".Trim());
            }
            // Havuzdaki bağlantılar eski şemanın tip bilgisini taşıyabilir.
            NpgsqlConnection.ClearAllPools();
            return new(true, null);
        }
        finally
        {
            Directory.Delete(klasor, true);
        }
    }

    private static VeritabaniYedegi Basarisiz(string hata) => new(false, hata, [], string.Empty);

    /// <summary>
    /// Returns null for a malformed connection string or one without a database name.
    /// </summary>
    private NpgsqlConnectionStringBuilder? Baglanti(string anahtar)
    {
        try
        {
            var b = new NpgsqlConnectionStringBuilder(yapilandirma[anahtar]);
            return string.IsNullOrWhiteSpace(b.Database) ? null : b;
        }
        catch (ArgumentException)
        {
            return null;
        }
    }

    private string AracYolu(string anahtar, string arac)
    {
        // A configured path takes priority. Otherwise the bundled pgsql/bin executable is used,
        // then the bare name, which is resolved through PATH.
        if (yapilandirma[anahtar] is { Length: > 0 } yol) return yol;
        var ad = arac + (OperatingSystem.IsWindows() ? ".exe" : string.Empty);
        var gomulu = Path.Combine(AppContext.BaseDirectory, YedekSabitleri.PgKlasorAdi, "bin", ad);
        return File.Exists(gomulu) ? gomulu : ad;
    }

    /// <summary>Lisans ve yapılandırma dosyası veri kökünde (MELLANEX_VERI_KOKU), onun sunucu/ klasöründe ya da uygulama klasöründe aranır.</summary>
    private static string? DosyaBul(string ad)
    {
        // A blank environment variable falls back to the application folder.
        var kok = Environment.GetEnvironmentVariable(YedekSabitleri.VeriKokuOrtamAnahtari) is { Length: > 0 } k ? k : AppContext.BaseDirectory;
        return new[] { kok, Path.Combine(kok, YedekSabitleri.SunucuKlasorAdi), AppContext.BaseDirectory }
            .Select(s => Path.Combine(s, ad)).FirstOrDefault(File.Exists);
    }

    /// <summary>Aracı bağlantı bilgileriyle çalıştırır; araç bulunamazsa çıkış kodu null döner.</summary>
    private static async Task<(int? Kod, string Hata)> CalistirAsync(string arac, NpgsqlConnectionStringBuilder b, IEnumerable<string> argumanlar, CancellationToken iptal)
    {
        // Both streams are redirected so that the error text can be returned to the caller.
        var bilgi = new ProcessStartInfo(arac) { RedirectStandardError = true, RedirectStandardOutput = true, UseShellExecute = false };
        // Host defaults to localhost and user defaults to postgres. Port and database come from
        // the builder, and the database is non-null because Baglanti checked it.
        foreach (var arguman in new[] { "-h", b.Host ?? "localhost", "-p", b.Port.ToString(), "-U", b.Username ?? "postgres", "-d", b.Database! }.Concat(argumanlar))
            bilgi.ArgumentList.Add(arguman);
        // The password is passed through the environment instead of the argument list.
        if (!string.IsNullOrEmpty(b.Password)) bilgi.Environment["PGPASSWORD"] = b.Password;
        Process surec;
        try
        {
            // Win32Exception is what Process.Start throws when the executable cannot be found.
            surec = Process.Start(bilgi)!;
        }
        catch (Win32Exception)
        {
            return (null, string.Empty);
        }
        using (surec)
        {
            // Both streams are read concurrently before waiting for exit, so a full pipe buffer
            // cannot block the child process.
            var hata = surec.StandardError.ReadToEndAsync(iptal);
            var cikti = surec.StandardOutput.ReadToEndAsync(iptal);
            await surec.WaitForExitAsync(iptal);
            await cikti;
            return (surec.ExitCode, (await hata).Trim());
        }
    }
}
