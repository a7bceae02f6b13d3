/*
 * Checks the mobile bridge. A fresh status reports that it is not registered. Registering without
 * a license key gets 400, with a ProblemDetails body giving the reason.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J32MobilKopruTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Kopru_durumu_okunur_kayit_lisans_anahtarsiz_reddedilir()
    {
        using var k = api.Kapsam();
        var kopru = api.Denetleyici<MobilKopruController>(k);
        Assert.False(((MobilKopruDurumRes)((OkObjectResult)await kopru.Durum()).Value!).KayitliMi);
        // Bulut köprüsüne kayıt lisans anahtarıyla yapılır; anahtar yokken sunucuya gidilmez.
        var kayit = (ObjectResult)await kopru.Kaydol(new MobilKopruKayitReq());
        Assert.Equal(400, kayit.StatusCode);
        // The problem title is matched as exact text.
        Assert.Equal("Lisans anahtarı bulunamadı.", ((ProblemDetails)kayit.Value!).Title);
    }
}
