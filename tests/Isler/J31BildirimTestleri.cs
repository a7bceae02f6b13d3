/*
 * Registers a device token and sends two notifications to the current staff member through
 * IPersonelBildirimServisi. It then lists them and marks one as read. Last, it reads the messages
 * recorded by the server at api.DisSunucuAdresi under /fcm/mesajlar and checks that both reached
 * the token with their title and body.
 */
using System.Text.Json.Nodes;
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Abstractions.Bildirim;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J31BildirimTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Jeton_kaydolur_bildirimler_listelenir_biri_okunur()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..8];
        var c = api.Denetleyici<BildirimlerController>(k);
        // A token made only of spaces gets 400.
        Assert.Equal(400, ((ObjectResult)await c.CihazJetonu(new CihazJetonuReq { Jeton = "  " })).StatusCode);
        // Spaces around the token are trimmed before it is stored, which the next assertion
        // checks.
        Assert.IsType<OkObjectResult>(await c.CihazJetonu(new CihazJetonuReq { Jeton = " jeton-" + ek + " " }));
        Assert.True(await k.ServiceProvider.GetRequiredService<RestoranDbContext>().PersonelCihazJetonlari.AnyAsync(j => j.Jeton == "jeton-" + ek));

        // The current staff id comes from IAktifPersonelServisi, and the ! with Value expects one
        // to be set in this scope.
        var personelId = (await k.ServiceProvider.GetRequiredService<IAktifPersonelServisi>().IdGetirAsync())!.Value;
        var servis = k.ServiceProvider.GetRequiredService<IPersonelBildirimServisi>();
        foreach (var baslik in new[] { "A " + ek, "B " + ek })
            await servis.PersoneliBilgilendirAsync(personelId, baslik, "Govde", null, default);

        // Filtering on the suffix keeps only this test's two notifications, since the list can
        // hold others.
        var benim = ((List<PersonelBildirimRes>)((OkObjectResult)await c.Listele()).Value!).Where(b => b.Baslik.EndsWith(ek)).ToList();
        Assert.Equal(2, benim.Count);
        Assert.IsType<OkObjectResult>(await c.Okundu(new BildirimOkunduReq { Id = benim[0].Id }));
        var sonra = ((List<PersonelBildirimRes>)((OkObjectResult)await c.Listele()).Value!).Where(b => b.Baslik.EndsWith(ek));
        // Sorting on b.Id != first id puts the marked notification first, because false sorts
        // before true. So only it shows OkunduMu true.
        Assert.Equal([true, false], sonra.OrderBy(b => b.Id != benim[0].Id).Select(b => b.OkunduMu));
        // Hizmet hesabı dış sunucu yerine geçeninki: gönderim açık, iki bildirim de cihaz jetonuna başlık ve gövdesiyle ulaşır.
        Assert.True((bool)((OkObjectResult)c.Durum()).Value!);
        using var http = new HttpClient();
        // Each recorded entry wraps a "mesaj" object. Those sent to this token are mapped to title
        // and body and are expected in the order they were sent, A then B.
        var gelen = JsonNode.Parse(await http.GetStringAsync(api.DisSunucuAdresi + "/fcm/mesajlar"))!.AsArray()
            .Select(m => m!["mesaj"]!).Where(m => (string?)m["token"] == "jeton-" + ek)
            .Select(m => ((string?)m["notification"]?["title"], (string?)m["notification"]?["body"]));
        Assert.Equal([("A " + ek, "Govde"), ("B " + ek, "Govde")], gelen);
    }
}
