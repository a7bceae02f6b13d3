/*
 * Sends push notifications to device tokens through the Firebase Cloud Messaging HTTP v1 send
 * endpoint, with one POST per token. The constructor loads the service account once. It prefers
 * the encrypted embedded resource that GomuluServisHesabi decrypts and falls back to the
 * configured file path. With no account or no project id, the service stays disabled and sends
 * nothing. Before sending, GonderAsync gets an OAuth access token by posting a self-signed RS256
 * JWT to the token endpoint, and caches that token behind a semaphore so concurrent senders share
 * one refresh. Send and token errors are logged rather than thrown, while cancellation is let
 * through.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Bildirim;
using Mellanex.Restoran.Application.Constants;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Mellanex.Restoran.Infrastructure.Bildirim;

/// <summary>
/// Android cihaz push bildirimlerini Firebase Cloud Messaging HTTP v1 API ile gönderir.
/// Servis hesabı JSON'u gömülü kaynaktan, o yoksa yapılandırmada verilen dosya yolundan okunur.
/// OAuth jetonu servis hesabından üretilen RS256 imzalı JWT ile alınır; paket dışı bağımlılık kullanılmaz.
/// </summary>
public class FcmPushServisi : IPushBildirimServisi
{
    private readonly IHttpClientFactory _istemciUretici;
    private readonly ILogger<FcmPushServisi> _gunluk;
    private readonly ServisHesabi _hesap;
    private readonly string _projeKimligi;
    private readonly string _jetonAdresi;
    private readonly string _gonderimAdresi;
    /// <summary>
    /// Serializes token refreshes so concurrent GonderAsync calls don't each request a new token;
    /// it guards _erisimJetonu and _jetonBitisi.
    /// </summary>
    private readonly SemaphoreSlim _kilit = new(1, 1);

    /// <summary>
    /// Cached OAuth token and its UTC expiry; the MinValue expiry makes the first call fetch a
    /// token.
    /// </summary>
    private string _erisimJetonu;
    private DateTime _jetonBitisi = DateTime.MinValue;

    public FcmPushServisi(IHttpClientFactory istemciUretici, IConfiguration yapilandirma, ILogger<FcmPushServisi> gunluk)
    {
        _istemciUretici = istemciUretici;
        _gunluk = gunluk;
        // Runs once, synchronously, during construction; a missing or unparsable account leaves
        // _hesap null and the service disabled instead of failing construction.
        _hesap = ServisHesabiOku(yapilandirma["Bildirim:ServisHesabiDosyasi"], gunluk);
        // A configured project id wins over the account's project_id; if both are absent, Etkin is
        // false.
        _projeKimligi = yapilandirma["Bildirim:ProjeKimligi"] ?? _hesap?.ProjeKimligi;
        _jetonAdresi = yapilandirma["Bildirim:JetonAdresi"] ?? BildirimSabitleri.JetonAdresi;
        // The send address is used as a format string whose {0} receives the project id in
        // TekGonderAsync.
        _gonderimAdresi = yapilandirma["Bildirim:GonderimAdresi"] ?? BildirimSabitleri.GonderimAdresi;
    }

    public bool Etkin => _hesap != null && !string.IsNullOrWhiteSpace(_projeKimligi);

    public async Task GonderAsync(IReadOnlyList<string> cihazJetonlari, string baslik, string govde, IReadOnlyDictionary<string, string> veri, CancellationToken jeton)
    {
        if (!Etkin)
        {
            _gunluk.LogDebug("Push bildirim servisi yapılandırılmadığı için bildirim gönderilmedi");
            return;
        }

        // Blank tokens are dropped and duplicates removed before the cap applies, so ["a", "",
        // "a", "b"] yields ["a", "b"]; tokens beyond EnCokJetonSayisi are silently ignored.
        var hedefler = cihazJetonlari
            .Where(w => !string.IsNullOrWhiteSpace(w))
            .Distinct()
            .Take(BildirimSabitleri.EnCokJetonSayisi)
            .ToList();
        if (hedefler.Count == 0)
        {
            return;
        }

        // A null token means the token request already failed and was logged, so the whole batch
        // is abandoned without any send.
        var erisim = await ErisimJetonuAlAsync(jeton);
        if (erisim == null)
        {
            return;
        }

        // Sends run one after another with the same access token; a failure for one device is
        // logged inside TekGonderAsync and the loop moves on.
        foreach (var hedef in hedefler)
        {
            await TekGonderAsync(erisim, hedef, baslik, govde, veri, jeton);
        }
    }

    private async Task TekGonderAsync(string erisimJetonu, string cihazJetonu, string baslik, string govde, IReadOnlyDictionary<string, string> veri, CancellationToken jeton)
    {
        var istemci = _istemciUretici.CreateClient("FcmBildirim");
        var adres = string.Format(_gonderimAdresi, _projeKimligi);

        object yuk;
        // Ordinary events become a notification message, with veri passed as data or as an empty
        // map when null. Events listed in VeriPushOlaylari become data-only messages: title and
        // body travel inside data, overwriting any keys with those names, and Android priority is
        // set to high.
        if (!VeriPushMu(veri))
        {
            yuk = new
            {
                message = new
                {
                    token = cihazJetonu,
                    notification = new { title = baslik, body = govde },
                    data = veri ?? new Dictionary<string, string>(),
                },
            };
        }
        else
        {
            yuk = new
            {
                message = new
                {
                    token = cihazJetonu,
                    data = new Dictionary<string, string>(veri) { ["title"] = baslik, ["body"] = govde },
                    android = new { priority = "HIGH" },
                },
            };
        }

        using var istek = new HttpRequestMessage(HttpMethod.Post, adres)
        {
            Content = new StringContent(JsonSerializer.Serialize(yuk), Encoding.UTF8, "application/json"),
        };
        // TryAddWithoutValidation skips header format checks; the bearer value is the cached OAuth
        // token.
        istek.Headers.TryAddWithoutValidation("Authorization", "Bearer " + erisimJetonu);

        try
        {
            // A non-success status only produces a warning with its code and reason. The exception
            // filter below lets OperationCanceledException through, including the
            // TaskCanceledException of an HttpClient timeout, while other send errors are logged.
            using var yanit = await istemci.SendAsync(istek, jeton);
            if (!yanit.IsSuccessStatusCode)
            {
                _gunluk.LogWarning("Push bildirimi gönderilemedi: {Neden}", $"{(int)yanit.StatusCode} {yanit.ReasonPhrase}");
            }
        }
        catch (Exception hata) when (hata is not OperationCanceledException)
        {
            _gunluk.LogWarning("Push bildirimi gönderilemedi: {Neden}", hata.Message);
        }
    }

    /// <summary>
    /// True only when veri has an eventType whose value is in VeriPushOlaylari; a null map or a
    /// missing key means a notification message.
    /// </summary>
    private static bool VeriPushMu(IReadOnlyDictionary<string, string> veri)
    {
        return veri != null
            && veri.TryGetValue("eventType", out var olay)
            && BildirimSabitleri.VeriPushOlaylari.Contains(olay);
    }

    private async Task<string> ErisimJetonuAlAsync(CancellationToken jeton)
    {
        // Fast path without the lock: a non-null token that is still before its expiry is reused.
        if (_erisimJetonu != null && DateTime.UtcNow < _jetonBitisi)
        {
            return _erisimJetonu;
        }

        await _kilit.WaitAsync(jeton);
        try
        {
            // Checked again after taking the lock, because another caller may have refreshed the
            // token while this one waited.
            if (_erisimJetonu != null && DateTime.UtcNow < _jetonBitisi)
            {
                return _erisimJetonu;
            }

            // The expiry is set even when JetonIsteAsync returns null, but a null token fails both
            // checks above, so the next call retries instead of caching the failure.
            _erisimJetonu = await JetonIsteAsync(jeton);
            _jetonBitisi = DateTime.UtcNow.AddMinutes(BildirimSabitleri.JetonOmruDakika);
            return _erisimJetonu;
        }
        finally
        {
            _kilit.Release();
        }
    }

    /// <summary>
    /// Exchanges the signed JWT for an access token with the OAuth 2.0 JWT bearer grant as a form
    /// post. Returns null on a non-success status, a body without access_token, or any other
    /// non-cancellation error, logging the status and body or the error message.
    /// </summary>
    private async Task<string> JetonIsteAsync(CancellationToken jeton)
    {
        try
        {
            var iddia = ImzaliIddiaUret(_hesap);
            var istemci = _istemciUretici.CreateClient("FcmBildirim");
            var alanlar = new Dictionary<string, string>
            {
                ["grant_type"] = "urn:ietf:params:oauth:grant-type:jwt-bearer",
                ["assertion"] = iddia,
            };

            using var govde = new FormUrlEncodedContent(alanlar);
            using var yanit = await istemci.PostAsync(_jetonAdresi, govde, jeton);
            var icerik = await yanit.Content.ReadAsStringAsync(jeton);
            if (!yanit.IsSuccessStatusCode)
            {
                _gunluk.LogWarning("Firebase erişim jetonu alınamadı: {Neden}", $"{(int)yanit.StatusCode} {icerik}");
                return null;
            }

            using var belge = JsonDocument.Parse(icerik);
            return belge.RootElement.GetProperty("access_token").GetString();
        }
        catch (Exception hata) when (hata is not OperationCanceledException)
        {
            _gunluk.LogWarning("Firebase erişim jetonu alınamadı: {Neden}", hata.Message);
            return null;
        }
    }

    private static string ImzaliIddiaUret(ServisHesabi hesap)
    {
        // iat and exp are Unix seconds; exp lies 3300 seconds, or 55 minutes, after iat.
        var simdi = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        // Builds a compact JWT from the base64url header and claims joined by a dot. An RS256
        // signature (SHA-256 with PKCS#1 v1.5 padding) over exactly those bytes is appended as the
        // third segment.
        var baslik = TabanUrl(JsonSerializer.SerializeToUtf8Bytes(new { alg = "RS256", typ = "JWT" }));
        var iddialar = TabanUrl(JsonSerializer.SerializeToUtf8Bytes(new
        {
            iss = hesap.Eposta,
            scope = "https://www.googleapis.com/auth/firebase.messaging",
            aud = "https://oauth2.googleapis.com/token",
            iat = simdi,
            exp = simdi + 3300,
        }));

        var imzalanacak = Encoding.UTF8.GetBytes(baslik + "." + iddialar);
        using var rsa = RSA.Create();
        // ImportFromPem expects private_key in PEM form; a key it can't parse throws, and
        // JetonIsteAsync turns that into a logged null.
        rsa.ImportFromPem(hesap.OzelAnahtar);
        var imza = rsa.SignData(imzalanacak, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        return $"{baslik}.{iddialar}.{TabanUrl(imza)}";
    }

    /// <summary>
    /// Turns standard Base64 into the unpadded base64url form that JWT needs: "a+b/cw==" loses its
    /// padding to "a+b/cw", then becomes "a-b_cw".
    /// </summary>
    private static string TabanUrl(byte[] veri)
    {
        return Convert.ToBase64String(veri).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    }

    /// <summary>
    /// The embedded resource takes precedence, and the file at yol is read only when decryption
    /// yields nothing; a blank or nonexistent path returns null. client_email and private_key are
    /// required, so their absence throws, is logged, and returns null. project_id is optional.
    /// </summary>
    private static ServisHesabi ServisHesabiOku(string yol, ILogger gunluk)
    {
        var json = GomuluServisHesabi.Coz();
        if (string.IsNullOrWhiteSpace(json))
        {
            if (string.IsNullOrWhiteSpace(yol) || !File.Exists(yol))
            {
                return null;
            }

            json = File.ReadAllText(yol);
        }

        try
        {
            using var belge = JsonDocument.Parse(json);
            var kok = belge.RootElement;
            return new ServisHesabi(
                kok.GetProperty("client_email").GetString(),
                kok.GetProperty("private_key").GetString(),
                kok.TryGetProperty("project_id", out var proje) ? proje.GetString() : null);
        }
        catch (Exception hata)
        {
            gunluk.LogWarning("Firebase erişim jetonu alınamadı: {Neden}", hata.Message);
            return null;
        }
    }

    private sealed record ServisHesabi(string Eposta, string OzelAnahtar, string ProjeKimligi);
}

/// <summary>
/// Keeps the service account JSON as an AES-GCM package embedded in the assembly; Serlestir builds
/// the package and Deserlestir reverses it with the same PBKDF2-derived key.
/// </summary>
public static class GomuluServisHesabi
{
    /// <summary>
    /// Firebase servis hesabı JSON'u gömülü kaynaktan çözer; kaynak bulunamaz
    /// ya da çözülemezse null döner.
    /// </summary>
    public static string Coz()
    {
        var icerik = KaynagiOku();
        return icerik == null ? null : Deserlestir(icerik);
    }

    /// <summary>Geliştirici aracında serileştirilmiş dosyayı üretmek için geri eşleme.</summary>
    public static byte[] Serlestir(string icerik)
    {
        // Each call draws a fresh random nonce. The package is laid out as nonce, then tag, then
        // ciphertext, the order Deserlestir slices back. The ciphertext has the same length as the
        // UTF-8 plaintext.
        var anahtar = AnahtarTuret();
        var nonce = RandomNumberGenerator.GetBytes(BildirimSabitleri.GomuluNonceUzunlugu);
        var duz = Encoding.UTF8.GetBytes(icerik);
        var sifreli = new byte[duz.Length];
        var etiket = new byte[BildirimSabitleri.GomuluEtiketUzunlugu];
        using var aes = new AesGcm(anahtar, BildirimSabitleri.GomuluEtiketUzunlugu);
        aes.Encrypt(nonce, duz, sifreli, etiket);
        var paket = new byte[nonce.Length + etiket.Length + sifreli.Length];
        nonce.CopyTo(paket, 0);
        etiket.CopyTo(paket, nonce.Length);
        sifreli.CopyTo(paket, nonce.Length + etiket.Length);
        return paket;
    }

    private static byte[] KaynagiOku()
    {
        var derlenmis = System.Reflection.Assembly.GetExecutingAssembly();
        // The resource is matched by name suffix with ordinal comparison, so any prefix in the
        // manifest name is accepted; the first match wins, and no match gives null.
        string ad = derlenmis.GetManifestResourceNames().FirstOrDefault(w => w.EndsWith("firebase-servis-hesabi.enc", StringComparison.Ordinal));
        if (ad == null)
        {
            return null;
        }

        using var akis = derlenmis.GetManifestResourceStream(ad);
        if (akis == null)
        {
            return null;
        }

        using var tampon = new MemoryStream();
        akis.CopyTo(tampon);
        return tampon.ToArray();
    }

    /// <summary>
    /// Paket: 12 bayt nonce + 16 bayt etiket + şifreli veri.
    /// </summary>
    private static string Deserlestir(byte[] paket)
    {
        // 28 must equal the nonce length plus the tag length constants for the slices to line up;
        // a package of 28 bytes or fewer has no ciphertext and yields null.
        const int zarf = 28;
        if (paket.Length <= zarf)
        {
            return null;
        }

        try
        {
            var anahtar = AnahtarTuret();
            var nonce = paket.AsSpan(0, BildirimSabitleri.GomuluNonceUzunlugu).ToArray();
            var etiket = paket.AsSpan(BildirimSabitleri.GomuluNonceUzunlugu, BildirimSabitleri.GomuluEtiketUzunlugu).ToArray();
            var sifreli = paket.AsSpan(zarf).ToArray();
            var duz = new byte[sifreli.Length];
            using var aes = new AesGcm(anahtar, BildirimSabitleri.GomuluEtiketUzunlugu);
            // Decrypt checks the tag; a wrong key or an altered package throws
            // CryptographicException, which becomes null so ServisHesabiOku falls back to the file
            // path.
            aes.Decrypt(nonce, sifreli, etiket, duz);
            return Encoding.UTF8.GetString(duz);
        }
        catch (CryptographicException)
        {
            return null;
        }
    }

    /// <summary>
    /// Derives the AES key deterministically with PBKDF2-SHA256 from fixed password and salt bytes,
    /// so encryption and decryption get the same key; the iteration count and key length come from
    /// BildirimSabitleri.
    /// </summary>
    private static byte[] AnahtarTuret()
    {
        var parola = Encoding.UTF8.GetBytes("<gomulu-servis-hesabi-parolasi>");
        var tuz = Encoding.UTF8.GetBytes("<gomulu-servis-hesabi-tuzu>");
        return Rfc2898DeriveBytes.Pbkdf2(parola, tuz, BildirimSabitleri.GomuluTurevAdimi, HashAlgorithmName.SHA256, BildirimSabitleri.GomuluAnahtarUzunlugu);
    }
}
