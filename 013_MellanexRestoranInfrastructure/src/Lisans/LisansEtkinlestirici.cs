/*
 * Sends a license key, this installation's identity and the machine name to the license server,
 * and turns the HTTP reply into an activation result. Only the status code is read: Cevir maps it
 * to a result. Network failures and timeouts become Ulasilamadi rather than Gecersiz. Cancellation
 * requested by the caller still propagates as an exception.
 */
using System.Net;
using System.Net.Http.Json;

using Microsoft.Extensions.Logging;

using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>
/// Verilen anahtarı lisans sunucusunda bu kuruluma etkinleştirmeye dener.
/// Sonuç yalnızca etkinleştirmenin durumunu bildirir — lisans durumunu değiştirmez.
/// </summary>
public class LisansEtkinlestirici : ILisansEtkinlestirici
{
    private readonly IHttpClientFactory _istemciUretici;
    private readonly KurulumKimligiKaynagi _kimlikKaynagi;
    private readonly ILogger<LisansEtkinlestirici> _gunluk;

    public LisansEtkinlestirici(
        IHttpClientFactory istemciUretici,
        KurulumKimligiKaynagi kimlikKaynagi,
        ILogger<LisansEtkinlestirici> gunluk)
    {
        _istemciUretici = istemciUretici;
        _kimlikKaynagi = kimlikKaynagi;
        _gunluk = gunluk;
    }

    public async Task<EtkinlestirmeSonucu> EtkinlestirAsync(
        string anahtar, CancellationToken jeton)
    {
        // The request path is relative, so the "LisansProfili" client must have a base address
        // set.
        var istemci = _istemciUretici.CreateClient("LisansProfili");
        var istek = new
        {
            Anahtar = anahtar,
            Kimlik = _kimlikKaynagi.OkuVeyaUret(),
            CihazAdi = Environment.MachineName,
        };

        // An HttpClient timeout raises TaskCanceledException while the caller's token is not
        // cancelled, so the filter treats it as unreachable. A real caller cancellation fails the
        // filter and rethrows.
        try
        {
            using var cevap = await istemci.PostAsJsonAsync(
                "/api/lisans/etkinlestir", istek, jeton);

            return Cevir(cevap.StatusCode);
        }
        catch (Exception ulasilamayan) when (ulasilamayan
            is HttpRequestException or TaskCanceledException
            && !jeton.IsCancellationRequested)
        {
            // Bağlantı sorunu ile sunucunun geçersiz bulduğu anahtarı ayırt etmek gerekir —
            // aksi hâlde internetsiz kurulum "anahtar geçersiz" diyerek kapanır.
            _gunluk.LogWarning(
                "Lisans etkinleştirme isteği sunucuya ulaşamadı: {Mesaj}",
                ulasilamayan.Message);
            return EtkinlestirmeSonucu.Ulasilamadi;
        }
    }

    /// <summary>
    /// 409 means the key is already active on another installation. Any status not listed, such as
    /// 500 or 404, counts as unreachable rather than as an invalid key.
    /// </summary>
    private static EtkinlestirmeSonucu Cevir(HttpStatusCode kod) => kod switch
    {
        HttpStatusCode.OK => EtkinlestirmeSonucu.Etkin,
        HttpStatusCode.Conflict => EtkinlestirmeSonucu.BaskaKurulumda,
        HttpStatusCode.BadRequest or HttpStatusCode.Unauthorized => EtkinlestirmeSonucu.Gecersiz,
        _ => EtkinlestirmeSonucu.Ulasilamadi,
    };
}
