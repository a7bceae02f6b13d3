/*
 * Serves the license endpoints: submitting a new key, reading license status, refreshing status,
 * and reading the business profile and license usage. A key submitted to Anahtar passes several
 * checks in order: an admin check while a valid license exists, an install-type check, and remote
 * activation if the key needs it. The key is then written, the status and profile are reloaded,
 * the QR and mobile bridge listeners are notified, and the new status is returned. Tazele
 * re-activates the stored key, reloads, and returns the status with an optional warning. The class
 * is anonymous, so identity is resolved on demand for the admin check.
 */
using System.Net;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.MobilKopru;
using Mellanex.Restoran.Application.Abstractions.QrMenu;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Application.Dtos.Lisans;
using Mellanex.Restoran.Application.Dtos.Gizlilik;
using Mellanex.Restoran.Application.Ozellik;
using Mellanex.Restoran.Infrastructure.Lisans;
using Mellanex.Auth.Application.CustomAttributes;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Lisans anahtarı, lisans durumu ve işletme profili işlemlerini yöneten API controller sınıfı.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[AllowAnonymous]
public class LisansController : MellanexController
{
    /// <summary>
    /// Status service used by every status-producing action; Anahtar and Tazele call Yenile on it
    /// before reading Durum, so the returned status reflects the key just written or re-activated.
    /// </summary>
    private readonly LisansDurumServisi lisansDurumServisi;
    private readonly ILisansKullanimServisi lisansKullanimServisi;
    private readonly IIsletmeProfilKaynagi isletmeProfilKaynagi;
    private readonly ILisansEtkinlestirici lisansEtkinlestirici;
    private readonly ILisansAnahtarKaynagi lisansAnahtarKaynagi;
    private readonly ILisansAnahtarYazici lisansAnahtarYazici;
    private readonly IAktifPersonelServisi aktifPersonelServisi;
    private readonly IQrKayitBildirici qrKayitBildirici;
    private readonly IMobilKopruKayitBildirici mobilKopruKayitBildirici;
    private readonly IKurulumTuruKaynagi kurulumTuruKaynagi;
    private readonly IGizlilikServisi gizlilikServisi;

    public LisansController(LisansDurumServisi lisansDurumServisi, ILisansKullanimServisi lisansKullanimServisi,
        IIsletmeProfilKaynagi isletmeProfilKaynagi, ILisansEtkinlestirici lisansEtkinlestirici, ILisansAnahtarKaynagi lisansAnahtarKaynagi,
        ILisansAnahtarYazici lisansAnahtarYazici, IAktifPersonelServisi aktifPersonelServisi, IQrKayitBildirici qrKayitBildirici,
        IMobilKopruKayitBildirici mobilKopruKayitBildirici, IKurulumTuruKaynagi kurulumTuru, IGizlilikServisi gizlilikServisi)
    {
        this.lisansDurumServisi = lisansDurumServisi;
        this.lisansKullanimServisi = lisansKullanimServisi;
        this.isletmeProfilKaynagi = isletmeProfilKaynagi;
        this.lisansEtkinlestirici = lisansEtkinlestirici;
        this.lisansAnahtarKaynagi = lisansAnahtarKaynagi;
        this.lisansAnahtarYazici = lisansAnahtarYazici;
        this.aktifPersonelServisi = aktifPersonelServisi;
        this.qrKayitBildirici = qrKayitBildirici;
        this.mobilKopruKayitBildirici = mobilKopruKayitBildirici;
        this.kurulumTuruKaynagi = kurulumTuru;
        this.gizlilikServisi = gizlilikServisi;
    }

    /// <summary>Yeni anahtarı geçerliyse lisans dosyasına yazar.</summary>
    [HttpPost("anahtar")]
    public async Task<ActionResult> Anahtar([FromBody] LisansAnahtarReq req)
    {
        // With no valid license, anyone may submit a key, so first setup needs no login. Once a
        // license is valid, only an upper-role staff member may replace it. Because of the
        // short-circuit, identity is resolved only when a valid license exists.
        if (this.lisansDurumServisi.GecerliMi && !await YoneticiMiAsync())
            return this.MellanexResult(new MellanexResultDto<LisansDurumRes>().Set(HttpStatusCode.Forbidden, "Geçerli lisans varken anahtarı yalnızca yönetici değiştirebilir."));
        // The install-type check runs before activation, so a branch/head-office mismatch is
        // rejected without contacting the license server.
        var uyumsuzluk = await KurulumTuruUyumsuzlugu(req.Anahtar);
        if (uyumsuzluk is not null)
            return this.MellanexResult(new MellanexResultDto<LisansDurumRes>().Set(HttpStatusCode.BadRequest, uyumsuzluk));
        // Activation runs before the key is written; if the server refuses or is unreachable,
        // nothing is written to the key file.
        var etkinlestirmeHatasi = await EtkinlestirmeHatasiAsync(req.Anahtar);
        if (etkinlestirmeHatasi is not null)
            return etkinlestirmeHatasi;
        // The writer applies its own validation, so a key that passed activation can still be
        // rejected here.
        var sonuc = this.lisansAnahtarYazici.Yaz(req.Anahtar);
        if (!sonuc.BasariliMi)
            return this.MellanexResult(new MellanexResultDto<LisansDurumRes>().Set(HttpStatusCode.BadRequest, sonuc.Neden ?? "Lisans formati hatali"));
        // The status is reloaded from the newly written key before the profile refresh and the
        // QR/mobile bridge notifications; Durum then reports the updated state.
        this.lisansDurumServisi.Yenile();
        await this.isletmeProfilKaynagi.YenileAsync(this.HttpContext.RequestAborted);
        this.qrKayitBildirici.KayitYenilendi();
        this.mobilKopruKayitBildirici.KayitYenilendi();
        return await Durum();
    }

    /// <summary>
    /// Anahtar etkinleştirme gerektiriyorsa lisans sunucusunda etkinleştirir. Hata varsa
    /// uygun yanıtı, yoksa null döner.
    /// </summary>
    private async Task<ActionResult?> EtkinlestirmeHatasiAsync(string? anahtar)
    {
        // An empty key skips activation here; the writer then decides what to do with it.
        if (string.IsNullOrWhiteSpace(anahtar))
            return null;
        // Line endings are removed and surrounding space trimmed, so a key pasted across lines is
        // validated and activated as one string, e.g. "AB\r\nCD " becomes "ABCD".
        var temiz = anahtar.ReplaceLineEndings(string.Empty).Trim();
        // A local check runs first, so a malformed key returns 400 without any network call; only
        // well-formed keys that require activation reach the server.
        var onizleme = LisansDogrulayici.Dogrula(temiz);
        if (!onizleme.GecerliMi)
            return EtkinlestirmeYaniti(HttpStatusCode.BadRequest, onizleme.Neden ?? "Lisans formati hatali");
        if (!onizleme.EtkinlestirmeGerekliMi)
            return null;
        var sonuc = await this.lisansEtkinlestirici.EtkinlestirAsync(temiz, this.HttpContext.RequestAborted);
        // The outcome is passed to the status service before it is mapped to a response, so a
        // conflict or invalid result is recorded, not just a success.
        this.lisansDurumServisi.EtkinlestirmeSonucunuIsle(temiz, sonuc);
        // Etkin returns null, which lets Anahtar continue to writing. BaskaKurulumda maps to 409
        // and Gecersiz to 400. Any other outcome, such as an unreachable server, maps to 503.
        return sonuc switch
        {
            EtkinlestirmeSonucu.Etkin => null,
            EtkinlestirmeSonucu.BaskaKurulumda => EtkinlestirmeYaniti(HttpStatusCode.Conflict, "Bu lisans anahtarı başka bir kurulumda kullanılıyor."),
            EtkinlestirmeSonucu.Gecersiz => EtkinlestirmeYaniti(HttpStatusCode.BadRequest, "Lisans anahtarı geçersiz."),
            _ => EtkinlestirmeYaniti(HttpStatusCode.ServiceUnavailable, "Lisans sunucusuna ulaşılamadı; ilk etkinleştirme için internet gerekir.")
        };
    }

    /// <summary>
    /// Wraps a status code and message in a result typed like the status response but carrying no
    /// payload.
    /// </summary>
    private ActionResult EtkinlestirmeYaniti(HttpStatusCode kod, string mesaj) =>
        this.MellanexResult(new MellanexResultDto<LisansDurumRes>().Set(kod, mesaj));

    /// <summary>
    /// Gizlilik ayarının okunamaması lisans durumunu düşürmez; bu durumda anonim olmayan
    /// durum kabul edilir.
    /// </summary>
    private async Task<GizlilikDurumu> GizlilikAsync()
    {
        // Any exception from the privacy service yields non-anonymous with no brand text, so the
        // status endpoint still answers.
        try
        {
            return await this.gizlilikServisi.DurumAsync();
        }
        catch (Exception)
        {
            return new GizlilikDurumu(false, null);
        }
    }

    /// <summary>
    /// Kurulum türü şube ise yalnız şube, değilse yalnız merkez anahtarı kabul edilir. Kurulum türü
    /// ya da anahtarın türü belirlenemiyorsa bu denetim atlanır.
    /// </summary>
    private async Task<string?> KurulumTuruUyumsuzlugu(string? anahtar)
    {
        // With no expected install type or an empty key, there is nothing to compare, so no
        // mismatch is reported.
        if (!this.kurulumTuruKaynagi.BeklenenTur.HasValue || string.IsNullOrWhiteSpace(anahtar))
            return null;
        var beklenen = this.kurulumTuruKaynagi.BeklenenTur.Value;
        var subeAnahtari = await this.isletmeProfilKaynagi.SubeAnahtariMiAsync(anahtar, this.HttpContext.RequestAborted);
        // A null answer means the key type is unknown and the check is skipped. Otherwise the key
        // must be a branch key exactly when a branch install is expected. Example: expected head
        // office, branch key gives true != false, so the head-office message is returned.
        if (!subeAnahtari.HasValue || subeAnahtari.Value == (beklenen == KurulumTuru.Sube))
            return null;
        return beklenen == KurulumTuru.Sube
            ? "Bu bilgisayar şube (Müdür Paneli) olarak kuruldu; merkez lisans anahtarı burada kullanılamaz. Merkezden bu şube için üretilen şube lisans anahtarını girin."
            : "Bu bilgisayar merkez (Yönetim Paneli) olarak kuruldu; şube lisans anahtarı burada kullanılamaz. Merkez lisans anahtarını girin ya da programı şube olarak kurun.";
    }

    /// <summary>Etkin lisansın durumunu döner.</summary>
    [HttpGet("durum")]
    public Task<ActionResult> Durum() => DurumYanitiAsync(null);

    /// <summary>
    /// Builds the status response. uyari is null from Durum and carries Tazele's unreachable-server
    /// warning.
    /// </summary>
    private async Task<ActionResult> DurumYanitiAsync(string? uyari)
    {
        var durum = this.lisansDurumServisi.Durum;
        var isletme = this.isletmeProfilKaynagi.Profil;
        // The module list is built once and reused for both the list and the level map;
        // ToDictionary throws if a module appears twice.
        var moduller = durum.ModulListesi.ToList();
        var gizlilik = await GizlilikAsync();
        // The brand name is set only in anonymous mode, falling back to the business title when no
        // brand text exists. Business number and slug come from the license first, then the
        // profile. A missing profile gives false, 0 or null defaults.
        return this.MellanexResult(new MellanexResultDto<LisansDurumRes>
        {
            Result = new LisansDurumRes
            {
                GecerliMi = durum.GecerliMi,
                AnonimMod = gizlilik.Anonim,
                AnonimMarkaAdi = gizlilik.Anonim ? gizlilik.MarkaMetni ?? isletme?.Unvan : null,
                Neden = durum.Neden,
                BitisTarihi = durum.BitisTarihi,
                Moduller = moduller,
                ModulSeviyeleri = moduller.ToDictionary(m => m, durum.SeviyeGetir),
                // Yalnızca lisansta açık olan özellikler listelenir.
                Ozellikler = OzellikKayitlari.Tumu().Where(kayit => durum.OzellikAcikMi(kayit.Kod)).Select(kayit => kayit.Kod).ToList(),
                CihazSayisi = durum.CihazSayisi,
                KullaniciSayisi = durum.KullaniciSayisi,
                SubeSayisi = durum.SubeSayisi,
                GarsonSayisi = durum.GarsonSayisi,
                IsletmeNo = durum.IsletmeNo ?? isletme?.IsletmeNo,
                IsletmeSlug = durum.IsletmeSlug ?? isletme?.Slug,
                Unvan = isletme?.Unvan,
                SubeKurulumuMu = isletme?.SubeKurulumuMu ?? false,
                KurulumSubeSlug = isletme?.BuKurulumSubeSlug,
                DurumKodu = durum.Kod,
                AnahtarSurumu = durum.Surum,
                Uyari = uyari,
                SubeYonetimiIzni = isletme?.SubeYonetimiIzni ?? false,
                SubeSlotu = isletme?.SubeSlotu ?? 0,
                MerkezIsletmeNo = isletme?.MerkezIsletmeNo
            }
        });
    }

    /// <summary>İşletme profilini döner.</summary>
    [HttpGet("isletme")]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    [AuthorizeDefinition(Menu = "Lisans", Definition = "İşletme profili", ActionType = Auth.Application.Enums.ActionType.Reading)]
    public ActionResult Isletme()
    {
        // Returns the cached profile as-is, which may be null if none is loaded.
        return this.MellanexResult(new MellanexResultDto<IsletmeProfilBilgisi>
        {
            Result = this.isletmeProfilKaynagi.Profil
        });
    }

    /// <summary>Etkinleştirmeyi denetler, lisansı ve işletme profilini yeniden yükleyip durumu döner.</summary>
    [HttpPost("tazele")]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    [AuthorizeDefinition(Menu = "Lisans", Definition = "Lisans kullanımı", ActionType = Auth.Application.Enums.ActionType.Updating)]
    public async Task<ActionResult> Tazele()
    {
        // Activation is checked before Yenile, so the reload includes any activation result
        // recorded by the status service.
        var uyari = await EtkinlestirmeyiDenetleAsync();
        this.lisansDurumServisi.Yenile();
        await this.isletmeProfilKaynagi.YenileAsync(this.HttpContext.RequestAborted);
        return await DurumYanitiAsync(uyari);
    }

    /// <summary>
    /// Kayıtlı anahtar etkinleştirme gerektiriyorsa lisans sunucusunda etkinleştirir.
    /// Sunucuya ulaşılamazsa uyarı metni, aksi halde null döner.
    /// </summary>
    private async Task<string?> EtkinlestirmeyiDenetleAsync()
    {
        // Uses the stored key and the current status flag; with no key, or no activation needed,
        // no server call is made.
        var anahtar = this.lisansAnahtarKaynagi.Oku();
        if (string.IsNullOrWhiteSpace(anahtar) || !this.lisansDurumServisi.Durum.EtkinlestirmeGerekliMi)
            return null;
        var sonuc = await this.lisansEtkinlestirici.EtkinlestirAsync(anahtar, this.HttpContext.RequestAborted);
        // An unreachable server is not recorded, so the existing status stays as is and only a
        // warning is returned.
        if (sonuc == EtkinlestirmeSonucu.Ulasilamadi)
            return "Lisans sunucusuna ulaşılamadı; etkinleştirme denetlenemedi.";
        // Every reachable-server outcome, including a rejection, is recorded before the reload in
        // Tazele.
        this.lisansDurumServisi.EtkinlestirmeSonucunuIsle(anahtar, sonuc);
        return null;
    }

    /// <summary>Lisans kullanım bilgisini döner.</summary>
    [HttpGet("kullanim")]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    [AuthorizeDefinition(Menu = "Lisans", Definition = "Lisans kullanımı", ActionType = Auth.Application.Enums.ActionType.Reading)]
    public async Task<ActionResult> Kullanim()
    {
        // The usage service returns a complete result object, which is passed through unchanged.
        var sonuc = await this.lisansKullanimServisi.KullanimGetirAsync();
        return this.MellanexResult(sonuc);
    }

    /// <summary>İsteği yapan aktif personelin üst rolde olup olmadığını döner.</summary>
    private async Task<bool> YoneticiMiAsync()
    {
        // An unresolved identity means no admin rights, so a valid license cannot be replaced
        // anonymously.
        if (!await KimligiCozAsync())
            return false;
        var aktif = await this.aktifPersonelServisi.GetirAsync();
        // Requires both a resolved active staff member and that their role counts as upper for
        // this install type.
        return aktif is not null && await this.kurulumTuruKaynagi.UstRolMuAsync(aktif.Rol);
    }

    /// <summary>Kimlik doğrulanmamışsa istek, şema ile doğrulanmaya çalışılır.</summary>
    private async Task<bool> KimligiCozAsync()
    {
        // Requests that arrive already authenticated skip the explicit scheme call.
        if (this.User.Identity?.IsAuthenticated == true)
            return true;
        // The "Mellanex" scheme is tried on demand, because the anonymous endpoint does not run it
        // beforehand.
        var sonuc = await this.HttpContext.AuthenticateAsync("Mellanex");
        // A failed attempt or a missing principal counts as not authenticated.
        if (!sonuc.Succeeded || sonuc.Principal is null)
            return false;
        // The principal is stored on the context, so the rest of this request sees the
        // authenticated user.
        this.HttpContext.User = sonuc.Principal;
        return true;
    }
}
