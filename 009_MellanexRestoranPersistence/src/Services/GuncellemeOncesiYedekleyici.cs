/*
 * Before migrations run, decides whether a database backup is needed and stores it as a zip in a
 * folder under the shared documents folder. Each backup is named after the last applied
 * migration's prefix, and backing up is skipped when a file with that suffix already exists.
 * Backup failures are only logged, and after each successful write only the ten newest backups are
 * kept.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Şema güncellemesi öncesi kurtarma noktası: bekleyen migration varsa ve daha önce uygulanmış
/// bir şema bulunuyorsa veritabanı yedeği alınır. Yedeğin kendisi başarısızsa migration durmaz.
/// </summary>
public sealed class GuncellemeOncesiYedekleyici
{
    private readonly IVeritabaniYedekServisi _yedekler;
    private readonly ILogger<GuncellemeOncesiYedekleyici> _gunluk;

    public GuncellemeOncesiYedekleyici(IVeritabaniYedekServisi yedekler,
        ILogger<GuncellemeOncesiYedekleyici> gunluk)
    { _yedekler = yedekler; _gunluk = gunluk; }

    public async Task GerekirseYedekleAsync(RestoranDbContext baglam, CancellationToken iptal)
    {
        // Nothing pending means no schema change, so no backup is taken.
        var bekleyenler = (await baglam.Database.GetPendingMigrationsAsync(iptal)).ToList();
        if (bekleyenler.Count == 0)
        {
            return;
        }

        var uygulananlar = (await baglam.Database.GetAppliedMigrationsAsync(iptal)).ToList();
        if (uygulananlar.Count == 0)
        {
            // İlk kurulum: uygulanmış önceki sürüm yok, yedeklenecek şema da yok.
            return;
        }

        var klasor = Klasor();
        // Takes the text before the first underscore of the last applied id; for example, 0001_Ilk
        // gives 0001. That value is used both in the file name and in the existence check.
        var durum = uygulananlar[^1].Split('_')[0];
        // Any zip in the folder ending in -<prefix>.zip counts, whatever its leading name.
        if (Directory.Exists(klasor)
            && Directory.GetFiles(klasor, "*-" + durum + ".zip").Length > 0)
        {
            return; // bu şemadan bir yedek zaten var
        }

        var yedek = await _yedekler.OlusturAsync(iptal);
        // A failed backup or empty content only logs a warning, and the caller continues with the
        // migration.
        if (!yedek.Basarili || yedek.Icerik is null)
        {
            _gunluk.LogWarning("Güncelleme öncesi yedek alınamadı, migration yine uygulanacak: {Hata}", yedek.Hata);
            return;
        }

        Directory.CreateDirectory(klasor);
        var yol = Path.Combine(klasor,
            $"guncelleme-oncesi-{DateTime.Now:yyyyMMdd-HHmmss}-{durum}.zip");
        await File.WriteAllBytesAsync(yol, yedek.Icerik, iptal);
        // Pruning runs only after a successful write.
        Temizle(klasor);

        _gunluk.LogInformation("Güncelleme öncesi yedek alındı ({Sayi} bekleyen migration): {Yol}",
            bekleyenler.Count, yol);
    }

    private static string Klasor() => System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "MELLANEX Yedekleri");

    /// <summary>En yeni on güncelleme öncesi yedeği tutar, eskilerini siler.</summary>
    private static void Temizle(string klasor)
    {
        // Only guncelleme-oncesi-*.zip files are counted. They are ordered newest first by
        // creation time, the first ten are skipped, and the rest are deleted.
        var eskiler = new DirectoryInfo(klasor).GetFiles("guncelleme-oncesi-*.zip")
            .OrderByDescending(o => o.CreationTimeUtc).Skip(10);
        foreach (var dosya in eskiler)
        {
            dosya.Delete();
        }
    }
}
