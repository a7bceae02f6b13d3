/*
 * Serves the stock movement, analysis, count and report endpoints by sending each action to one of
 * three injected services. Analysis queries go to IStokAnalizServisi. Listing, critical levels and
 * the recording of movements and counts go to IStokServisi. Date-ranged reports and count history
 * go to IStokRaporServisi. Every action awaits one service call and hands its result to
 * MellanexResult from the MellanexController base, so status codes and body shape are set there
 * and in the services. The only state is the three service references set in the constructor.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Application.Dtos.Stok;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;
using Microsoft.AspNetCore.OData.Query;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// These attributes apply to every action under api/StokHareketleri, on top of each action's own
/// RolKisiti and AuthorizeDefinition.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.Stok)]
[StokMiktariGizle]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class StokHareketleriController : MellanexController
{
    private IStokAnalizServisi _stokAnalizServisi;
    private readonly IStokServisi _stokServisi;
    private readonly IStokRaporServisi _stokRaporServisi;

    /// <summary>
    /// The container supplies the three services; each is stored unchanged and none is null-checked
    /// here.
    /// </summary>
    public StokHareketleriController(IStokServisi stokServisi, IStokRaporServisi stokRaporServisi, IStokAnalizServisi stokAnalizServisi)
    {
        _stokAnalizServisi = stokAnalizServisi;
        _stokServisi = stokServisi;
        _stokRaporServisi = stokRaporServisi;
    }

    /// <summary>
    /// Analiz and SiparisOnerisi take the same StokAnalizSorgusu, bound from query-string keys that
    /// match its property names, so one set of parameters serves both calls.
    /// </summary>
    [HttpGet("analiz")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Stok analizi", Menu = "StokHareketleri")]
    public async Task<ActionResult> Analiz([FromQuery] StokAnalizSorgusu sorgu)
    {
        var sonuc = await _stokAnalizServisi.AnalizAsync(sorgu);
        return MellanexResult(sonuc);
    }

    [HttpGet("siparis-onerisi")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Stok sipariş önerisi", Menu = "StokHareketleri")]
    public async Task<ActionResult> SiparisOnerisi([FromQuery] StokAnalizSorgusu sorgu)
    {
        var sonuc = await _stokAnalizServisi.SiparisOnerisiAsync(sorgu);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// The :guid constraint means a non-Guid segment matches no route and yields 404, not the 400
    /// that a binding failure would give.
    /// </summary>
    [HttpGet("partiler/{stokKalemId:guid}")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Stok partileri", Menu = "StokHareketleri")]
    public async Task<ActionResult> Partiler(Guid stokKalemId)
    {
        var sonuc = await _stokAnalizServisi.PartilerAsync(stokKalemId);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// The barcode is taken as a raw path string and passed to BarkodlaBulAsync without any format
    /// check.
    /// </summary>
    [HttpGet("barkod/{barkod}")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Stok barkod sorgusu", Menu = "StokHareketleri")]
    public async Task<ActionResult> Barkod(string barkod)
    {
        var sonuc = await _stokAnalizServisi.BarkodlaBulAsync(barkod);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Listele, KritikSeviyedekiler and SayimListesi carry no RolKisiti, unlike every other action
    /// here, so only the class-level restrictions apply to them. The OData options are bound from
    /// the query string against StokHareketRes and handed to GetAllAsync.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "StokHareketleri")]
    public async Task<ActionResult> Listele(ODataQueryOptions<StokHareketRes> queryOptions)
    {
        var sonuc = await _stokServisi.GetAllAsync(queryOptions);
        return MellanexResult(sonuc);
    }

    [HttpGet("kritik")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Kritik seviyedeki stoklar", Menu = "StokHareketleri")]
    public async Task<ActionResult> KritikSeviyedekiler()
    {
        var sonuc = await _stokServisi.KritikSeviyedekileriGetirAsync();
        return MellanexResult(sonuc);
    }

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Stok hareketi olustur", Menu = "StokHareketleri")]
    public async Task<ActionResult> Ekle([FromBody] StokHareketReq req)
    {
        var sonuc = await _stokServisi.HareketOlusturAsync(req);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Both dates are optional: a missing query value binds as null and is passed on unchanged, so
    /// any default range is decided inside GetirAsync.
    /// </summary>
    [HttpGet("rapor")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Stok raporu", Menu = "StokHareketleri")]
    public async Task<ActionResult> Rapor(
        [FromQuery] DateTime? baslangicTarihi,
        [FromQuery] DateTime? bitisTarihi)
    {
        var sonuc = await _stokRaporServisi.GetirAsync(baslangicTarihi, bitisTarihi);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Same nullable date binding as Rapor, forwarded to SayimGecmisiAsync.
    /// </summary>
    [HttpGet("sayimlar")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Sayim gecmisi", Menu = "StokHareketleri")]
    public async Task<ActionResult> SayimGecmisi(
        [FromQuery] DateTime? baslangicTarihi,
        [FromQuery] DateTime? bitisTarihi)
    {
        var sonuc = await _stokRaporServisi.SayimGecmisiAsync(baslangicTarihi, bitisTarihi);
        return MellanexResult(sonuc);
    }

    [HttpGet("sayimlar/{sayimId:guid}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Sayim detayi", Menu = "StokHareketleri")]
    public async Task<ActionResult> SayimDetayi(Guid sayimId)
    {
        var sonuc = await _stokRaporServisi.SayimDetayiAsync(sayimId);
        return MellanexResult(sonuc);
    }

    [HttpGet("sayim-listesi")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Sayim listesi", Menu = "StokHareketleri")]
    public async Task<ActionResult> SayimListesi()
    {
        var sonuc = await _stokServisi.SayimListesiGetirAsync();
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// TopluSayim and Sayim differ only in body type and target: StokTopluSayimReq goes to
    /// TopluSayimGirAsync and StokSayimReq goes to SayimGirAsync.
    /// </summary>
    [HttpPost("sayim/toplu")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu sayim gir", Menu = "StokHareketleri")]
    public async Task<ActionResult> TopluSayim([FromBody] StokTopluSayimReq req)
    {
        var sonuc = await _stokServisi.TopluSayimGirAsync(req);
        return MellanexResult(sonuc);
    }

    [HttpPost("sayim")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Stok sayimi gir", Menu = "StokHareketleri")]
    public async Task<ActionResult> Sayim([FromBody] StokSayimReq req)
    {
        var sonuc = await _stokServisi.SayimGirAsync(req);
        return MellanexResult(sonuc);
    }
}
