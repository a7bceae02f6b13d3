/*
 * Serves two separate backup paths: data-level backup through IVeriYedekServisi (schema, export,
 * inspect, restore by table) and whole-database backup through IVeritabaniYedekServisi (create,
 * restore). Every action names only PersonelRol.Yonetici in RolKisiti, and both restore actions
 * also carry IslemYetkisi "islem.yedek-geri-yukle". An uploaded IFormFile is opened as a stream
 * and passed straight to the service, with each upload action capped at 1 GiB. Downloads return
 * zip bytes under a service-supplied file name. Failures come back through MellanexResult on the
 * data path and as BadRequest with a Mesaj field on the database path.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Application.Dtos.Yedek;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class YedekController : MellanexController
{
    /// <summary>
    /// servis serves the database-level Olustur and GeriYukle, and veriYedek serves the data-level
    /// sema and veri-* actions.
    /// </summary>
    private readonly IVeritabaniYedekServisi servis;
    private readonly IVeriYedekServisi veriYedek;

    public YedekController(IVeritabaniYedekServisi servis, IVeriYedekServisi veriYedek)
    {
        this.servis = servis;
        this.veriYedek = veriYedek;
    }

    [HttpGet("sema")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Yedek semasi", Menu = "Yedek")]
    public async Task<ActionResult> Sema()
    {
        var s = await veriYedek.SemaAsync();
        return MellanexResult(s);
    }

    [HttpPost("veri-al")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Veri yedegi al", Menu = "Yedek")]
    public async Task<ActionResult> VeriAl([FromBody] YedekAlReq req, CancellationToken iptal)
    {
        var s = await veriYedek.AlAsync(req, iptal);
        // A null Result means no archive was produced, so the service response goes back through
        // MellanexResult with whatever it carries. Otherwise the zip bytes are sent with DosyaAdi
        // as the download name.
        if (s.Result == null)
            return MellanexResult(s);

        return File(s.Result.Icerik, "application/zip", s.Result.DosyaAdi);
    }

    /// <summary>
    /// The size limit is 1024 * 1024 * 1024 = 1,073,741,824 bytes (1 GiB) for this request.
    /// </summary>
    [HttpPost("veri-incele")]
    [RolKisiti(PersonelRol.Yonetici)]
    [RequestSizeLimit(1024 * 1024 * 1024)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Veri yedegini incele", Menu = "Yedek")]
    public async Task<ActionResult> VeriIncele(IFormFile arsiv, CancellationToken iptal)
    {
        // await using disposes the upload stream only after InceleAsync has finished, so the
        // service can read it to the end.
        await using var akis = arsiv.OpenReadStream();
        var s = await veriYedek.InceleAsync(akis, iptal);
        return MellanexResult(s);
    }

    [HttpPost("veri-geri-yukle")]
    [RolKisiti(PersonelRol.Yonetici)]
    [IslemYetkisi("islem.yedek-geri-yukle")]
    [RequestSizeLimit(1024 * 1024 * 1024)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Veri yedegini geri yukle", Menu = "Yedek")]
    public async Task<ActionResult> VeriGeriYukle(IFormFile arsiv, [FromForm] string tablolar,
        [FromForm] bool mevcutlariKaldir, CancellationToken iptal)
    {
        // tablolar arrives as one comma-separated form field. Null becomes empty, and blank
        // entries are dropped and the rest trimmed, so " Masalar, ,Urunler " gives ["Masalar",
        // "Urunler"] and an empty field gives an empty list.
        var req = new YedekGeriYukleReq
        {
            Tablolar = (tablolar ?? string.Empty)
                .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .ToList(),
            MevcutlariKaldir = mevcutlariKaldir
        };
        await using var akis = arsiv.OpenReadStream();
        var s = await veriYedek.GeriYukleAsync(akis, req, iptal);
        return MellanexResult(s);
    }

    [HttpPost("olustur")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Yedek")]
    public async Task<ActionResult> Olustur(CancellationToken iptal)
    {
        var yedek = await servis.OlusturAsync(iptal);
        // Missing content counts as a failure even when Basarili is true, so File is never given
        // null bytes. Without a Hata, the fixed message is used.
        if (!yedek.Basarili || yedek.Icerik == null)
            return BadRequest(new { Mesaj = yedek.Hata ?? "Veritabanı yedeği oluşturulamadı." });

        return File(yedek.Icerik, "application/zip", yedek.DosyaAdi);
    }

    [HttpPost("geri-yukle")]
    [RolKisiti(PersonelRol.Yonetici)]
    [IslemYetkisi("islem.yedek-geri-yukle")]
    [RequestSizeLimit(1024 * 1024 * 1024)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Yedek")]
    public async Task<ActionResult> GeriYukle(IFormFile arsiv, CancellationToken iptal)
    {
        // A missing or zero-length upload is rejected before any stream is opened or the service
        // is called.
        if (arsiv == null || arsiv.Length == 0)
            return BadRequest(new { Mesaj = "Yedek arsivinde veritabani dosyasi bulunamadi." });

        await using var akis = arsiv.OpenReadStream();
        var sonuc = await servis.GeriYukleAsync(akis, iptal);
        // Only success gets the fixed confirmation. Otherwise Hata, or a fallback text, is
        // returned as a 400.
        if (!sonuc.Basarili)
            return BadRequest(new { Mesaj = sonuc.Hata ?? "Yedek geri yuklenemedi." });

        return Ok(new { Mesaj = "Yedek geri yüklendi." });
    }
}
