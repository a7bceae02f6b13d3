using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>
/// Aboneliği etkin olmayan bir kurulumda lisans anahtarını arka planda yeniden etkinleştirmeyi dener. Önce ilk
/// lisans doğrulamasının bitmesi beklenir; ardından etkinleşene ya da durum değişene dek artan aralıklarla denenir.
/// </summary>
public class EtkinlestirmeBaslangicServisi : BackgroundService
{
    private readonly LisansDurumServisi lisansDurumu;
    private readonly ILisansAnahtarKaynagi anahtarKaynagi;
    private readonly ILisansEtkinlestirici etkinlestirici;
    private readonly ILogger<EtkinlestirmeBaslangicServisi> gunluk;

    public EtkinlestirmeBaslangicServisi(
        LisansDurumServisi lisansDurumu,
        ILisansAnahtarKaynagi anahtarKaynagi,
        ILisansEtkinlestirici etkinlestirici,
        ILogger<EtkinlestirmeBaslangicServisi> gunluk)
    {
        this.lisansDurumu = lisansDurumu;
        this.anahtarKaynagi = anahtarKaynagi;
        this.etkinlestirici = etkinlestirici;
        this.gunluk = gunluk;
    }

    /// <inheritdoc />
    protected override async Task ExecuteAsync(CancellationToken jeton)
    {
        // Without this wait, the first status read could still be the "not yet verified"
        // placeholder, which never matches the retry state, and the loop would exit at once.
        await IlkDogrulamayiBekleAsync(jeton);

        var deneme = 0;
        while (DenenmeliMi(lisansDurumu.Durum.Kod))
        {
            var sonuc = await DeneAsync(jeton);
            // The status is checked again after each attempt because the attempt itself, or
            // another component, may have moved the license out of the inactive state.
            if (sonuc == EtkinlestirmeSonucu.Etkin || !DenenmeliMi(lisansDurumu.Durum.Kod))
            {
                return;
            }

            // Delays grow by attempt: attempt 0 uses the first step, and every attempt past the
            // end of the list reuses the last step. A missing key (null result) waits just like a
            // failure.
            await Task.Delay(BeklemeSuresi(deneme), jeton);
            deneme++;
        }
    }

    /// <summary>Yeniden etkinleştirme yalnızca abonelik etkin değilken denenir.</summary>
    public static bool DenenmeliMi(LisansDurumKodu kod) => kod == LisansDurumKodu.EtkinlestirmeBekliyor;

    /// <summary>
    /// <paramref name="deneme"/> sayısına göre sonraki denemeden önceki bekleme süresi; basamak listesinin son
    /// değerinde sabit kalır.
    /// </summary>
    public static TimeSpan BeklemeSuresi(int deneme)
    {
        var basamaklar = EtkinlestirmeSabitleri.YenidenDenemeDakikalari;
        // Clamp keeps the index within the list, e.g. with three steps attempt 7 uses index 2;
        // negative values map to index 0. An empty list would throw here.
        return TimeSpan.FromMinutes(basamaklar[Math.Clamp(deneme, 0, basamaklar.Count - 1)]);
    }

    /// <returns>Tek denemenin sonucu; anahtar yoksa <c>null</c>.</returns>
    private async Task<EtkinlestirmeSonucu?> DeneAsync(CancellationToken jeton)
    {
        var anahtar = anahtarKaynagi.Oku();
        if (string.IsNullOrWhiteSpace(anahtar))
        {
            return null;
        }

        gunluk.LogInformation("Etkinleştirme kaydı yok; anahtar arka planda etkinleştiriliyor");
        var sonuc = await etkinlestirici.EtkinlestirAsync(anahtar, jeton);
        lisansDurumu.EtkinlestirmeSonucunuIsle(anahtar, sonuc);
        return sonuc;
    }

    /// <summary>
    /// İlk lisans doğrulamasının bitmesini en çok 30 saniye bekler; süre dolunca servis takılı kalmaz.
    /// </summary>
    private async Task IlkDogrulamayiBekleAsync(CancellationToken jeton)
    {
        const int BekleniciAralik = 250;
        const int ZamanAsimi = 30000;
        var gecen = 0;
        // This ends after 120 polls of 250 ms (30 s) even if the placeholder reason never changes,
        // so startup cannot hang here.
        while (lisansDurumu.Durum.Neden == "Lisans henuz dogrulanmadi" && gecen < ZamanAsimi)
        {
            await Task.Delay(BekleniciAralik, jeton);
            gecen += BekleniciAralik;
        }
    }
}
