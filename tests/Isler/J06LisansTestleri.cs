/*
 * Exercises the license endpoints with no license key installed, first over HTTP through the
 * factory's client and then by calling LisansController directly inside a service scope. Over HTTP
 * it reads the status, posts a forged key and checks that another /api endpoint answers 402.
 * Called directly, it checks the business profile, the refresh and the usage figures.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J06LisansTestleri(ApiFabrikasi api)
{
    /// <summary>
    /// Web defaults bind property names in camelCase without regard to case, and the string-enum
    /// converter lets enum fields sent as names be read.
    /// </summary>
    private static readonly JsonSerializerOptions Secenekler = new(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } };

    [Fact]
    public async Task Lisans_durumu_okunur_imzasiz_anahtar_reddedilir_kullanim_sayilir()
    {
        // HTTP: /api/Lisans muaf; diğer /api uçları lisanssız 402.
        var http = api.CreateClient();
        var durum = await http.GetFromJsonAsync<LisansDurumRes>("/api/Lisans/durum", Secenekler);
        Assert.False(durum!.GecerliMi);
        Assert.Equal("Lisans keyi bulunamadi", durum.Neden);
        // The key has the expected prefix and a 160-character body, and the response text shows it
        // is turned away at the signature check.
        var anahtar = await http.PostAsJsonAsync("/api/Lisans/anahtar", new LisansAnahtarReq { Anahtar = "RBX1-" + new string('A', 160) });
        Assert.Equal(HttpStatusCode.BadRequest, anahtar.StatusCode);
        Assert.Contains("Lisans imzasi gecersiz", await anahtar.Content.ReadAsStringAsync());
        Assert.Equal(HttpStatusCode.PaymentRequired, (await http.GetAsync("/api/SistemAyarlari")).StatusCode);

        using var k = api.Kapsam();
        var c = api.Denetleyici<LisansController>(k);
        // Anahtar yok: profil lisans sunucusundan istenmez, boş kalır.
        Assert.Null(((OkObjectResult)c.Isletme()).Value);
        Assert.False(((LisansDurumRes)((OkObjectResult)await c.Tazele()).Value!).GecerliMi);
        var kullanim = (LisansKullanimRes)((OkObjectResult)await c.Kullanim()).Value!;
        var sube = kullanim.Kotalar.Single(q => q.Ad == "Şube");
        // With no license the branch limit is 0, while at least one branch already exists in the
        // database, so the used count can be above the limit.
        Assert.True(sube.Kullanilan >= 1 && sube.Sinir == 0);
        Assert.Empty(kullanim.Moduller);
    }
}
