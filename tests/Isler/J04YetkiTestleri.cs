/*
 * Walks the permission flow through controllers called directly in one scope. A role template is
 * created, given permission codes, and assigned to a new staff member. Approvals are then asked
 * for with that member's PIN and with a one-time manager code, and the feature catalog is read
 * last. A random suffix keeps role and user names unique on a shared database.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Application.Dtos.Yetki;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J04YetkiTestleri(ApiFabrikasi api)
{
    /// <summary>
    /// The cast goes straight to OkObjectResult, so any other result fails the test with an
    /// InvalidCastException rather than an assertion message.
    /// </summary>
    private static T Deger<T>(ActionResult r) => (T)((OkObjectResult)r).Value!;

    [Fact]
    public async Task Rol_sablonu_yetkileriyle_personele_verilir_PIN_ve_yonetici_koduyla_onay_uretilir()
    {
        using var k = api.Kapsam();
        // The first 8 hex characters of a new Guid make the suffix.
        var ek = Guid.NewGuid().ToString("N")[..8];
        var tanim = Deger<RolTanimiRes>(await api.Denetleyici<RolTanimlariController>(k).Ekle(new RolTanimiReq { Ad = "Sef garson " + ek, TabanRol = PersonelRol.Garson }));
        var yetkiler = api.Denetleyici<YetkilerController>(k);
        // Katalogda olmayan kod sessizce düşer.
        var kayit = Deger<RolYetkiRes>(await yetkiler.RolKaydet(new RolYetkiKaydetReq { Rol = PersonelRol.Garson, RolTanimiId = tanim.Id, Yetkiler = [YetkiSabitleri.IkramYetkisi, YetkiSabitleri.MasaTransferYetkisi, "islem.uydurma"] }));
        // Three codes were sent. The made-up "islem.uydurma" is dropped, so 2 are saved.
        Assert.Equal(2, kayit.Yetkiler.Count);
        var harita = Deger<YetkiHaritasiRes>(await yetkiler.Harita());
        Assert.Contains(YetkiSabitleri.IkramYetkisi, harita.Roller.Single(r => r.RolTanimiId == tanim.Id).Yetkiler);
        // Bir virman ekleme ucu, öteki ekleme uçları gibi "ekleme" işlemi olarak listelenir.
        Assert.EndsWith(" - ekleme", harita.Tanimlar.Single(t => t.Kod == "Virmanlar." + YetkiIslemAdlari.Yazma).Ad);
        // Üst rolün yetkileri kısıtlanamaz.
        Assert.Equal(400, ((ObjectResult)await yetkiler.RolKaydet(new RolYetkiKaydetReq { Rol = PersonelRol.Yonetici })).StatusCode);

        var personel = Deger<PersonelRes>(await api.Denetleyici<PersonellerController>(k).Ekle(new PersonelReq { Ad = "Sef", Soyad = ek, KullaniciAdi = "j4" + ek, Sifre = "gizli1", Rol = PersonelRol.Kasiyer, RolTanimiId = tanim.Id, Pin = "48213" }));
        // The request said Kasiyer but the result is Garson, because the template's TabanRol
        // decides the member's role.
        Assert.Equal(PersonelRol.Garson, personel.Rol);
        var onay = api.Denetleyici<YetkiOnaylariController>(k);
        // A user name plus PIN approves a code the template holds. The token names the approver as
        // "Ad Soyad".
        var jeton = Deger<YetkiOnayRes>(await onay.Onayla(new YetkiOnayReq { KullaniciAdi = "j4" + ek, YetkiKodu = YetkiSabitleri.IkramYetkisi, Kod = "48213" }));
        Assert.Equal("Sef " + ek, jeton.OnaylayanAdi);
        // The same PIN for AdisyonIptalYetkisi, which the template was not given, gets 403.
        Assert.Equal(403, ((ObjectResult)await onay.Onayla(new YetkiOnayReq { KullaniciAdi = "j4" + ek, YetkiKodu = YetkiSabitleri.AdisyonIptalYetkisi, Kod = "48213" })).StatusCode);

        var kod = Deger<YoneticiKoduRes>(await api.Denetleyici<YoneticiKoduController>(k).Uret());
        // With no KullaniciAdi, Kod is checked as the manager code from Uret, and the approval
        // carries a non-empty Jeton.
        var yoneticiOnayi = Deger<YetkiOnayRes>(await onay.Onayla(new YetkiOnayReq { YetkiKodu = YetkiSabitleri.AdisyonIptalYetkisi, Kod = kod.Kod }));
        Assert.False(string.IsNullOrEmpty(yoneticiOnayi.Jeton));
        // Üretilen kod tek kullanımlıktır.
        Assert.Equal(403, ((ObjectResult)await onay.Onayla(new YetkiOnayReq { YetkiKodu = YetkiSabitleri.AdisyonIptalYetkisi, Kod = kod.Kod })).StatusCode);

        // Katalog is synchronous and its value is the catalog list itself.
        var katalog = Deger<IEnumerable<OzellikKatalogRes>>(api.Denetleyici<OzelliklerController>(k).Katalog()).ToList();
        Assert.NotEmpty(katalog);
    }
}
