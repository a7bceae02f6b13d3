/*
 * Resolves each validator from the container the way the application registers them and checks
 * accepted and rejected requests in pairs. The cases cover sales, definitions, setup, accounting
 * and printer requests. Each pair changes one field from a valid request, so the rejection points
 * to that rule.
 */
using FluentValidation;
using Mellanex.Restoran.Application;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Enums;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Uygulama;

/// <summary>Doğrulayıcılar programın kaydettiği yoldan (AddApplicationServices) alınır.</summary>
public class DogrulayiciTestleri
{
    /// <summary>
    /// One provider shared by every test, built once when the class is first used.
    /// </summary>
    private static readonly IServiceProvider Saglayici = Kur();

    private static IServiceProvider Kur()
    {
        var services = new ServiceCollection();
        services.AddApplicationServices();
        return services.BuildServiceProvider();
    }

    /// <summary>
    /// Each check opens a new scope, so scoped validators can be resolved.
    /// </summary>
    private static bool Gecerli<T>(T istek) =>
        Saglayici.CreateScope().ServiceProvider.GetRequiredService<IValidator<T>>().Validate(istek).IsValid;

    [Fact]
    public void Satis_istekleri_masasiz_masa_adisyonunu_ve_sifir_tutarli_odemeyi_reddeder()
    {
        // A table sale is valid with a table id and rejected without one.
        Assert.True(Gecerli(new AdisyonAcReq { SatisTipi = SatisTipi.Masa, MasaId = Guid.NewGuid() }));
        Assert.False(Gecerli(new AdisyonAcReq { SatisTipi = SatisTipi.Masa }));
        // A package sale needs no table, but an explicit guest count of 0 is rejected.
        Assert.True(Gecerli(new AdisyonAcReq { SatisTipi = SatisTipi.Paket }));
        Assert.False(Gecerli(new AdisyonAcReq { SatisTipi = SatisTipi.Paket, MisafirSayisi = 0 }));
        // Quantity 2 passes and 0 fails.
        Assert.True(Gecerli(new AdisyonKalemEkleReq { UrunId = Guid.NewGuid(), Miktar = 2 }));
        Assert.False(Gecerli(new AdisyonKalemEkleReq { UrunId = Guid.NewGuid(), Miktar = 0 }));
        // A paid amount above the bill amount is accepted, while an amount of 0 is rejected.
        Assert.True(Gecerli(new OdemeAlReq { OdemeTipiId = Guid.NewGuid(), Tutar = 10, OdenenTutar = 20 }));
        Assert.False(Gecerli(new OdemeAlReq { OdemeTipiId = Guid.NewGuid(), Tutar = 0 }));
    }

    [Fact]
    public void Tanim_istekleri_bos_adi_ve_siniri_asan_kodu_reddeder()
    {
        // A 3-letter code passes and the 10-letter "COKUZUNKOD" is rejected.
        Assert.True(Gecerli(new SalonReq { Ad = "Bahçe", Kod = "BHC" }));
        Assert.False(Gecerli(new SalonReq { Ad = "Bahçe", Kod = "COKUZUNKOD" }));
        // An empty name is rejected, and a model without a brand id fails.
        Assert.False(Gecerli(new MarkaReq { Ad = "" }));
        Assert.True(Gecerli(new ModelReq { Ad = "X1", MarkaId = Guid.NewGuid() }));
        Assert.False(Gecerli(new ModelReq { Ad = "X1" }));
        // A currency code of 3 letters passes and of 4 letters fails.
        Assert.True(Gecerli(new ParaBirimiReq { Kod = "TRY", Ad = "Türk Lirası" }));
        Assert.False(Gecerli(new ParaBirimiReq { Kod = "TRYX", Ad = "Türk Lirası" }));
        // A negative order value is rejected.
        Assert.False(Gecerli(new KdsIstasyonReq { Ad = "Izgara", Sira = -1 }));
    }

    [Fact]
    public void Kurulum_yoneticisi_buyuk_harfli_kullanici_adini_ve_kisa_sifreyi_reddeder()
    {
        var iyi = new KurulumYoneticiReq { Ad = "Ali", Soyad = "Kaya", KullaniciAdi = "ali.kaya", Sifre = "12345678" };
        Assert.True(Gecerli(iyi));
        // The same request with user name "Admin" fails on the capital letter.
        Assert.False(Gecerli(new KurulumYoneticiReq { Ad = "Ali", Soyad = "Kaya", KullaniciAdi = "Admin", Sifre = "12345678" }));
        // A 4-character password fails where 8 characters passed.
        Assert.False(Gecerli(new KurulumYoneticiReq { Ad = "Ali", Soyad = "Kaya", KullaniciAdi = "ali", Sifre = "1234" }));
    }

    [Fact]
    public void Muhasebe_fisi_satirsiz_fisi_ve_negatif_borclu_satiri_reddeder()
    {
        var satir = new MuhasebeFisSatiriReq { HesapKodu = "100", Borc = 50 };
        // One line with a positive debit is valid, no lines is rejected, and a negative debit is
        // rejected.
        Assert.True(Gecerli(new MuhasebeFisiReq { Tarih = DateTime.UtcNow, Satirlar = [satir] }));
        Assert.False(Gecerli(new MuhasebeFisiReq { Tarih = DateTime.UtcNow }));
        Assert.False(Gecerli(new MuhasebeFisiReq { Tarih = DateTime.UtcNow, Satirlar = [new() { HesapKodu = "100", Borc = -1 }] }));
    }

    [Fact]
    public void Yazici_portu_baglanti_tipine_gore_denetlenir()
    {
        // A TCP printer on port 9100 is valid.
        var ag = new YaziciReq { Ad = "Kasa", Tip = YaziciTip.Tcp, Adres = "127.0.0.1", Port = 9100 };
        Assert.True(Gecerli(ag));
        // Port 9100 is rejected for a COM printer, while 9600 is accepted.
        Assert.False(Gecerli(new YaziciReq { Ad = "Kasa", Tip = YaziciTip.Com, Adres = "COM3", Port = 9100 }));
        Assert.True(Gecerli(new YaziciReq { Ad = "Kasa", Tip = YaziciTip.Com, Adres = "COM3", Port = 9600 }));
        // Adding a character width of 40 to the otherwise valid TCP request makes it invalid.
        Assert.False(Gecerli(new YaziciReq { Ad = "Kasa", Tip = YaziciTip.Tcp, Adres = "127.0.0.1", Port = 9100, KarakterGenisligi = 40 }));
    }
}
