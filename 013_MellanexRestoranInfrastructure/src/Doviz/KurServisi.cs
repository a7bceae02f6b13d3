/*
 * Serves exchange rates parsed from the TCMB daily XML feed and caches the list for three hours.
 * TumKurlarAsync returns the cache while it is non-empty and fresh. Otherwise it fetches under a
 * lock, checking again once inside, and keeps the previous list whenever a fetch fails or yields
 * nothing. CekAsync turns each Currency element into a KurRes with per-unit buying and selling
 * rates, and KurGetirAsync looks one up by code.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;
using System.Globalization;
using System.Xml.Linq;

namespace Mellanex.Restoran.Infrastructure.Doviz;

public class KurServisi : IKurServisi
{
    private const string TcmbAdresi = "https://www.tcmb.gov.tr/kurlar/today.xml";

    // TCMB kurlarini 3 saatlik omurle onbellekle
    private static readonly TimeSpan OnbellekOmru = TimeSpan.FromHours(3);
    /// <summary>
    /// The lock is static and so shared by all instances, while the cache fields below belong to
    /// each instance.
    /// </summary>
    private static readonly SemaphoreSlim Kilit = new(1, 1);

    private static readonly Dictionary<string, string> AdSozlugu = new()
    {
        ["USD"] = "ABD Doları",
        ["EUR"] = "Euro",
        ["GBP"] = "İngiliz Sterlini",
        ["CHF"] = "İsviçre Frangı",
        ["JPY"] = "Japon Yeni",
        ["RUB"] = "Rus Rublesi",
        ["SAR"] = "Suudi Arabistan Riyali",
        ["AUD"] = "Avustralya Doları",
        ["CAD"] = "Kanada Doları",
    };

    private readonly IHttpClientFactory _istemciUretici;
    private readonly ILogger<KurServisi> _gunluk;
    private readonly string _tcmbAdresi;
    /// <summary>
    /// volatile, so a reader outside the lock sees the latest published list; it starts empty,
    /// which forces the first call to fetch.
    /// </summary>
    private volatile IReadOnlyList<KurRes> _onbellek;
    /// <summary>
    /// Held in UTC and compared against DateTime.UtcNow to judge cache age.
    /// </summary>
    private DateTime _sonCekme;

    public KurServisi(IHttpClientFactory httpClientFactory, IConfiguration yapilandirma, ILogger<KurServisi> logger)
    {
        _istemciUretici = httpClientFactory;
        _gunluk = logger;
        _tcmbAdresi = yapilandirma["Doviz:TcmbAdresi"] ?? TcmbAdresi;
        _onbellek = Array.Empty<KurRes>();
        _sonCekme = DateTime.MinValue;
    }

    public async Task<IReadOnlyList<KurRes>> TumKurlarAsync(CancellationToken iptal = default)
    {
        if (_onbellek.Count > 0 && DateTime.UtcNow - _sonCekme < OnbellekOmru)
        {
            return _onbellek;
        }

        await Kilit.WaitAsync(iptal);
        try
        {
            if (_onbellek.Count > 0 && DateTime.UtcNow - _sonCekme < OnbellekOmru)
            {
                return _onbellek;
            }

            var kurlar = await CekAsync(iptal);
            // Only a non-empty result replaces the cache, so an empty feed keeps older rates in
            // service; with an empty cache, every call tries again.
            if (kurlar.Count > 0)
            {
                _onbellek = kurlar;
                _sonCekme = DateTime.UtcNow;
            }

            return _onbellek;
        }
        catch (Exception hata)
        {
            // Any fetch or parse error, including a cancellation raised inside the try, is logged
            // and answered with the current cache, which may be empty.
            _gunluk.LogWarning(hata, "TCMB kurlari cekilemedi; onbellek kullaniliyor.");
            return _onbellek;
        }
        finally
        {
            Kilit.Release();
        }
    }

    public async Task<KurRes> KurGetirAsync(string kod, CancellationToken iptal = default)
    {
        if (string.IsNullOrWhiteSpace(kod))
        {
            return null;
        }

        var kurlar = await TumKurlarAsync(iptal);
        // The code match ignores case, so "usd" finds USD; a blank code or an unknown currency
        // gives null.
        return kurlar.FirstOrDefault(k => string.Equals(k.Kod, kod, StringComparison.OrdinalIgnoreCase));
    }

    private async Task<IReadOnlyList<KurRes>> CekAsync(CancellationToken iptal)
    {
        var istemci = _istemciUretici.CreateClient("tcmb");
        // Each CreateClient call returns a new HttpClient, so this timeout affects only this
        // fetch.
        istemci.Timeout = TimeSpan.FromSeconds(10);

        var xml = await istemci.GetStringAsync(_tcmbAdresi, iptal);
        var kok = XDocument.Parse(xml).Root;
        if (kok == null)
        {
            return Array.Empty<KurRes>();
        }

        var tarih = TarihCoz(kok.Attribute("Tarih")?.Value);
        // Local time, unlike the UTC _sonCekme used for cache age.
        var cekilmeZamani = DateTime.Now;
        var sonuc = new List<KurRes>();

        foreach (var doviz in kok.Elements("Currency"))
        {
            var kod = doviz.Attribute("Kod")?.Value;
            if (string.IsNullOrWhiteSpace(kod))
            {
                continue;
            }

            // A missing, unparsable or non-positive Unit counts as 1.
            var birim = OndalikCoz(doviz.Element("Unit")?.Value) ?? 1m;
            if (birim <= 0m)
            {
                birim = 1m;
            }

            var alis = OndalikCoz(doviz.Element("ForexBuying")?.Value);
            var satis = OndalikCoz(doviz.Element("ForexSelling")?.Value);
            // A currency with neither forex rate is skipped; when only one is present, it fills
            // both sides.
            if (!alis.HasValue && !satis.HasValue)
            {
                continue;
            }

            sonuc.Add(new KurRes
            {
                Kod = kod,
                Ad = AdSozlugu.TryGetValue(kod, out var ad) ? ad : doviz.Element("Isim")?.Value ?? kod,
                Alis = (alis ?? satis ?? 0m) / birim,
                Satis = (satis ?? alis ?? 0m) / birim,
                Tarih = tarih,
                CekilmeZamani = cekilmeZamani,
                Kaynak = "TCMB",
            });
        }

        return sonuc;
    }

    private static decimal? OndalikCoz(string ham)
    {
        // InvariantCulture means a dot decimal separator, so "32.1234" parses to 32.1234; null or
        // empty text gives null.
        return decimal.TryParse(ham, NumberStyles.Any, CultureInfo.InvariantCulture, out var deger) ? deger : null;
    }

    private static DateTime TarihCoz(string ham)
    {
        // The feed date must match dd.MM.yyyy exactly; a missing or differently formatted value
        // falls back to today's local date.
        return DateTime.TryParseExact(ham, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var tarih)
            ? tarih
            : DateTime.Today;
    }
}
