using System.Diagnostics;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Services;

namespace Mellanex.Restoran.Infrastructure.Marka;

/// <summary>
/// Marka zamanlanmış görevini elle tetikler; böylece kısayollar ve Program Ekle/Kaldır girdisi bir sonraki oturum
/// açılışını beklemeden yenilenir. Yalnız Windows'ta çalışır.
/// </summary>
public class MarkaGoreviTetikleyici : IMarkaUygulayici
{
    private readonly ILogger<MarkaGoreviTetikleyici> gunluk;

    public MarkaGoreviTetikleyici(ILogger<MarkaGoreviTetikleyici> gunluk)
    {
        this.gunluk = gunluk;
    }

    /// <summary>schtasks.exe'ye verilen, görevi çalıştıran argümanlar.</summary>
    public static IReadOnlyList<string> Argumanlar() => ["/run", "/tn", "MellanexMarka"];

    /// <inheritdoc />
    public void Uygula()
    {
        // On other platforms there is no schtasks.exe, so the call does nothing and the branding
        // is refreshed at the next sign-in instead.
        if (!OperatingSystem.IsWindows())
        {
            return;
        }

        try
        {
            // Arguments go through ArgumentList, so each one is passed as a separate argument
            // without quoting by hand; no window is shown.
            var baslat = new ProcessStartInfo("schtasks.exe") { UseShellExecute = false, CreateNoWindow = true };
            foreach (var arguman in Argumanlar())
            {
                baslat.ArgumentList.Add(arguman);
            }

            // The process is only started, never awaited; disposing drops the handle while the
            // task keeps running on its own.
            Process.Start(baslat)?.Dispose();
        }
        catch (Exception hata)
        {
            // Görev var olmayabilir ya da çalıştırılamayabilir.
            gunluk.LogWarning(hata, "Marka görevi tetiklenemedi; kısayollar ve Program Ekle/Kaldır girdisi bir sonraki oturum açılışında yenilenir.");
        }
    }
}
