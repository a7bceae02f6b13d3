/*
 * Checks the incoming-call endpoint. The test registers a customer by phone and adds a network
 * call device. It then enables call handling, and the returned settings carry a secret key. Calls
 * are sent with a wrong key and then the right key in the X-Arama-Anahtari header. The event the
 * accepted call queued in the database is read back and checked.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J20AramaTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Gelen_arama_anahtarla_kabul_edilir_kayitli_musteriyle_yayinlanir_yanlis_anahtar_reddedilir()
    {
        using var k = api.Kapsam();
        // The phone is "0555" plus a random seven-digit number, so the queued event can be found
        // later by searching the text for it.
        var telefon = "0555" + Random.Shared.Next(1000000, 9999999);
        Assert.IsType<OkObjectResult>(await api.Denetleyici<CarilerController>(k).Ekle(new CariReq { Ad = "Musteri " + telefon, Telefon = telefon, Adres = "Cadde 1" }));
        Assert.IsType<OkObjectResult>(await api.Denetleyici<AramaCihazlariController>(k).Ekle(new AramaCihaziReq { Ad = "Santral " + telefon, Tip = AramaCihaziTipi.AgCihazi, CihazAdresi = "127.0.0.1", AgPortu = 5060 }));
        // GizliAnahtar in the returned settings is the value the call endpoint compares with the
        // header.
        var ayar = (AramaAyarRes)((OkObjectResult)await api.Denetleyici<AramaAyariController>(k).Guncelle(new AramaAyarReq { Etkin = true, BaglantiTipi = AramaBaglantiTipi.IpSantral })).Value!;

        var arama = api.Denetleyici<AramaController>(k);
        arama.Request.Headers["X-Arama-Anahtari"] = "yanlis";
        // A wrong key gives a bare 401 result with no body.
        Assert.IsType<UnauthorizedResult>(await arama.Gelen(new AramaReq { Telefon = telefon }));
        arama.Request.Headers["X-Arama-Anahtari"] = ayar.GizliAnahtar;
        // With the right key, a blank phone number gives a bare 400.
        Assert.IsType<BadRequestResult>(await arama.Gelen(new AramaReq { Telefon = " " }));
        Assert.IsType<OkResult>(await arama.Gelen(new AramaReq { Telefon = telefon }));

        // Events of type "GelenArama" are pulled as raw payload text. The test then keeps the
        // single one containing this phone, because the table can hold other calls.
        var olaylar = await k.ServiceProvider.GetRequiredService<RestoranDbContext>().OlayKuyruklari
            .Where(w => w.OlayTipi == "GelenArama").Select(s => s.Veri).ToListAsync();
        var olay = olaylar.Single(v => v.Contains(telefon));
        // The payload must mark the caller as registered and carry the customer's name. The flag
        // is matched as literal JSON text, including the space after the colon.
        Assert.Contains("\"kayitliMi\": true", olay);
        Assert.Contains("Musteri " + telefon, olay);
    }
}
