using System.Net;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Kalicilik;

[Collection("Kalicilik")]
public class KuryeServisiTestleri(KalicilikVeritabani vt)
{
    private sealed record Kurulum(IKuryeServisi Servis, Kurye Kurye, Guid TeslimatId, OdemeTipi Nakit);

    /// <summary>Kurye modülü açık şubede boşta bir kurye ve mutfağa giden 80 TL'lik paket adisyonunun teslimatı.</summary>
    private async Task<Kurulum> KurAsync(IServiceProvider sp)
    {
        var ctx = sp.GetRequiredService<RestoranDbContext>();
        var servis = sp.GetRequiredService<IKuryeServisi>();
        await servis.AyarlariKaydetAsync(new KuryeAyarReq { ModulAcikMi = true, OtomatikAtamaAcikMi = false });
        var (personelId, oturumId) = await KalicilikVeritabani.PersonelVeOturumAsync(ctx, PersonelRol.Kurye);
        var kurye = new Kurye { PersonelId = personelId, Durum = KuryeDurumu.Bosta };
        var adisyon = new Adisyon
        {
            KasaOturumId = oturumId, AcanPersonelId = personelId, SatisTipi = SatisTipi.Paket, Durum = AdisyonDurum.Acik, GenelToplam = 80m,
            MusteriAdi = "Ali", MusteriTelefon = "5550000000", MusteriAdres = "Cadde 1", AcilisTarihi = DateTime.UtcNow
        };
        var nakit = new OdemeTipi { Ad = $"Kurye nakit {Guid.NewGuid():N}", NakitMi = true };
        ctx.AddRange(kurye, adisyon, nakit);
        await ctx.SaveChangesAsync();
        var teslimatId = await servis.AdisyondanTeslimatOlusturAsync(adisyon.Id);
        Assert.NotNull(teslimatId);
        Assert.Equal(teslimatId, await servis.AdisyondanTeslimatOlusturAsync(adisyon.Id));
        return new Kurulum(servis, kurye, teslimatId.Value, nakit);
    }

    [Fact]
    public async Task Kurye_atanir_yola_cikar_teslim_eder_ve_durumu_degisir()
    {
        using var kapsam = vt.Kapsam();
        var (servis, kurye, teslimatId, nakit) = await KurAsync(kapsam.ServiceProvider);

        var atama = await servis.AtaAsync(teslimatId, new TeslimatAtamaReq { KuryeId = kurye.Id });
        Assert.Equal((TeslimatDurumu.Atandi, kurye.Id), (atama.Result!.Durum, atama.Result.KuryeId));
        Assert.Equal((KuryeDurumu.Pakette, 1), await KuryeDurumuAsync(servis, kurye.Id));

        Assert.True((await servis.YolaCiktiAsync(teslimatId)).IsSuccess);
        var teslim = await servis.TeslimEttiAsync(teslimatId, new TeslimatTeslimReq { Odemeler = [new() { OdemeTipiId = nakit.Id, Tutar = 80m }] });

        Assert.Equal((TeslimatDurumu.TeslimEdildi, 80m), (teslim.Result!.Durum, teslim.Result.TahsilEdilenToplam));
        Assert.Equal((KuryeDurumu.Donuyor, 0), await KuryeDurumuAsync(servis, kurye.Id));
    }

    [Fact]
    public async Task Tahsilat_tutarini_tutmayan_odeme_ile_teslim_reddedilir()
    {
        using var kapsam = vt.Kapsam();
        var (servis, kurye, teslimatId, nakit) = await KurAsync(kapsam.ServiceProvider);
        await servis.AtaAsync(teslimatId, new TeslimatAtamaReq { KuryeId = kurye.Id });

        var sonuc = await servis.TeslimEttiAsync(teslimatId, new TeslimatTeslimReq { Odemeler = [new() { OdemeTipiId = nakit.Id, Tutar = 50m }] });

        Assert.Equal(((int)HttpStatusCode.BadRequest, HataMesajlari.TeslimatOdemeToplamiUyusmuyor), (sonuc.Code, sonuc.Msg));
        Assert.Equal(TeslimatDurumu.Atandi, (await servis.TeslimatlariGetirAsync(null, kurye.Id, null)).Result!.Single().Durum);
    }

    private static async Task<(KuryeDurumu, int)> KuryeDurumuAsync(IKuryeServisi servis, Guid kuryeId)
    {
        var k = (await servis.KuryeleriGetirAsync()).Result!.Single(w => w.Id == kuryeId);
        return (k.Durum, k.AcikTeslimatSayisi);
    }
}
