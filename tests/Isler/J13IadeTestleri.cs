/*
 * Checks receipt lookup for returns: a well-formed code with a large random number finds no
 * completed quick-sale receipt and gives 404, while a code in another form gives 400.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J13IadeTestleri(ApiFabrikasi api)
{
    // Adisyon açılamadığı (lisans) için iade edilecek fiş yoktur; fiş araması hatasını verir.
    [Fact]
    public async Task Bilinmeyen_fis_bulunamaz_bozuk_kod_reddedilir()
    {
        using var k = api.Kapsam();
        var iadeler = api.Denetleyici<IadelerController>(k);
        var yok = (ObjectResult)await iadeler.FisGetir("F" + Random.Shared.Next(900_000_000, int.MaxValue));
        Assert.Equal(404, yok.StatusCode);
        Assert.Equal("Bu fiş koduna ait tamamlanmış hızlı satış fişi bulunamadı.", ((ProblemDetails)yok.Value!).Title);
        Assert.Equal(400, ((ObjectResult)await iadeler.FisGetir("X-12")).StatusCode);
    }
}
