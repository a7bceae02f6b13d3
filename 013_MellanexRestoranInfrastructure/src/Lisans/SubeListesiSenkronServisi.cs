/*
 * Hosted service that periodically pulls the branch list from the central server and applies it
 * locally; SenkronlaAsync can also be called on demand through ISubeListesiSenkronlayici. Each run
 * reads the license key, checks the profile, fetches the list with the key as bearer token, then
 * hands it to SubeListesiUygulayici in a fresh DI scope. A semaphore serialises the loop and
 * on-demand calls, and a null result means nothing was applied.
 */
using System.Net.Http.Json;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Lisans;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Infrastructure.Lisans;

// Merkez sunucudaki şube listesini periyodik olarak çekip yerel şube tablosuna uygular.
// Şube kurulumunda çalışmaz.
public class SubeListesiSenkronServisi : BackgroundService, ISubeListesiSenkronlayici
{
    private readonly IHttpClientFactory _istemciUretici;
    private readonly IServiceScopeFactory _kapsamUretici;
    private readonly ILisansAnahtarKaynagi _anahtarKaynagi;
    private readonly IIsletmeProfilKaynagi _profilKaynagi;
    private readonly ILogger<SubeListesiSenkronServisi> _gunluk;
    private readonly SemaphoreSlim _kilit = new(1, 1);

    public SubeListesiSenkronServisi(
        IHttpClientFactory istemciUretici,
        IServiceScopeFactory kapsamUretici,
        ILisansAnahtarKaynagi anahtarKaynagi,
        IIsletmeProfilKaynagi profilKaynagi,
        ILogger<SubeListesiSenkronServisi> gunluk)
    {
        _istemciUretici = istemciUretici;
        _kapsamUretici = kapsamUretici;
        _anahtarKaynagi = anahtarKaynagi;
        _profilKaynagi = profilKaynagi;
        _gunluk = gunluk;
    }

    protected override async Task ExecuteAsync(CancellationToken jeton)
    {
        // İlk senkron açılıştan biraz sonra başlar.
        await Task.Delay(TimeSpan.FromSeconds(15), jeton);

        while (!jeton.IsCancellationRequested)
        {
            var sonuc = await SenkronlaAsync(jeton);
            // Any null result (no key, branch install, no permission, HTTP or other failure)
            // retries after 5 minutes; an applied list waits 12 hours. Cancellation during a delay
            // ends the loop by throwing.
            await Task.Delay(sonuc is null ? TimeSpan.FromMinutes(5) : TimeSpan.FromHours(12), jeton);
        }
    }

    public async Task<SubeSenkronSonucu?> SenkronlaAsync(CancellationToken jeton)
    {
        var anahtar = _anahtarKaynagi.Oku();
        // With Profil null the branch-install check passes, but the permission check below then
        // returns null.
        if (string.IsNullOrWhiteSpace(anahtar) || _profilKaynagi.Profil?.SubeKurulumuMu == true)
        {
            return null;
        }

        // Şube yönetimi izni olmadan liste uygulanmaz.
        if (_profilKaynagi.Profil?.SubeYonetimiIzni != true)
        {
            return null;
        }

        // Callers wait here rather than skip, so an on-demand call runs after a sync already in
        // progress.
        await _kilit.WaitAsync(jeton);
        try
        {
            var liste = await ListeyiCekAsync(anahtar, jeton);
            return liste is null ? null : await UygulaAsync(liste);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            // Failures other than cancellation are logged and reported as null; cancellation
            // reaches the caller.
            _gunluk.LogWarning("Şube listesi alınamadı: {Neden}", ex.Message);
            return null;
        }
        finally
        {
            _kilit.Release();
        }
    }

    private async Task<List<LisansSubeKaydi>?> ListeyiCekAsync(string anahtar, CancellationToken jeton)
    {
        var istemci = _istemciUretici.CreateClient("LisansProfili");
        // A relative URI, resolved against the BaseAddress of the named LisansProfili client.
        using var istek = new HttpRequestMessage(HttpMethod.Get, "/api/isletme/subeler");
        istek.Headers.TryAddWithoutValidation("Authorization", $"Bearer {anahtar}");

        using var yanit = await istemci.SendAsync(istek, jeton);
        if (!yanit.IsSuccessStatusCode)
        {
            _gunluk.LogWarning("Şube listesi alınamadı: {Neden}", $"{(int)yanit.StatusCode} {yanit.ReasonPhrase}");
            return null;
        }

        // A JSON null body yields null, which the caller treats like a failed fetch.
        return await yanit.Content.ReadFromJsonAsync<List<LisansSubeKaydi>>(jeton);
    }

    private async Task<SubeSenkronSonucu> UygulaAsync(List<LisansSubeKaydi> liste)
    {
        // A new scope per apply limits the DbContext and ISubeService to this call and disposes
        // them afterwards.
        using var kapsam = _kapsamUretici.CreateScope();
        var uygulayici = new SubeListesiUygulayici(
            kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>(),
            kapsam.ServiceProvider.GetRequiredService<ISubeService>(),
            _gunluk);

        var sonuc = await uygulayici.UygulaAsync(liste);
        _gunluk.LogInformation(
            "Şube listesi senkronlandı: {Eklenen} eklendi, {PasifeAlinan} pasife alındı, {Guncellenen} güncellendi",
            sonuc.Eklenen, sonuc.PasifeAlinan, sonuc.Guncellenen);
        return sonuc;
    }
}
