/*
 * Opens a TCP listener on a free loopback port and registers a TCP printer at that address. It
 * then sends a test receipt, a cash-drawer command and a label print, reading the bytes each one
 * delivers. After the listener stops, a printer on the same port answers 503 and a preview for an
 * unknown check gives 404. Scale and fiscal-device settings are also added.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J14FisYaziciTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Tcp_yaziciya_deneme_fisi_ve_cekmece_komutu_gider_ulasilamayan_yazici_ve_adisyonsuz_onizleme_reddedilir()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..6];
        // Port 0 makes the operating system choose a free port, which is then read back from
        // LocalEndpoint.
        var dinleyici = new TcpListener(IPAddress.Loopback, 0);
        dinleyici.Start();
        var port = ((IPEndPoint)dinleyici.LocalEndpoint).Port;
        // Accepts one connection and reads until the sender closes it, so each print call must
        // close its connection before this read can finish.
        async Task<byte[]> OkuAsync()
        {
            using var istemci = await dinleyici.AcceptTcpClientAsync();
            using var bellek = new MemoryStream();
            await istemci.GetStream().CopyToAsync(bellek);
            return bellek.ToArray();
        }

        var yazicilar = api.Denetleyici<YazicilarController>(k);
        var yazici = (YaziciRes)((OkObjectResult)await yazicilar.Ekle(new YaziciReq { Ad = "Kasa " + ek, Tip = YaziciTip.Tcp, Adres = "127.0.0.1", Port = port, UstBilgi = "Lokanta " + ek })).Value!;
        var fisler = api.Denetleyici<FislerController>(k);
        // Started but not awaited; awaiting it here would block, because the print call that
        // connects comes after it.
        var okuma = OkuAsync();
        Assert.IsType<OkResult>(await fisler.Deneme(yazici.Id));
        // Decodes with code page 857 to find the header text and the word DENEME.
        var metin = Encoding.GetEncoding(857).GetString(await okuma);
        Assert.Contains("DENEME", metin);
        Assert.Contains("Lokanta " + ek, metin);
        okuma = OkuAsync();
        Assert.IsType<OkResult>(await fisler.ParaCekmecesiniAc(yazici.Id));
        // The drawer command must arrive as exactly these five bytes, with nothing before or
        // after.
        Assert.Equal(new byte[] { 0x1B, 0x70, 0x00, 0x19, 0xFA }, await okuma);
        var kategori = (UrunKategoriRes)((OkObjectResult)await api.Denetleyici<UrunKategorileriController>(k).Ekle(new UrunKategoriReq { Ad = "Sarkuteri " + ek })).Value!;
        var urun = (UrunRes)((OkObjectResult)await api.Denetleyici<UrunlerController>(k).Ekle(new UrunReq { UrunKodu = "P" + ek, Ad = "Peynir " + ek, KategoriId = kategori.Id, Barkod = "869" + ek, Fiyat = 12.5m })).Value!;
        okuma = OkuAsync();
        // The label print reaches the same printer and carries the product name.
        Assert.IsType<OkResult>(await fisler.EtiketYazdir(urun.Id, 2, yazici.Id));
        Assert.Contains("Peynir " + ek, Encoding.GetEncoding(857).GetString(await okuma));
        dinleyici.Stop();

        var kapali = (YaziciRes)((OkObjectResult)await yazicilar.Ekle(new YaziciReq { Ad = "Kapali " + ek, Tip = YaziciTip.Tcp, Adres = "127.0.0.1", Port = port })).Value!;
        // After Stop nothing listens on that port, so the connection fails and the endpoint
        // reports 503.
        Assert.Equal(503, ((ObjectResult)await fisler.Deneme(kapali.Id)).StatusCode);
        Assert.Equal(404, ((ObjectResult)await fisler.Onizleme(Guid.NewGuid())).StatusCode);

        Assert.IsType<OkObjectResult>(await api.Denetleyici<TartiAyarlariController>(k).Ekle(new TartiAyariReq { Ad = "Terazi " + ek, AgirlikOneki = "27", PluHaneSayisi = 5, VeriHaneSayisi = 5, AgirlikBoleni = 1000 }));
        Assert.IsType<OkObjectResult>(await api.Denetleyici<OkcCihazlariController>(k).Ekle(new OkcCihazReq { Ad = "Okc " + ek, SeriPortu = "COM3" }));
    }
}
