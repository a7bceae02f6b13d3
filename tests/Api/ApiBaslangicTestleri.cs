/*
 * Tests the API host from the shared ApiFabrikasi fixture while it has no license and already
 * holds a sysadmin user. Some tests call a controller inside a scope from api.Kapsam(); others
 * send real HTTP requests through CreateClient. They check the health endpoint, the setup and
 * license status reports, that a rejected key writes nothing, that a license-gated route answers
 * 402, and that OData query and batch requests are routed with each sub-request passing the
 * license gate. They also check that Swagger is served.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Mellanex.Lisans.Cekirdek;
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Infrastructure.Lisans;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Api;

[Collection("Api")]
public class ApiBaslangicTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Program_acilir_ve_ilk_kullanici_oturumunu_dogrular()
    {
        using var k = api.Kapsam();
        // The controller comes from scope k and runs with that scope's services. Dogrula must
        // return an OkObjectResult.
        var r = Assert.IsType<OkObjectResult>(await api.Denetleyici<OturumlarController>(k).Dogrula());
        // Value is serialized to a JsonElement so its property can be read without knowing its
        // type. JsonSerializer's default options keep PascalCase names, so the name is
        // "KullaniciAdi" here, while the HTTP responses below use camelCase.
        Assert.Equal("sysadmin", JsonSerializer.SerializeToElement(r.Value).GetProperty("KullaniciAdi").GetString());
    }

    [Fact]
    public async Task Health_saglikli()
    {
        var r = await api.CreateClient().GetAsync("/health");
        Assert.Equal("Healthy", await r.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Kurulum_ve_lisans_durumu_lisanssiz()
    {
        var istemci = api.CreateClient();
        // Setup status is read over HTTP, so property names follow the host's camelCase JSON
        // naming.
        var kurulum = await istemci.GetFromJsonAsync<JsonElement>("/api/Kurulum/durum");
        Assert.False(kurulum.GetProperty("lisansGecerliMi").GetBoolean());
        Assert.True(kurulum.GetProperty("personelVarMi").GetBoolean());
        var lisans = await istemci.GetFromJsonAsync<JsonElement>("/api/Lisans/durum");
        Assert.False(lisans.GetProperty("gecerliMi").GetBoolean());
        // With no license the module list has length 0.
        Assert.Equal(0, lisans.GetProperty("moduller").GetArrayLength());
    }

    [Fact]
    public async Task Imzasiz_anahtar_400_ve_hicbir_sey_yazilmaz()
    {
        // The test expects this key to be rejected as unsigned.
        const string anahtar = "RBX1-ABCD-EFGH-JKLM-NPQR-STUV-WXYZ-2345-6789";
        var r = await api.CreateClient().PostAsJsonAsync("/api/Lisans/anahtar", new { anahtar });
        Assert.Equal(HttpStatusCode.BadRequest, r.StatusCode);
        // The response body must contain the same reason LisansAnahtarCozucu.Coz gives for this
        // key, so the endpoint and the parser agree; the null-forgiving Neden! assumes the parse
        // fails with a reason.
        Assert.Contains(LisansAnahtarCozucu.Coz(anahtar).Neden!, await r.Content.ReadAsStringAsync());
        // After a rejected key, no file may exist at the path LisansAnahtarDosyasi.YazmaYolu
        // returns.
        Assert.False(File.Exists(LisansAnahtarDosyasi.YazmaYolu()));
    }

    [Fact]
    public async Task Kapili_yol_402()
    {
        // Login sits behind the license gate, so the request gets 402 PaymentRequired and no login
        // result while the host is unlicensed.
        var r = await api.CreateClient().PostAsJsonAsync("/api/Auth/Login", new { usernameOrEmail = "sysadmin", password = "systemadmin" });
        Assert.Equal(HttpStatusCode.PaymentRequired, r.StatusCode);
    }

    [Fact]
    public async Task OData_sorgu_ve_toplu_istekleri_yonlendirilir_alt_istekler_lisans_kapisindan_gecer()
    {
        var istemci = api.CreateClient();
        // Posting to the route with "/$query" appended, with the query options in the body, must
        // reach the status action and return 200.
        Assert.Equal(HttpStatusCode.OK, (await istemci.PostAsync("/api/Kurulum/durum/$query", new StringContent("$top=1"))).StatusCode);
        // The batch holds one GET sub-request for $metadata. The batch request itself goes
        // through.
        var toplu = await istemci.PostAsJsonAsync("/odata/$batch", new { requests = new[] { new { id = "1", method = "GET", url = "/odata/$metadata" } } });
        // The status of the first sub-response must be 402, which shows each sub-request passes
        // through the license gate.
        Assert.Equal(402, (await toplu.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("responses")[0].GetProperty("status").GetInt32());
    }

    [Fact]
    public async Task Swagger_api_tanimini_sunar()
    {
        var tanim = await api.CreateClient().GetFromJsonAsync<JsonElement>("/swagger/v1/swagger.json");
        // The Swagger document must list the license status route under "paths".
        Assert.True(tanim.GetProperty("paths").TryGetProperty("/api/Lisans/durum", out _));
    }
}
