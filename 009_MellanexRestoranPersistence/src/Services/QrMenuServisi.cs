/*
 * Registers a branch's QR menu with a remote QR menu server, publishes it there, and keeps the
 * per-module settings rows (QrMenuAyar) and product selections (QrMenuUrunu) in the database. Each
 * public operation first resolves the active branch id, loads that branch's settings with the
 * Restoran row first, changes and saves them, and then rebuilds a QrMenuDurumRes through DurumKur.
 * Registration works out a branch slug and a license key, calls the server and stores the returned
 * secret key. Sending, unpublishing and the refresh after settings, template and selection saves
 * only act on rows that hold that secret. Package building is delegated to paketUreticisi, and any
 * images the server reports as missing are uploaded before the menu is published again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.QrMenu;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.QrMenu;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services
{
    /// <summary>
    /// İşletmenin QR menüsünü QR menü sunucusuna taşır. Paket üretimi <see cref="QrMenuPaketUreticisi"/>
    /// nesnesine devredilmiştir; burada yalnız kayıt, durum ve yayın akışı bulunur.
    /// </summary>
    public class QrMenuServisi : IQrMenuServisi
    {
        private readonly RestoranDbContext veritabani;
        private readonly IAktifSubeSaglayici subeSaglayici;
        private readonly ILisansModulDenetleyici lisansDenetleyici;
        private readonly IQrMenuSunucuIstemcisi sunucu;
        private readonly ILisansAnahtarKaynagi lisansAnahtari;
        private readonly IIsletmeProfilKaynagi isletmeProfili;
        private readonly IConfiguration yapilandirma;
        private readonly ILogger<QrMenuServisi> gunluk;
        /// <summary>
        /// Told through KayitYenilendi after the database save in KayitOlAsync and KaydiKapatAsync,
        /// so listeners only see registration changes that are already stored.
        /// </summary>
        private readonly IQrKayitBildirici kayitBildirici;
        /// <summary>
        /// Produces a snapshot whose Paket refers to images by hash and whose Gorseller map holds
        /// the bytes for each hash; it returns null when the menu has nothing to show, and several
        /// callers turn that null into a "no product selected" result.
        /// </summary>
        private readonly QrMenuPaketUreticisi paketUreticisi;

        public QrMenuServisi(
            RestoranDbContext context,
            IAktifSubeSaglayici aktifSubeSaglayici,
            ILisansModulDenetleyici lisansModulDenetleyici,
            IQrMenuSunucuIstemcisi sunucuIstemcisi,
            ILisansAnahtarKaynagi lisansAnahtarKaynagi,
            IIsletmeProfilKaynagi isletmeProfilKaynagi,
            IConfiguration yapilandirma,
            ILogger<QrMenuServisi> gunluk,
            IQrKayitBildirici kayitBildirici,
            QrMenuPaketUreticisi paketUreticisi)
        {
            veritabani = context;
            subeSaglayici = aktifSubeSaglayici;
            lisansDenetleyici = lisansModulDenetleyici;
            sunucu = sunucuIstemcisi;
            lisansAnahtari = lisansAnahtarKaynagi;
            isletmeProfili = isletmeProfilKaynagi;
            this.yapilandirma = yapilandirma;
            this.gunluk = gunluk;
            this.kayitBildirici = kayitBildirici;
            this.paketUreticisi = paketUreticisi;
        }

        /// <summary>QR menü sunucusunun adresi; yapılandırmadan gelir.</summary>
        private string SunucuAdresi => (yapilandirma["QrMenu:SunucuAdresi"] ?? "https://qr.mellanex.example").Trim().TrimEnd('/');

        // ====================================================================
        //  Durum
        // ====================================================================

        public async Task<MellanexResultDto<QrMenuDurumRes>> DurumGetirAsync(UrunModulu? modul = null)
        {
            var status = new MellanexResultDto<QrMenuDurumRes>();

            // Reading the status has no license gate, so it also works before any registration;
            // with no settings row, DurumKur fills only the selection fields and the per-module
            // list.
            var subeId = await SubeIdCozAsync();
            var ayarlar = await AyarlariGetirAsync(subeId, modul);
            var secimler = await SecimleriGetirAsync(subeId);
            var sube = await SubeGetirAsync(subeId);

            var durum = DurumKur(ayarlar, secimler);

            // Kayıtlı ad boşsa profildeki unvandan, o da yoksa şube adından doldurulur.
            durum.IsletmeAdi = Kirp(durum.IsletmeAdi) ?? Kirp(isletmeProfili.Profil?.Unvan) ?? sube?.Ad;
            durum.SubeAdi = Kirp(durum.SubeAdi) ?? sube?.Ad;
            // Kayıtta slug yoksa şubenin kendi sunucu kimliği gösterilir.
            durum.SubeSlug ??= sube?.SunucuSlug;

            status.Result = durum;
            return status;
        }

        public async Task<MellanexResultDto<QrMenuDurumRes>> KayitOlAsync(QrMenuKayitReq req)
        {
            var status = new MellanexResultDto<QrMenuDurumRes>();

            // Two gates run in order: the QR menu module itself, then the sales module that
            // belongs to the requested menu; either one failing ends the call before any database
            // or server work.
            if (!this.ModulAcikMi(status))
            {
                return status;
            }

            var modul = req.Modul ?? VarsayilanModul();
            if (!lisansDenetleyici.ModulAcikMi(LisansModulunuCoz(modul)))
            {
                return status.Set(HttpStatusCode.Forbidden, "Bu menünün satış modülü lisansa dahil değil");
            }

            // The branch row is needed both for slug resolution and for the names sent to the
            // server, so a missing or deleted branch stops registration with 400.
            var subeId = await SubeIdCozAsync();
            var sube = await SubeGetirAsync(subeId);
            if (sube == null)
            {
                return status.Set(HttpStatusCode.BadRequest, "Aktif şube çözülemedi");
            }

            // Slug önce şubenin kendi sunucu kimliğinden, yoksa lisanstaki şube
            // listesiyle çapraz kontrolden gelir.
            var subeSlug = SubeKendiSlugu(sube)
                ?? SubeSlugCoz(sube, req.SubeSlug);

            if (subeSlug == null)
            {
                // Lisansla eşleşen bir şube kimliği yoksa kayıt reddedilir.
                return status.Set(HttpStatusCode.Forbidden, SlugHatasiCoz());
            }

            // A key stored on the branch takes precedence over the installation-wide key; Kirp
            // treats a whitespace-only branch key as absent and falls back.
            var lisansAnahtariniAl = Kirp(sube.LisansAnahtari) ?? LisansAnahtariniAl();
            if (lisansAnahtariniAl == null)
            {
                return status.Set(HttpStatusCode.BadRequest, "Lisans anahtarı bulunamadı");
            }

            // An existing row for this module is reused; otherwise YeniAyar adds a new tracked
            // row, seeded from the branch's main setting of any module. The new row reaches the
            // database only at the SaveChangesAsync below.
            var ayar = await AyarGetirAsync(subeId, modul)
                ?? YeniAyar(subeId, modul, await AyarGetirAsync(subeId));

            var sunucuAdresi = SunucuAdresi;
            // If the server call throws, nothing has been saved yet, although a row created by
            // YeniAyar stays tracked in the context.
            var yanit = await sunucu.KayitOlAsync(
                sunucuAdresi,
                lisansAnahtariniAl,
                new QrKayitIstegi(
                    subeSlug,
                    isletmeProfili.Profil?.Unvan ?? sube.Ad,
                    sube.Ad,
                    modul.ToString()),
                req.Yenile,
                CancellationToken.None);

            // Slugs, keys and the menu address are overwritten from the server reply before the
            // single save, so the stored row always reflects the latest registration.
            AyariGuncelle(ayar, yanit, sunucuAdresi, sube, isletmeProfili.Profil?.Unvan);
            await veritabani.SaveChangesAsync();
            kayitBildirici.KayitYenilendi();

            // Settings are reloaded after the save so that a row created in this call appears in
            // the returned per-module list.
            status.Result = DurumKur(
                await AyarlariGetirAsync(subeId, modul),
                await SecimleriGetirAsync(subeId));
            return status;
        }

        public async Task<MellanexResultDto<QrMenuDurumRes>> KaydiKapatAsync(UrunModulu modul)
        {
            var status = new MellanexResultDto<QrMenuDurumRes>();

            var subeId = await SubeIdCozAsync();
            var ayar = await AyarGetirAsync(subeId, modul);
            // A row without a secret key counts as unregistered, so closing an already closed
            // module returns 400 instead of calling the server.
            if (ayar == null || string.IsNullOrWhiteSpace(ayar.GizliAnahtar))
            {
                return status.Set(HttpStatusCode.BadRequest, "Önce QR menü sunucusuna kayıt olunmalı");
            }

            // The server is called before local state changes; if it throws, the key stays in the
            // row and nothing is saved.
            await sunucu.YayindanKaldirAsync(ayar.SunucuAdresi, ayar.GizliAnahtar, CancellationToken.None);

            // Clearing GizliAnahtar is what makes KaydiKur and DurumKur report the module as
            // unregistered, and it removes the row from every send and unpublish loop.
            ayar.GizliAnahtar = null;
            ayar.AnahtarKimligi = string.Empty;
            ayar.YayindaMi = false;
            await veritabani.SaveChangesAsync();
            kayitBildirici.KayitYenilendi();

            status.Result = DurumKur(
                await AyarlariGetirAsync(subeId, modul),
                await SecimleriGetirAsync(subeId));
            return status;
        }

        // ====================================================================
        //  Ayar ve şablon
        // ====================================================================

        public async Task<MellanexResultDto<QrMenuDurumRes>> AyarKaydetAsync(
            QrMenuAyarReq req,
            UrunModulu? modul = null)
        {
            var status = new MellanexResultDto<QrMenuDurumRes>();

            var subeId = await SubeIdCozAsync();
            var ayarlar = await AyarlariGetirAsync(subeId, modul);
            // With modul null, every settings row of the branch receives the same form values;
            // with a module given, only that module's rows change.
            if (ayarlar.Count == 0)
            {
                return status.Set(HttpStatusCode.BadRequest, "Önce QR menü sunucusuna kayıt olunmalı");
            }

            foreach (var ayar in ayarlar)
            {
                AyariYaz(ayar, req);
            }

            // The form is saved before the republish, because YayindakiMenuyuTazeleAsync only logs
            // its failures; a failed push therefore never loses the saved settings.
            await veritabani.SaveChangesAsync();

            await YayindakiMenuyuTazeleAsync(ayarlar, modul);

            status.Result = DurumKur(ayarlar, await SecimleriGetirAsync(subeId));
            return status;
        }

        /// <summary>Önyüz formunun modelini kayıt kalemine çevirir.</summary>
        private static void AyariYaz(QrMenuAyar ayar, QrMenuAyarReq req)
        {
            ayar.FiyatlariGoster = req.FiyatlariGoster;
            // Blank or whitespace-only text becomes null rather than an empty string; the same
            // rule applies to the next two text fields and, through Kirp, to the Wi-Fi and contact
            // fields.
            ayar.VurguRengi = string.IsNullOrWhiteSpace(req.VurguRengi) ? null : req.VurguRengi.Trim();
            ayar.KoyuTema = req.KoyuTema;
            ayar.LogoYaniMetni = string.IsNullOrWhiteSpace(req.LogoYaniMetni) ? null : req.LogoYaniMetni.Trim();
            ayar.SekmeBasligi = string.IsNullOrWhiteSpace(req.SekmeBasligi) ? null : req.SekmeBasligi.Trim();

            // Logo üç durumdan biri kalır: bu isteğe gelmedi ise olduğu gibi bırak,
            // geldi ise değiş, `LogoSil` geldiyse kaldır.
            if (req.LogoSil)
            {
                // LogoSil wins even when a new logo is sent in the same request; an empty or
                // missing Logo leaves the stored logo unchanged.
                ayar.Logo = null;
            }
            else if (req.Logo is { Length: > 0 })
            {
                ayar.Logo = req.Logo;
            }

            // An integer that matches no QrSiparisModu member, for example one cast from an
            // unknown form value, falls back to GarsonOnayi.
            ayar.SiparisModu = Enum.IsDefined(req.SiparisModu) ? req.SiparisModu : QrSiparisModu.GarsonOnayi;
            ayar.WifiPaylasilsin = req.WifiPaylasilsin;
            ayar.WifiAdi = Kirp(req.WifiAdi);
            ayar.WifiSifresi = Kirp(req.WifiSifresi);
            ayar.Enlem = req.Enlem;
            ayar.Boylam = req.Boylam;
            // Zero or negative values mean "not set" and get defaults: a tolerance of 0 becomes
            // 200 m, while 150 stays 150. The accuracy field below defaults to 80 m in the same
            // way.
            ayar.KonumToleransMetre = req.KonumToleransMetre > 0 ? req.KonumToleransMetre : 200;
            ayar.KonumDogrulukMetre = req.KonumDogrulukMetre > 0 ? req.KonumDogrulukMetre : 80;
            ayar.PaketSiparisAcik = req.PaketSiparisAcik;
            // A negative minimum basket amount is clamped to 0; any other value is stored as
            // given.
            ayar.EnAzSepetTutari = req.EnAzSepetTutari < 0 ? 0 : req.EnAzSepetTutari;
            ayar.PaketTelefonu = Kirp(req.PaketTelefonu);
            ayar.CalismaSaatleri = Kirp(req.CalismaSaatleri);
        }

        public async Task<MellanexResultDto<QrMenuDurumRes>> SablonKaydetAsync(QrMenuSablonReq req)
        {
            var status = new MellanexResultDto<QrMenuDurumRes>();

            // The template is checked against the module before the database is touched, so an
            // invalid pair fails even for an unregistered branch.
            if (!QrMenuSablonlari.GecerliMi(req.Modul, req.Sablon))
            {
                return status.Set(HttpStatusCode.BadRequest, "Seçilen şablon bu menü için tanımlı değil");
            }

            var subeId = await SubeIdCozAsync();
            var ayarlar = await AyarlariGetirAsync(subeId, req.Modul);
            if (ayarlar.Count == 0)
            {
                return status.Set(HttpStatusCode.BadRequest, "Önce QR menü sunucusuna kayıt olunmalı");
            }

            // Şablon listenin ilk ayar satırına yazılır.
            ayarlar[0].VarsayilanSablon = req.Sablon;
            // Only the first row of the module-filtered list gets the template; any other rows of
            // the same module keep their previous value.
            await veritabani.SaveChangesAsync();

            // Passing req.Modul limits the push to the module whose template changed.
            await YayindakiMenuyuTazeleAsync(ayarlar, req.Modul);

            status.Result = DurumKur(ayarlar, await SecimleriGetirAsync(subeId));
            return status;
        }

        public async Task<MellanexResultDto<QrMenuDurumRes>> SecimleriKaydetAsync(List<QrMenuSecimReq> secimler)
        {
            var status = new MellanexResultDto<QrMenuDurumRes>();

            var subeId = await SubeIdCozAsync();

            // Deselected rows are kept with RowIsActive false, so this query, which filters only
            // on RowIsDeleted, loads them as well and can reactivate them below.
            var mevcut = await veritabani.QrMenuUrunleri
                .Where(w => w.SubeId == subeId && !w.RowIsDeleted)
                .ToListAsync();

            // Duplicate entries for the same product collapse to the first one: two entries for
            // one UrunId with Sira 1 and 3 keep Sira 1.
            var istenen = secimler
                .GroupBy(g => g.UrunId)
                .ToDictionary(k => k.Key, v => v.First());

            foreach (var kayit in mevcut)
            {
                if (istenen.TryGetValue(kayit.UrunId, out var istek))
                {
                    // A previously deselected row is revived here instead of a second row being
                    // added for the same product.
                    kayit.RowIsActive = true;
                    kayit.FiyatGizli = istek.FiyatGizli;
                    kayit.Sira = istek.Sira;
                    // Matched products are removed from the dictionary, so after the loop it holds
                    // only products that have no row yet.
                    istenen.Remove(kayit.UrunId);
                }
                else
                {
                    // Seçimden çıkarılan kayıt silinmez; yeniden seçilince aynı satır dirilir.
                    kayit.RowIsActive = false;
                }
            }

            // New rows start with the default RowIsActive of QrMenuUrunu; SecimleriGetirAsync only
            // returns rows where that flag is true.
            foreach (var yeni in istenen.Values)
            {
                await veritabani.QrMenuUrunleri.AddAsync(new QrMenuUrunu
                {
                    SubeId = subeId,
                    UrunId = yeni.UrunId,
                    FiyatGizli = yeni.FiyatGizli,
                    Sira = yeni.Sira
                });
            }

            await veritabani.SaveChangesAsync();

            // Seçim ve fiyat gizleme kategori/ürün paketine girer, modülden bağımsız:
            // iki modülde de QrMenu ayarı varsa ikisi de yayında tazelenmeli.
            var ayarlar = await AyarlariGetirAsync(subeId);
            // The full, unfiltered list is passed, so every registered module is republished.
            await YayindakiMenuyuTazeleAsync(ayarlar);

            status.Result = DurumKur(ayarlar, await SecimleriGetirAsync(subeId));
            return status;
        }

        public async Task YayindakiMenuleriTazeleAsync()
        {
            // Public refresh for the active branch across all modules; like the settings saves, it
            // only logs push failures.
            var subeId = await SubeIdCozAsync();
            var ayarlar = await AyarlariGetirAsync(subeId);
            await YayindakiMenuyuTazeleAsync(ayarlar);
        }

        /// <summary>
        /// Kayıtlı bir ayar varsa değişiklikleri sunucudaki yayına yeniden gönderir.
        /// Buradaki hatalar yalnız günlüğe yazılır, kayıt isteğini bozmaz.
        /// </summary>
        private async Task YayindakiMenuyuTazeleAsync(List<QrMenuAyar> ayarlar, UrunModulu? modul = null)
        {
            // Nothing is sent when no row holds a secret key, which lets settings be saved before
            // registration without a server call.
            if (!ayarlar.Any(w => !string.IsNullOrWhiteSpace(w.GizliAnahtar)))
            {
                return;
            }

            try
            {
                // GonderAsync reports license and missing-key problems through its returned
                // status, which is discarded here; only thrown exceptions reach the log.
                await GonderAsync(modul);
            }
            catch (Exception hata)
            {
                gunluk.LogWarning(hata, "QR menu ayari kaydedildi ancak yayindaki menu tazelenemedi");
            }
        }

        // ====================================================================
        //  Önizleme ve gönderim
        // ====================================================================

        public async Task<MellanexResultDto<QrMenuPaketi>> OnizlemeGetirAsync(UrunModulu? modul = null)
        {
            var status = new MellanexResultDto<QrMenuPaketi>();

            var subeId = await SubeIdCozAsync();
            // Without any stored setting, a temporary preview setting is built; it is not added to
            // the context and so is never saved.
            var ayar = AnaAyar(await AyarlariGetirAsync(subeId, modul))
                ?? OnizlemeAyari(subeId, await SubeGetirAsync(subeId), modul ?? VarsayilanModul());

            // Previews call the package builder directly and need no server registration or secret
            // key.
            var gorunum = await paketUreticisi.UretAsync(ayar, CancellationToken.None);
            if (gorunum == null)
            {
                return status.Set(HttpStatusCode.BadRequest, "QR menüde gösterilecek ürün seçilmedi");
            }

            // The preview is returned with images inlined, so it can be shown without the server
            // holding the images.
            status.Result = GomuluGorsellereCevir(gorunum);
            return status;
        }

        public async Task<byte[]?> LogoGetirAsync(UrunModulu? modul = null)
        {
            var subeId = await SubeIdCozAsync();
            // Returns null both when the branch has no settings row and when the main row has no
            // logo.
            return AnaAyar(await AyarlariGetirAsync(subeId, modul))?.Logo;
        }

        public async Task<MellanexResultDto<QrMenuGonderimRes>> GonderAsync(UrunModulu? modul = null)
        {
            var status = new MellanexResultDto<QrMenuGonderimRes>();

            // The GonderAsync overload constrained to class types fills status with 403 when the
            // QR menu license is missing.
            if (!this.ModulAcikMi(status))
            {
                return status;
            }

            var subeId = await SubeIdCozAsync();
            var ayarlar = await AyarlariGetirAsync(subeId, modul);
            if (ayarlar.Count == 0)
            {
                return status.Set(HttpStatusCode.BadRequest, "Önce QR menü sunucusuna kayıt olunmalı");
            }

            // Rows without a key are skipped, so a branch with one registered module sends only
            // that one.
            var kayitlilar = ayarlar.Where(w => !string.IsNullOrWhiteSpace(w.GizliAnahtar)).ToList();
            if (kayitlilar.Count == 0)
            {
                return status.Set(HttpStatusCode.BadRequest, "QR menü erişim anahtarı bulunamadı");
            }

            QrMenuGonderimRes? ilkSonuc = null;
            // Rows are sent one after another; each saves itself inside AyariGonderAsync, so if a
            // later send throws, the earlier ones stay recorded.
            foreach (var ayar in kayitlilar)
            {
                // Her kayıtlı ayar ayrı gönderilir; ilk sonuç döndürülür.
                var sonuc = await AyariGonderAsync(ayar);
                // Because the list is ordered with Restoran first, the Restoran result is returned
                // when it produced a package; a row whose package is null does not block later
                // rows.
                ilkSonuc ??= sonuc;
            }

            // Only reached when every registered row produced a null package, meaning nothing was
            // selected.
            if (ilkSonuc == null)
            {
                return status.Set(HttpStatusCode.BadRequest, "QR menüde gösterilecek ürün seçilmedi");
            }

            status.Result = ilkSonuc;
            return status;
        }

        /// <summary>Bir ayarın paketini üretir, sunucuya gönderir, eksik fotoğrafları tamamlar ve yayına alır.</summary>
        private async Task<QrMenuGonderimRes?> AyariGonderAsync(QrMenuAyar ayar)
        {
            var gorunum = await paketUreticisi.UretAsync(ayar, CancellationToken.None);
            if (gorunum == null)
            {
                return null;
            }

            // The null-forgiving key is safe to use here because every caller passes only rows
            // with a non-blank GizliAnahtar.
            var yanit = await sunucu.MenuGonderAsync(ayar.SunucuAdresi, ayar.GizliAnahtar!, gorunum.Paket, CancellationToken.None);

            // Sunucu kendinde olmayan fotoğraf hash'i yolladıysa ve biz onu gönderdiyse
            // eksiği yüklüyoruz; son paketi yeniden yayına alıyoruz ki fotoğraflı görünsün.
            var yuklenen = await EksikGorselleriYukleAsync(ayar, gorunum, yanit.EksikGorseller);
            // The menu is published again only when at least one image was uploaded; otherwise the
            // first reply's version and address are kept.
            if (yuklenen > 0)
            {
                // Publishing reuses the version number returned by the send, so the republished
                // menu is the same package now backed by its images.
                yanit = await sunucu.YayinaAlAsync(ayar.SunucuAdresi, ayar.GizliAnahtar!, yanit.Surum, CancellationToken.None);
            }

            // The stored state follows the last server reply, which is the publish reply when
            // images were uploaded.
            ayar.SonSurum = yanit.Surum;
            ayar.YayindaMi = yanit.YayindaMi;
            ayar.MenuAdresi = yanit.MenuAdresi;
            // The send time is stored in UTC.
            ayar.SonGonderimTarihi = DateTime.UtcNow;
            // Each row is saved right after its own send, independently of the other rows in
            // GonderAsync.
            await veritabani.SaveChangesAsync();

            return new QrMenuGonderimRes
            {
                Surum = yanit.Surum,
                YayindaMi = yanit.YayindaMi,
                YuklenenGorselSayisi = yuklenen,
                MenuAdresi = yanit.MenuAdresi
            };
        }

        public async Task<MellanexResultDto> YayindanKaldirAsync(UrunModulu? modul = null)
        {
            var status = new MellanexResultDto();

            var subeId = await SubeIdCozAsync();
            // Unpublishing has no license gate, so a branch whose license lost the module can
            // still take its menu offline.
            var ayarlar = (await AyarlariGetirAsync(subeId, modul))
                .Where(w => !string.IsNullOrWhiteSpace(w.GizliAnahtar))
                .ToList();

            if (ayarlar.Count == 0)
            {
                return status.Set(HttpStatusCode.BadRequest, "QR menü erişim anahtarı bulunamadı");
            }

            // Each server call comes before the local flag for that row; if one throws, the loop
            // stops and the flags changed before it are not saved.
            foreach (var ayar in ayarlar)
            {
                await sunucu.YayindanKaldirAsync(ayar.SunucuAdresi, ayar.GizliAnahtar!, CancellationToken.None);
                // Unlike KaydiKapatAsync, the key is kept, so a later GonderAsync can publish the
                // menu again without registering anew.
                ayar.YayindaMi = false;
            }

            await veritabani.SaveChangesAsync();
            return status;
        }

        // ====================================================================
        //  İç araçlar
        // ====================================================================

        /// <summary>Paketten istenen, sunucuda olmayan her görseli ikili yüklemeyle tamamlar.</summary>
        private async Task<int> EksikGorselleriYukleAsync(
            QrMenuAyar ayar,
            QrMenuAnlikGorunumu gorunum,
            IReadOnlyList<string> eksikler)
        {
            // Counts only actual uploads, and GonderAsync decides whether to republish based on
            // this count.
            int yuklenen = 0;

            foreach (var hash in eksikler)
            {
                // A hash the server asks for that is not in this snapshot is skipped and not
                // counted: three hashes requested with two present gives two uploads and returns
                // 2.
                if (gorunum.Gorseller.TryGetValue(hash, out var icerik))
                {
                    await sunucu.GorselYukleAsync(ayar.SunucuAdresi, ayar.GizliAnahtar!, hash, icerik, CancellationToken.None);
                    yuklenen++;
                }
            }

            return yuklenen;
        }

        /// <summary>
        /// Önizleme için paketteki görsel hash'lerini gömülü data URI'lere çevirir.
        /// </summary>
        private static QrMenuPaketi GomuluGorsellereCevir(QrMenuAnlikGorunumu gorunum)
        {
            // Records are copied with `with`, so the snapshot's package keeps its hashes; in the
            // copy, each hash field holds a data URI, or null when no bytes exist for it.
            var kategoriler = gorunum.Paket.Kategoriler
                .Select(kategori => kategori with
                {
                    GorselHash = DataUri(gorunum, kategori.GorselHash),
                    Urunler = [.. kategori.Urunler.Select(urun => urun with
                    {
                        KartGorselHash = DataUri(gorunum, urun.KartGorselHash),
                        BuyukGorselHash = DataUri(gorunum, urun.BuyukGorselHash)
                    })]
                })
                .ToList();

            // The logo is converted the same way, and the converted category list replaces the
            // original one in the copy.
            return gorunum.Paket with
            {
                LogoHash = DataUri(gorunum, gorunum.Paket.LogoHash),
                Kategoriler = kategoriler
            };
        }

        private static string? DataUri(QrMenuAnlikGorunumu gorunum, string? hash)
        {
            // Every image is labelled as WebP whatever its bytes are; a null or unknown hash
            // yields null.
            return hash != null && gorunum.Gorseller.TryGetValue(hash, out var icerik)
                ? "data:image/webp;base64," + Convert.ToBase64String(icerik)
                : null;
        }

        private bool ModulAcikMi<TSonuc>(MellanexResultDto<TSonuc> status) where TSonuc : class
        {
            // On failure the status is filled with 403 and false is returned; callers return that
            // status unchanged.
            if (lisansDenetleyici.ModulAcikMi(LisansModulu.QrMenu))
            {
                return true;
            }

            status.Set(HttpStatusCode.Forbidden, "QR menü modülü lisansa dahil değil");
            return false;
        }

        /// <summary>
        /// Merkez olmayan, kendi lisans anahtarı ve sunucu slug'ı bulunan şubede slug
        /// doğrudan kullanılır; aksi halde null döner.
        /// </summary>
        private static string? SubeKendiSlugu(Sube sube)
        {
            // All three conditions must hold; a head-office branch always goes through the license
            // slug list in SubeSlugCoz.
            return !sube.MerkezMi
                && !string.IsNullOrWhiteSpace(sube.SunucuSlug)
                && !string.IsNullOrWhiteSpace(sube.LisansAnahtari)
                ? sube.SunucuSlug.Trim()
                : null;
        }

        /// <summary>
        /// Adayı lisanstaki şube listesiyle çapraz kontrol eder; listede olmayan slug
        /// kabul edilmez.
        /// </summary>
        private string? SubeSlugCoz(Sube sube, string? istenenSlug)
        {
            // Candidates come only from the license, and an empty list means registration fails
            // with the "no branch identity" message.
            var aday = lisansDenetleyici.SubeSluglari;
            if (aday.Count == 0)
            {
                return null;
            }

            if (!string.IsNullOrWhiteSpace(istenenSlug))
            {
                // İstenen slug normalleştirilir ve listede olmak zorundadır.
                var normalize = SlugUretici.Uret(istenenSlug);
                // A requested slug is matched only after normalization, with an ordinal
                // (case-sensitive) comparison, and if it is not listed, null is returned without
                // trying the remaining fallbacks.
                return aday.Contains(normalize, StringComparer.Ordinal) ? normalize : null;
            }

            // The profile's slug is compared as stored, without normalization, unlike the code and
            // name candidates below.
            var sihirli = isletmeProfili.Profil?.BuKurulumSubeSlug;
            if (!string.IsNullOrWhiteSpace(sihirli) && aday.Contains(sihirli, StringComparer.Ordinal))
            {
                return sihirli;
            }

            // Fallback order: requested slug, profile slug, branch code, branch name, then the
            // only entry when the license lists exactly one; a list of two entries that matches
            // none of these gives null.
            var kisaKod = SlugUretici.Uret(sube.Kod);
            if (aday.Contains(kisaKod, StringComparer.Ordinal))
            {
                return kisaKod;
            }

            var adi = SlugUretici.Uret(sube.Ad);
            if (aday.Contains(adi, StringComparer.Ordinal))
            {
                return adi;
            }

            // Lisansta tek şube varsa o kullanılır.
            return aday.Count == 1 ? aday[0] : null;
        }

        private string SlugHatasiCoz()
        {
            // A non-empty list reaching this point means no candidate matched, so the user is
            // asked to pick a branch; an empty list means the key carries no branch identity.
            return lisansDenetleyici.SubeSluglari.Count > 0
                ? "Lisansta birden çok şube tanımlı. Kaydedilecek şubeyi seçin."
                : "Lisans anahtarınız QR menü şube kimliği taşımıyor. Müşteri temsilcinizden QR menü içeren yeni anahtar isteyin.";
        }

        /// <summary>Kurulumun lisans anahtarını okur.</summary>
        private string? LisansAnahtariniAl()
        {
            return lisansAnahtari.Oku();
        }

        private async Task<Guid> SubeIdCozAsync()
        {
            // The active branch is preferred, and the default branch is only looked up when no
            // branch is active.
            return subeSaglayici.AktifSubeId ?? await subeSaglayici.VarsayilanSubeIdGetirAsync();
        }

        private async Task<QrMenuAyar?> AyarGetirAsync(Guid subeId)
        {
            // Picks the main row across all modules; KayitOlAsync uses it as the source for a new
            // module's look.
            return AnaAyar(await AyarlariGetirAsync(subeId));
        }

        private Task<QrMenuAyar?> AyarGetirAsync(Guid subeId, UrunModulu modul)
        {
            // Query filters are bypassed and only RowIsDeleted is applied; when several rows
            // match, FirstOrDefaultAsync returns one of them.
            return veritabani.QrMenuAyarlari
                .IgnoreQueryFilters()
                .FirstOrDefaultAsync(w => w.SubeId == subeId && w.Modul == modul && !w.RowIsDeleted);
        }

        /// <summary>
        /// Sorting on a boolean key in descending order puts rows where the key is true, the
        /// Restoran rows, first; callers such as GonderAsync and SablonKaydetAsync rely on that
        /// order.
        /// </summary>
        private Task<List<QrMenuAyar>> AyarlariGetirAsync(Guid subeId)
        {
            // Şubede Restoran ve Bar ayarları birlikte bulunabilir; Restoran ayarı başa alınır.
            return veritabani.QrMenuAyarlari
                .IgnoreQueryFilters()
                .Where(w => w.SubeId == subeId && !w.RowIsDeleted)
                .OrderByDescending(w => w.Modul == UrunModulu.Restoran)
                .ToListAsync();
        }

        private async Task<List<QrMenuAyar>> AyarlariGetirAsync(Guid subeId, UrunModulu? modul)
        {
            var ayarlar = await AyarlariGetirAsync(subeId);
            // A null module returns all rows of the branch; filtering in memory keeps the
            // Restoran-first order.
            return modul == null ? ayarlar : ayarlar.Where(w => w.Modul == modul).ToList();
        }

        private static QrMenuAyar? AnaAyar(List<QrMenuAyar> ayarlar)
        {
            return QrKayitSecici.Sec(ayarlar);
        }

        private UrunModulu VarsayilanModul()
        {
            // Restoran satışı kapalı, bar satışı açıksa Bar; aksi halde Restoran.
            return !lisansDenetleyici.ModulAcikMi(LisansModulu.Restoran)
                   && lisansDenetleyici.ModulAcikMi(LisansModulu.Restoran)
                ? UrunModulu.Restoran
                : UrunModulu.Restoran;
        }

        private static LisansModulu LisansModulunuCoz(UrunModulu modul)
        {
            return modul == UrunModulu.Restoran ? LisansModulu.Restoran : LisansModulu.Restoran;
        }

        /// <summary>
        /// Deleted branches are excluded, and null is returned when the id matches no row.
        /// </summary>
        private Task<Sube?> SubeGetirAsync(Guid subeId)
        {
            return veritabani.Subeler
                .IgnoreQueryFilters()
                .FirstOrDefaultAsync(w => w.Id == subeId && !w.RowIsDeleted);
        }

        /// <summary>
        /// Only active rows count, so products deselected in SecimleriKaydetAsync drop out of the
        /// counts and id lists.
        /// </summary>
        private Task<List<QrMenuUrunu>> SecimleriGetirAsync(Guid subeId)
        {
            return veritabani.QrMenuUrunleri
                .IgnoreQueryFilters()
                .Where(w => w.SubeId == subeId && w.RowIsActive && !w.RowIsDeleted)
                .ToListAsync();
        }

        /// <summary>
        /// The new row takes the current configured server address; its keys and slugs stay empty
        /// until AyariGuncelle fills them.
        /// </summary>
        private QrMenuAyar YeniAyar(Guid subeId, UrunModulu modul, QrMenuAyar? kaynak)
        {
            var ayar = new QrMenuAyar
            {
                SubeId = subeId,
                Modul = modul,
                SunucuAdresi = SunucuAdresi
            };

            // The source is null when the branch has no setting for any module yet, and the new
            // row then keeps the entity defaults.
            if (kaynak != null)
            {
                // Menü tek bir yüzdür; ikinci modülde ayarlar önceden girilmiş değerlerle başlar.
                GorunumuKopyala(kaynak, ayar);
            }

            // Added to the context but not saved; the caller's SaveChangesAsync persists it
            // together with the registration data.
            veritabani.QrMenuAyarlari.Add(ayar);
            return ayar;
        }

        /// <summary>
        /// Copies only the look, Wi-Fi and contact fields. Order mode, location, delivery settings,
        /// template and all keys keep their defaults on the new row.
        /// </summary>
        private static void GorunumuKopyala(QrMenuAyar kaynak, QrMenuAyar hedef)
        {
            hedef.FiyatlariGoster = kaynak.FiyatlariGoster;
            hedef.VurguRengi = kaynak.VurguRengi;
            hedef.KoyuTema = kaynak.KoyuTema;
            hedef.LogoYaniMetni = kaynak.LogoYaniMetni;
            hedef.SekmeBasligi = kaynak.SekmeBasligi;
            hedef.Logo = kaynak.Logo;
            hedef.WifiPaylasilsin = kaynak.WifiPaylasilsin;
            hedef.WifiAdi = kaynak.WifiAdi;
            hedef.WifiSifresi = kaynak.WifiSifresi;
            hedef.CalismaSaatleri = kaynak.CalismaSaatleri;
            hedef.PaketTelefonu = kaynak.PaketTelefonu;
        }

        /// <summary>
        /// A throwaway row for previews: it has no secret key and is never added to the context.
        /// </summary>
        private QrMenuAyar OnizlemeAyari(Guid subeId, Sube? sube, UrunModulu modul)
        {
            return new QrMenuAyar
            {
                SubeId = subeId,
                Modul = modul,
                SunucuAdresi = "https://qr.mellanex.example",
                IsletmeAdi = sube?.Ad,
                SubeAdi = sube?.Ad,
                FiyatlariGoster = true,
                KoyuTema = true
            };
        }

        private static string? Kirp(string? deger)
        {
            // "  abc " becomes "abc", and an empty or whitespace-only value becomes null.
            return string.IsNullOrWhiteSpace(deger) ? null : deger.Trim();
        }

        /// <summary>
        /// Called only after a successful server reply, and overwrites every registration field of
        /// the row.
        /// </summary>
        private static void AyariGuncelle(QrMenuAyar ayar, QrKayitYaniti yanit, string sunucuAdresi, Sube sube, string? isletmeUnvani)
        {
            // Sunucu adresi değiştiyse sinyal sırası sıfırlanır.
            if (!string.Equals(ayar.SunucuAdresi, sunucuAdresi, StringComparison.OrdinalIgnoreCase))
            {
                // The server address comparison ignores case, so a change in letter case alone
                // does not reset the signal counter.
                ayar.SonSinyalSirasi = 0;
            }

            ayar.SunucuAdresi = sunucuAdresi;
            ayar.IsletmeSlug = yanit.IsletmeSlug;
            ayar.SubeSlug = yanit.SubeSlug;
            ayar.AnahtarKimligi = yanit.AnahtarKimligi;
            ayar.GizliAnahtar = yanit.GizliAnahtar;
            ayar.MenuAdresi = yanit.MenuAdresi;
            ayar.LisansBitisTarihi = yanit.LisansBitisTarihi;

            // İşletme adı yerel profilden gelir; profil boşsa sunucunun işletme slug'ı kullanılır.
            ayar.IsletmeAdi = string.IsNullOrWhiteSpace(isletmeUnvani)
                ? yanit.IsletmeSlug
                : isletmeUnvani.Trim();
            // The branch name always comes from the local branch row, not from the server reply.
            ayar.SubeAdi = sube.Ad;
        }

        private static QrMenuKaydiRes KaydiKur(QrMenuAyar ayar)
        {
            // Registration is judged only by a non-blank secret key, so a row unregistered through
            // KaydiKapatAsync reports false even though its other fields remain.
            bool kayitliMi = !string.IsNullOrWhiteSpace(ayar.GizliAnahtar);

            return new QrMenuKaydiRes
            {
                Modul = ayar.Modul,
                KayitliMi = kayitliMi,
                MenuAdresi = kayitliMi ? ayar.MenuAdresi : null,
                YayindaMi = kayitliMi && ayar.YayindaMi,
                SonSurum = ayar.SonSurum,
                SonGonderimTarihi = ayar.SonGonderimTarihi,
                VarsayilanSablon = QrMenuSablonlari.Coz(ayar.Modul, ayar.VarsayilanSablon)
            };
        }

        /// <summary>
        /// ModulAcikMi is set to true here without consulting the license, and the selection fields
        /// come from the list passed in.
        /// </summary>
        private static QrMenuDurumRes DurumKur(List<QrMenuAyar> ayarlar, List<QrMenuUrunu> secimler)
        {
            var ana = AnaAyar(ayarlar);

            var durum = new QrMenuDurumRes
            {
                ModulAcikMi = true,
                KayitliMi = ana != null && !string.IsNullOrWhiteSpace(ana.GizliAnahtar),
                Kayitlar = ayarlar.Select(KaydiKur).ToList(),
                SeciliUrunSayisi = secimler.Count,
                SeciliUrunIdleri = secimler.Select(s => s.UrunId).ToList(),
                FiyatiGizliUrunIdleri = secimler.Where(s => s.FiyatGizli).Select(s => s.UrunId).ToList()
            };

            // Without a main row, only the per-module list and the selection fields are filled.
            if (ana == null)
            {
                return durum;
            }

            durum.IsletmeSlug = ana.IsletmeSlug;
            durum.SubeSlug = ana.SubeSlug;
            durum.SunucuAdresi = ana.SunucuAdresi;
            durum.MenuAdresi = ana.MenuAdresi;
            // The preview address is the server address, with any trailing slash removed, followed
            // by "/onizleme".
            durum.OnizlemeAdresi = ana.SunucuAdresi.TrimEnd('/') + "/onizleme";
            durum.IsletmeAdi = ana.IsletmeAdi;
            durum.SubeAdi = ana.SubeAdi;
            durum.LogoYaniMetni = ana.LogoYaniMetni;
            durum.SekmeBasligi = ana.SekmeBasligi;
            durum.LogoVarMi = ana.Logo is { Length: > 0 };
            durum.FiyatlariGoster = ana.FiyatlariGoster;
            durum.VurguRengi = ana.VurguRengi;
            durum.KoyuTema = ana.KoyuTema;
            durum.YayindaMi = ana.YayindaMi;
            durum.SonSurum = ana.SonSurum;
            durum.SonGonderimTarihi = ana.SonGonderimTarihi;
            // An unset license end date (default DateTime) is reported as null rather than as a
            // date.
            durum.LisansBitisTarihi = ana.LisansBitisTarihi == default ? null : ana.LisansBitisTarihi;
            durum.SiparisModu = ana.SiparisModu;
            durum.WifiPaylasilsin = ana.WifiPaylasilsin;
            durum.WifiAdi = ana.WifiAdi;
            durum.WifiSifresi = ana.WifiSifresi;
            durum.Enlem = ana.Enlem;
            durum.Boylam = ana.Boylam;
            durum.KonumToleransMetre = ana.KonumToleransMetre;
            durum.KonumDogrulukMetre = ana.KonumDogrulukMetre;
            durum.PaketSiparisAcik = ana.PaketSiparisAcik;
            durum.EnAzSepetTutari = ana.EnAzSepetTutari;
            durum.PaketTelefonu = ana.PaketTelefonu;
            durum.CalismaSaatleri = ana.CalismaSaatleri;
            durum.VarsayilanSablon = QrMenuSablonlari.Coz(ana.Modul, ana.VarsayilanSablon);

            return durum;
        }
    }
}
