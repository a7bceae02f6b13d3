/*
 * Covers system maintenance in one test. Settings are saved and deleted, with blank and
 * "gizlilik." keys filtered out, and a wrong anonymous-mode password is refused. A JSON backup of
 * GiderTurleri is checked and restored after one of its rows is deleted. A full database backup
 * zip is restored into the same database, and a junk archive is refused. After the full restore, a
 * second scope k2 reads settings and version data. The version checks expect no update when there
 * is no key, while the client-requirement route answers over HTTP.
 */
using System.IO.Compression;
using System.Net;
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Gizlilik;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Application.Dtos.Yedek;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J33SistemTestleri(ApiFabrikasi api)
{
    /// <summary>
    /// Wraps bytes as an uploaded form file named "arsiv" with file name "yedek.zip", the form that
    /// VeriIncele, VeriGeriYukle and GeriYukle take as input.
    /// </summary>
    private static IFormFile Dosya(byte[] icerik) => new FormFile(new MemoryStream(icerik), 0, icerik.Length, "arsiv", "yedek.zip");

    [Fact]
    public async Task Ayarlar_kaydedilir_veri_alinip_geri_yuklenir_veritabani_yedeklenip_geri_yuklenir()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..8];
        var ayarlar = api.Denetleyici<SistemAyarlariController>(k);
        // Boş anahtar ve "gizlilik." önekli anahtar bu uçtan kaydedilmez.
        await ayarlar.Guncelle(new SistemAyarGuncelleReq { Ayarlar = [new() { Anahtar = "test.a." + ek, Deger = "1" }, new() { Anahtar = "test.b." + ek, Deger = "2" },
            new() { Anahtar = " ", Deger = "x" }, new() { Anahtar = "gizlilik.anonim-mod", Deger = "true" }] });
        // After deleting test.b, only test.a remains of this test's keys.
        await ayarlar.Sil("test.b." + ek);
        var okunan = ((IEnumerable<SistemAyarRes>)((OkObjectResult)await ayarlar.Listele()).Value!).ToList();
        Assert.Equal("1", okunan.Single(a => a.Anahtar == "test.a." + ek).Deger);
        // The "gizlilik.anonim-mod" key sent through this endpoint must not appear in the list.
        Assert.DoesNotContain(okunan, a => a.Anahtar == "test.b." + ek || a.Anahtar == "gizlilik.anonim-mod");
        // Anonim mod yalnız gizli şifreyle açılır; yanlış şifre reddedilir.
        Assert.Equal(403, ((ObjectResult)await api.Denetleyici<GizlilikController>(k).AnonimMod(new AnonimModReq { Sifre = "yanlis", Acik = true })).StatusCode);

        // JSON veri yedeği: iki gider türü alınır, biri silinir, tablo geri yüklenince ikisi de döner.
        var gider = api.Denetleyici<GiderTurleriController>(k);
        var a = (GiderTuruRes)((OkObjectResult)await gider.Ekle(new GiderTuruReq { Ad = "Kira " + ek })).Value!;
        await gider.Ekle(new GiderTuruReq { Ad = "Elektrik " + ek });
        var yedek = api.Denetleyici<YedekController>(k);
        // The export covers only the GiderTurleri table and returns the archive as raw bytes.
        var arsiv = ((FileContentResult)await yedek.VeriAl(new YedekAlReq { Tablolar = [new() { Tablo = "GiderTurleri" }] }, default)).FileContents;
        var inceleme = (YedekIncelemeRes)((OkObjectResult)await yedek.VeriIncele(Dosya(arsiv), default)).Value!;
        Assert.True(inceleme.UygunMu);
        // The count is at least two, because the table can hold rows beyond this test's two.
        Assert.True(inceleme.Tablolar.Single(t => t.Tablo == "GiderTurleri").KayitSayisi >= 2);
        await gider.Sil(a.Id);
        // Only GiderTurleri is restored from the archive, which brings the deleted row back.
        Assert.IsType<OkObjectResult>(await yedek.VeriGeriYukle(Dosya(arsiv), "GiderTurleri", true, default));
        var db = k.ServiceProvider.GetRequiredService<RestoranDbContext>();
        // Both suffixed rows must count as not deleted after the restore.
        Assert.Equal(2, await db.GiderTurleri.CountAsync(g => g.Ad.EndsWith(ek) && !g.RowIsDeleted));

        // Tam yedek (pg_dump) alınır ve hemen aynı veritabanına geri yüklenir: veri aynı kalır.
        var tam = (FileContentResult)await yedek.Olustur(default);
        // The full backup must contain a "veritabani.backup" entry.
        using (var zip = new ZipArchive(new MemoryStream(tam.FileContents)))
            Assert.NotNull(zip.GetEntry("veritabani.backup"));
        // Restoring the backup just taken into the same database must succeed.
        Assert.IsType<OkObjectResult>(await yedek.GeriYukle(Dosya(tam.FileContents), default));
        // Three arbitrary bytes are not a valid archive and get 400.
        Assert.Equal(400, ((ObjectResult)await yedek.GeriYukle(Dosya([1, 2, 3]), default)).StatusCode);
        // A new scope after the restore reads settings through fresh services, and test.a must
        // still hold "1".
        using var k2 = api.Kapsam();
        var sonra = ((IEnumerable<SistemAyarRes>)((OkObjectResult)await api.Denetleyici<SistemAyarlariController>(k2).Listele()).Value!).ToList();
        Assert.Equal("1", sonra.Single(s => s.Anahtar == "test.a." + ek).Deger);

        // Sürüm: anahtar yokken güncelleme sunucusuna sorulmaz, güncelleme başlatılamaz.
        var surum = api.Denetleyici<SurumController>(k2);
        // Durum must report the installed version string "1.20.3".
        Assert.Equal("1.20.3", ((SurumDurumRes)((OkObjectResult)await surum.Durum()).Value!).MevcutSurum);
        // With no key, starting an update gets 400.
        Assert.Equal(400, ((ObjectResult)await surum.Guncelle()).StatusCode);
        // This call goes through the HTTP pipeline with a client from the factory rather than a
        // controller instance, and the route must answer 200.
        var gereksinim = await api.CreateClient().GetAsync("/api/Surum/istemci-gereksinimi");
        Assert.Equal(HttpStatusCode.OK, gereksinim.StatusCode);
    }
}
