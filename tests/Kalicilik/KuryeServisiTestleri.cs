/*
 * Drives a delivery through the courier service, starting from a marketplace package that the
 * restaurant's own courier carries. KurAsync enables the module, seeds an idle courier and a cash
 * payment type, imports an 80 TL package and creates its delivery; each test then works on that
 * delivery. One test follows assign, depart and deliver and checks the courier's status and
 * open-delivery count, and the other expects a payment on a pre-paid package to be refused with
 * the delivery left assigned.
 */
using System.Net;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Kalicilik;

[Collection("Kalicilik")]
public class KuryeServisiTestleri(KalicilikVeritabani vt)
{
    /// <summary>
    /// Bundles what KurAsync seeds so each test can deconstruct the service, courier, delivery id
    /// and cash payment type in one line.
    /// </summary>
    private sealed record Kurulum(IKuryeServisi Servis, Kurye Kurye, Guid TeslimatId, OdemeTipi Nakit);

    /// <summary>Kurye modülü açık, pazar yeri paketleri dahil şubede boşta bir kurye ve restoran kuryesiyle gelen 80 TL'lik paketin teslimatı.</summary>
    private async Task<Kurulum> KurAsync(IServiceProvider sp)
    {
        var ctx = sp.GetRequiredService<RestoranDbContext>();
        var servis = sp.GetRequiredService<IKuryeServisi>();
        // Automatic assignment is off so the delivery stays unassigned until a test calls AtaAsync
        // itself.
        await servis.AyarlariKaydetAsync(new KuryeAyarReq { ModulAcikMi = true, PazarYeriPaketleriDahilMi = true, OtomatikAtamaAcikMi = false });
        // A staff member with the courier role backs the courier; the till session returned with
        // it is not needed here.
        var (personelId, _) = await KalicilikVeritabani.PersonelVeOturumAsync(ctx, PersonelRol.Kurye);
        var kurye = new Kurye { PersonelId = personelId, Durum = KuryeDurumu.Bosta };
        // The name carries a Guid because the payment types pile up in the shared database across
        // tests.
        var nakit = new OdemeTipi { Ad = $"Kurye nakit {Guid.NewGuid():N}", NakitMi = true };
        ctx.AddRange(kurye, nakit);
        await ctx.SaveChangesAsync();
        // A unique package id, used as both package id and order number, lets the imported order
        // be found again by PaketId.
        var paketId = "P" + Guid.NewGuid().ToString("N");
        await sp.GetRequiredService<IPazarYeriSiparisServisi>().DisPaketIsleAsync(PazarYeriPlatform.Yemeksepeti, new PazarYeriPaket
        { PaketId = paketId, SiparisNo = paketId, Durum = PazarYeriSiparisDurum.Yeni, TeslimatModeli = PazarYeriTeslimatModeli.RestoranKuryesi,
          MusteriAdi = "Ali", TeslimatAdresi = "Cadde 1", KalemOzeti = "2x Cay", ToplamTutar = 80m, SiparisTarihi = DateTime.UtcNow });
        var siparisId = ctx.PazarYeriSiparisleri.Single(w => w.PaketId == paketId).Id;
        // Returns a nullable id; the assertion makes the .Value below safe for the test's
        // purposes.
        var teslimatId = await servis.PazarYeriSiparisindenTeslimatOlusturAsync(siparisId);
        Assert.NotNull(teslimatId);
        return new Kurulum(servis, kurye, teslimatId.Value, nakit);
    }

    [Fact]
    public async Task Kurye_atanir_yola_cikar_teslim_eder_ve_durumu_degisir()
    {
        using var kapsam = vt.Kapsam();
        var (servis, kurye, teslimatId, nakit) = await KurAsync(kapsam.ServiceProvider);

        var atama = await servis.AtaAsync(teslimatId, new TeslimatAtamaReq { KuryeId = kurye.Id });
        // Assignment is expected to move the delivery to Atandi and record the chosen courier.
        Assert.Equal((TeslimatDurumu.Atandi, kurye.Id), (atama.Result!.Durum, atama.Result.KuryeId));
        // Courier goes from idle to Pakette with one open delivery.
        Assert.Equal((KuryeDurumu.Pakette, 1), await KuryeDurumuAsync(servis, kurye.Id));

        Assert.True((await servis.YolaCiktiAsync(teslimatId)).IsSuccess);
        // No payments are sent, as the package is pre-paid.
        var teslim = await servis.TeslimEttiAsync(teslimatId, new TeslimatTeslimReq { Odemeler = [] });

        Assert.Equal(TeslimatDurumu.TeslimEdildi, teslim.Result!.Durum);
        // After delivery the courier is Donuyor with no open deliveries left.
        Assert.Equal((KuryeDurumu.Donuyor, 0), await KuryeDurumuAsync(servis, kurye.Id));
    }

    [Fact]
    public async Task On_odemeli_pakette_odeme_ile_teslim_reddedilir()
    {
        using var kapsam = vt.Kapsam();
        var (servis, kurye, teslimatId, nakit) = await KurAsync(kapsam.ServiceProvider);
        await servis.AtaAsync(teslimatId, new TeslimatAtamaReq { KuryeId = kurye.Id });

        // An 80 TL cash payment matching the package total is still refused because the package
        // was paid in advance.
        var sonuc = await servis.TeslimEttiAsync(teslimatId, new TeslimatTeslimReq { Odemeler = [new() { OdemeTipiId = nakit.Id, Tutar = 80m }] });

        // The code is compared as int because the result exposes the HTTP status as a number.
        Assert.Equal(((int)HttpStatusCode.BadRequest, HataMesajlari.TeslimatOnOdemeliOdemeAlinmaz), (sonuc.Code, sonuc.Msg));
        // Filtering by this test's own courier makes Single hold even though deliveries from other
        // tests exist.
        Assert.Equal(TeslimatDurumu.Atandi, (await servis.TeslimatlariGetirAsync(null, kurye.Id, null)).Result!.Single().Durum);
    }

    /// <summary>
    /// Pulls status and open-delivery count for one courier from the full courier list.
    /// </summary>
    private static async Task<(KuryeDurumu, int)> KuryeDurumuAsync(IKuryeServisi servis, Guid kuryeId)
    {
        var k = (await servis.KuryeleriGetirAsync()).Result!.Single(w => w.Id == kuryeId);
        return (k.Durum, k.AcikTeslimatSayisi);
    }
}
