/*
 * Registers this installation with the cloud mobile bridge and reports its registration status. A
 * branch install uses only the Mudur target, and a head install uses Boss then Mudur; each target
 * has one MobilKopruAyar row, which AyarGetirAsync creates and saves on first read. Registration
 * reads the license key and picks a branch slug the license accepts. It then posts to the target's
 * server with up to three attempts and, on success, writes the returned key id, secret, slugs,
 * flags and expiry into that row.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.MobilKopru;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

//Not: Mobil koprunun yerel tarafi. Lisans anahtari sadece kayit sirasinda buluta gonderilir;
//buluttan donen anahtar kimligi ve gizli anahtar bu kurulumun kopru yetkisidir.
public class MobilKopruServisi : IMobilKopruServisi
{
    private RestoranDbContext _context;
    private IHttpClientFactory _istemciUreteci;
    private IConfiguration _yapilandirma;
    private ILisansAnahtarKaynagi _lisansAnahtarKaynagi;
    private ILisansSlugKaynagi _lisansSlugKaynagi;
    private IIsletmeProfilKaynagi _isletmeProfilKaynagi;
    private IMobilKopruKayitBildirici _kayitBildirici;
    private IKurulumTuruKaynagi _kurulumTuru;

    public MobilKopruServisi(RestoranDbContext context,
        IHttpClientFactory istemciUreteci,
        IConfiguration yapilandirma,
        ILisansAnahtarKaynagi lisansAnahtarKaynagi,
        ILisansSlugKaynagi lisansSlugKaynagi,
        IIsletmeProfilKaynagi isletmeProfilKaynagi,
        IMobilKopruKayitBildirici kayitBildirici,
        IKurulumTuruKaynagi kurulumTuru)
    {
        _context = context;
        _istemciUreteci = istemciUreteci;
        _yapilandirma = yapilandirma;
        _lisansAnahtarKaynagi = lisansAnahtarKaynagi;
        _lisansSlugKaynagi = lisansSlugKaynagi;
        _isletmeProfilKaynagi = isletmeProfilKaynagi;
        _kayitBildirici = kayitBildirici;
        _kurulumTuru = kurulumTuru;
    }

    //Not: Her hedef kendi sunucusuna baglanir; adres ayardan, yoksa varsayilandan gelir.
    private string SunucuAdresi(KopruHedefi hedef)
    {
        // The Mudur target reads its own configuration key and every other target reads the shared
        // one, each with a built-in fallback.
        string deger = hedef == KopruHedefi.Mudur
            ? _yapilandirma["MobilKopru:MudurSunucuAdresi"] ?? "https://manager.kopru.example"
            : _yapilandirma["MobilKopru:SunucuAdresi"] ?? "https://boss.kopru.example";
        // Trailing slashes are removed so appending an API path never doubles the slash; a value
        // ending in two slashes loses both.
        return deger.Trim().TrimEnd('/');
    }

    //Not: Sube kurulumunda sadece Mudur hedefine kaydolunur; merkezde once Boss, sonra Mudur.
    private async Task<KopruHedefi[]> HedeflerAsync()
    {
        // The first element is the primary target that DurumAsync and KaydolAsync treat as the
        // main registration; in a branch install it is Mudur, so both settings lookups there
        // return the same row.
        return await _kurulumTuru.SubeKurulumuMuAsync()
            ? new[] { KopruHedefi.Mudur }
            : new[] { KopruHedefi.Boss, KopruHedefi.Mudur };
    }

    public async Task<MellanexResultDto<MobilKopruDurumRes>> DurumAsync()
    {
        KopruHedefi[] hedefler = await HedeflerAsync();

        MellanexResultDto<MobilKopruDurumRes> status = new MellanexResultDto<MobilKopruDurumRes>();
        // Reading status can insert and save settings rows, because AyarGetirAsync creates any
        // missing one.
        MobilKopruAyar ayar = await AyarGetirAsync(hedefler[0]);
        MobilKopruAyar mudurAyar = await AyarGetirAsync(KopruHedefi.Mudur);
        status.Result = Cevir(ayar, mudurAyar);
        return status;
    }

    public async Task<MellanexResultDto<MobilKopruDurumRes>> KaydolAsync(MobilKopruKayitReq req)
    {
        MellanexResultDto<MobilKopruDurumRes> status = new MellanexResultDto<MobilKopruDurumRes>();
        KopruHedefi[] hedefler = await HedeflerAsync();
        // Null means success; a value carries the status code and message that are returned to the
        // caller.
        System.Nullable<(HttpStatusCode Kod, string Hata)> hata = await HedefeKaydolAsync(hedefler[0], req.AnahtariYenile);
        if (hata.HasValue)
        {
            return status.Set(hata.Value.Kod, hata.Value.Hata);
        }

        //Not: Boss kaydi basarisizsa Mudur'e girilmez; her iki hedef de ayni lisansi paylasir.
        if (hedefler.Length > 1)
        {
            // This result is not inspected; its outcome shows only through MudurKayitliMi in the
            // returned status.
            await HedefeKaydolAsync(KopruHedefi.Mudur, req.AnahtariYenile);
        }

        _kayitBildirici.KayitYenilendi();

        // sonuc refers to the same object as status, so setting its Result fills the status that
        // is returned.
        MellanexResultDto<MobilKopruDurumRes> sonuc = status;
        MobilKopruAyar ayar = await AyarGetirAsync(hedefler[0]);
        MobilKopruAyar mudurAyar = await AyarGetirAsync(KopruHedefi.Mudur);
        sonuc.Result = Cevir(ayar, mudurAyar);
        return status;
    }

    public async Task MudurKaydiniGarantileAsync()
    {
        MobilKopruAyar mudurAyar = await AyarGetirAsync(KopruHedefi.Mudur);
        // A non-blank secret means the Mudur target is already registered, so no request is sent.
        if (!string.IsNullOrWhiteSpace(mudurAyar.GizliAnahtar))
            return;

        //Not: Sessiz kayit; hata varsa sonraki garantilemede yeniden denenir.
        System.Nullable<(HttpStatusCode Kod, string Hata)> hata = await HedefeKaydolAsync(KopruHedefi.Mudur, false);
        if (!hata.HasValue)
        {
            _kayitBildirici.KayitYenilendi();
        }
    }

    //Not: Kayit hedefi icin bulutla konusur ve ayari gunceller. Basarisizlikta hata birakir.
    private async Task<System.Nullable<(HttpStatusCode Kod, string Hata)>> HedefeKaydolAsync(KopruHedefi hedef, bool yenile)
    {
        // Three failures are distinguished: no license key gives BadRequest, no usable reply after
        // all attempts gives BadGateway, and an error message from the server gives BadRequest
        // with that message.
        string lisansAnahtari = _lisansAnahtarKaynagi.Oku();
        if (string.IsNullOrWhiteSpace(lisansAnahtari))
        {
            return (HttpStatusCode.BadRequest, "Lisans anahtarı bulunamadı.");
        }

        MobilKopruAyar ayar = await AyarGetirAsync(hedef);

        //Not: Adres her kayitta mevcut yapilandirmadan yeniden cozulur.
        ayar.SunucuAdresi = SunucuAdresi(hedef);

        //Not: Kayit icin merkez sube, yoksa ilk sube kullanilir.
        Sube merkezSube = await _context.Subeler
            .IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted)
            .OrderByDescending(o => o.MerkezMi)
            .FirstOrDefaultAsync();
        // The query above sorts MerkezMi true first; with no branches the result is null, which
        // SubeSlugCoz tolerates and which leaves the branch name null.
        string subeSlug = SubeSlugCoz(merkezSube);

        KayitYanitiIc kayit = await KayitDeneAsync(ayar, lisansAnahtari, subeSlug, merkezSube?.Ad, yenile);
        if (kayit == null)
        {
            return (HttpStatusCode.BadGateway, "Mobil köprü sunucusuna ulaşılamadı.");
        }

        if (kayit.Hata != null)
        {
            return (HttpStatusCode.BadRequest, kayit.Hata);
        }

        // This is reached only on success; the row is tracked, so SaveChanges writes these values
        // together with the refreshed address.
        ayar.AnahtarKimligi = kayit.AnahtarKimligi;
        ayar.GizliAnahtar = kayit.GizliAnahtar;
        ayar.IsletmeSlug = kayit.IsletmeSlug;
        ayar.SubeSlug = kayit.SubeSlug;
        ayar.BossAcikMi = kayit.BossAcikMi;
        ayar.KuryeAcikMi = kayit.KuryeAcikMi;
        ayar.LisansBitisTarihi = kayit.LisansBitisTarihi;
        ayar.SonKayitTarihi = DateTime.UtcNow;

        await _context.SaveChangesAsync();

        return null;
    }

    //Not: Slug adaylari sirayla: kurulum profilindeki sube slug'i, subenin sunucu slug'i, sube kodu, "merkez".
    //Lisansta bulunan ilk aday secilir; hicbiri yoksa lisanstaki ilk slug kullanilir.
    private string SubeSlugCoz(Sube sube)
    {
        IReadOnlyList<string> lisansSluglari = _lisansSlugKaynagi.SubeSluglari;
        string[] adaylar =
        {
            _isletmeProfilKaynagi.Profil?.BuKurulumSubeSlug,
            sube?.SunucuSlug,
            sube?.Kod,
            "merkez"
        };

        // Candidates are trimmed, lowercased and stripped of blanks, but license slugs are
        // compared as stored with ordinal matching; for example, the candidate " Sube-A " becomes
        // "sube-a" and matches only a license slug spelled exactly "sube-a".
        foreach (string aday in adaylar.Select(a => (a ?? string.Empty).Trim().ToLowerInvariant()).Where(a => a.Length > 0))
        {
            if (lisansSluglari.Any(s => string.Equals(s, aday, StringComparison.Ordinal)))
                return aday;
        }

        // An empty license slug list yields an empty string.
        return lisansSluglari.FirstOrDefault() ?? string.Empty;
    }

    private async Task<KayitYanitiIc> KayitDeneAsync(MobilKopruAyar ayar, string lisansAnahtari, string subeSlug, string subeAdi, bool yenile)
    {
        // Only a null reply, meaning unreachable or unparsable, is retried, while an error reply
        // returns at once. The waits are 1500 ms after the first attempt and 3000 ms after the
        // second, with none after the third.
        const int deneme = 3;

        for (int i = 1; i <= deneme; i++)
        {
            KayitYanitiIc kayit = await KopruyeKaydolAsync(ayar, lisansAnahtari, subeSlug, subeAdi, yenile);
            if (kayit != null)
            {
                return kayit;
            }

            if (i < deneme)
            {
                await Task.Delay(1500 * i);
            }
        }

        return null;
    }

    private async Task<KayitYanitiIc> KopruyeKaydolAsync(MobilKopruAyar ayar, string lisansAnahtari, string subeSlug, string subeAdi, bool yenile)
    {
        HttpClient istemci = _istemciUreteci.CreateClient("MobilKopruServisi");
        // The timeout is set on each client instance, which bounds every attempt to 30 seconds.
        istemci.Timeout = TimeSpan.FromSeconds(30);

        string yol = yenile ? "/api/kayit/yenile" : "/api/kayit";

        HttpRequestMessage istek = new HttpRequestMessage(HttpMethod.Post, ayar.SunucuAdresi + yol)
        {
            //Not: Isletme unvani profilden, yoksa sube adindan gelir.
            Content = JsonContent.Create(new { subeSlug, subeAdi, isletmeUnvani = _isletmeProfilKaynagi.Profil?.Unvan ?? subeAdi })
        };
        // The license key is sent as a bearer token, and TryAddWithoutValidation adds it without
        // header format checks.
        istek.Headers.TryAddWithoutValidation("Authorization", "Bearer " + lisansAnahtari);

        try
        {
            HttpResponseMessage yanit = await istemci.SendAsync(istek);
            string govde = await yanit.Content.ReadAsStringAsync();

            if (!yanit.IsSuccessStatusCode)
            {
                // Any non-success status becomes an error result rather than null, so it is not
                // retried.
                return new KayitYanitiIc { Hata = HataCoz(govde) };
            }

            // A literal null body deserializes to null and is treated like an unreachable server;
            // because matching ignores case, a success body carrying a hata field is also reported
            // as an error.
            return JsonSerializer.Deserialize<KayitYanitiIc>(govde, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }
        catch (Exception)
        {
            // Network failures, the 30 second timeout and malformed JSON all land here and lead to
            // another attempt.
            return null;
        }
    }

    private static string HataCoz(string govde)
    {
        try
        {
            using JsonDocument doc = JsonDocument.Parse(govde);
            // Reads a root mesaj string; a missing or null mesaj gives the generic text, and a
            // non-object root or a non-string mesaj throws and falls to the catch.
            return doc.RootElement.TryGetProperty("mesaj", out JsonElement mesaj)
                ? mesaj.GetString() ?? "Mobil köprü kaydı başarısız."
                : "Mobil köprü kaydı başarısız.";
        }
        catch (Exception)
        {
            return "Mobil köprü kaydı başarısız.";
        }
    }

    private async Task<MobilKopruAyar> AyarGetirAsync(KopruHedefi hedef)
    {
        MobilKopruAyar ayar = await _context.MobilKopruAyarlari.FirstOrDefaultAsync(w => !w.RowIsDeleted && w.Hedef == hedef);
        if (ayar != null)
            return ayar;

        ayar = new MobilKopruAyar
        {
            SunucuAdresi = SunucuAdresi(hedef),
            Hedef = hedef
        };

        _context.MobilKopruAyarlari.Add(ayar);
        // The row is saved immediately so it exists and stays tracked, and later updates from
        // HedefeKaydolAsync modify this same instance.
        await _context.SaveChangesAsync();
        return ayar;
    }

    //Not: Uygulama adresleri /k/<isletme>/<sube> bicimindedir.
    private static MobilKopruDurumRes Cevir(MobilKopruAyar ayar, MobilKopruAyar mudur)
    {
        bool kayitli = !string.IsNullOrWhiteSpace(ayar.GizliAnahtar);
        bool mudurKayitli = !string.IsNullOrWhiteSpace(mudur.GizliAnahtar);
        const string bossArayuz = "https://boss.kopru.example";
        const string mudurArayuz = "https://manager.kopru.example";

        // App links use fixed interface bases, independent of the configured server address. Boss
        // and courier links come from the primary row and the manager link from the Mudur row;
        // slugs isletme1 and sube-a give the path /k/isletme1/sube-a. Unregistered targets get
        // null links.
        return new MobilKopruDurumRes
        {
            SunucuAdresi = ayar.SunucuAdresi,
            KayitliMi = kayitli,
            IsletmeSlug = ayar.IsletmeSlug,
            SubeSlug = ayar.SubeSlug,
            BossAcikMi = ayar.BossAcikMi,
            KuryeAcikMi = ayar.KuryeAcikMi,
            LisansBitisTarihi = ayar.LisansBitisTarihi,
            SonBaglantiTarihi = ayar.SonBaglantiTarihi,
            BossAdresi = kayitli ? $"{bossArayuz}/k/{ayar.IsletmeSlug}/{ayar.SubeSlug}" : null,
            KuryeAdresi = kayitli ? $"https://courier.kopru.example/k/{ayar.IsletmeSlug}/{ayar.SubeSlug}" : null,
            MudurKayitliMi = mudurKayitli,
            MudurAdresi = mudurKayitli ? $"{mudurArayuz}/k/{mudur.IsletmeSlug}/{mudur.SubeSlug}" : null,
            MudurSonBaglantiTarihi = mudur.SonBaglantiTarihi
        };
    }

    //Not: Buluttan donen kayit yaniti.
    private sealed class KayitYanitiIc
    {
        /// <summary>
        /// Empty-string defaults make fields missing from the JSON read as empty rather than null;
        /// Hata has no default, so it stays null unless the server sends it or the error path sets
        /// it.
        /// </summary>
        public string AnahtarKimligi { get; set; } = string.Empty;
        public string GizliAnahtar { get; set; } = string.Empty;
        public string IsletmeSlug { get; set; } = string.Empty;
        public string SubeSlug { get; set; } = string.Empty;
        public bool BossAcikMi { get; set; }
        public bool KuryeAcikMi { get; set; }
        public DateTime LisansBitisTarihi { get; set; }
        public string Hata { get; set; }
    }
}
