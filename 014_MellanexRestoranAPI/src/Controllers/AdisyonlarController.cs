/*
 * Exposes every operation on an adisyon over HTTP as a thin pass-through: each action binds route,
 * query or body values, awaits exactly one IAdisyonServisi method with them, and hands the outcome
 * to MellanexResult. The controller holds no state of its own beyond the injected service, so
 * ordering rules between calls (opening before adding kalemler, paying before closing) live in the
 * service, not here. Access is layered per action: the AuthorizeDefinition menu entry, a RolKisiti
 * role list on most actions, and an IslemYetkisi key on the most sensitive ones. Routes split into
 * adisyon-scoped ({id}), kalem-scoped (kalemler/{kalemId}) and ödeme-scoped (odemeler/{odemeId})
 * paths.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Every action requires the "Mellanex" authentication scheme and wraps the service outcome through
/// MellanexResult, so status mapping is decided there and not per action.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class AdisyonlarController(IAdisyonServisi adisyonServisi) : MellanexController
{
    /// <summary>
    /// The ODataQueryOptions are bound from the query string against AdisyonRes and passed to
    /// GetAllAsync unapplied, so filtering, ordering and paging are done by the service. This
    /// action carries no RolKisiti.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Adisyonlar")]
    public async Task<ActionResult> Listele(ODataQueryOptions<AdisyonRes> queryOptions)
        => MellanexResult(await adisyonServisi.GetAllAsync(queryOptions));

    /// <summary>
    /// Endpoint routing ranks the literal "acik" segment above the "{id}" parameter, so GET
    /// api/adisyonlar/acik reaches this action rather than Getir. Renaming either route can change
    /// which action wins.
    /// </summary>
    [HttpGet("acik")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Acik adisyonlar", Menu = "Adisyonlar")]
    public async Task<ActionResult> AcikAdisyonlar()
        => MellanexResult(await adisyonServisi.AcikAdisyonlariGetirAsync());

    /// <summary>
    /// The {id} route has no Guid constraint, but the parameter is a Guid, so a malformed value
    /// fails model binding and [ApiController] answers 400 before the service is called.
    /// </summary>
    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Adisyonlar")]
    public async Task<ActionResult> Getir([FromRoute] Guid id) => MellanexResult(await adisyonServisi.GetByIdAsync(id));

    /// <summary>
    /// Same id binding as Getir but calls DetayGetirAsync, so the response shape comes from that
    /// service method, not GetByIdAsync.
    /// </summary>
    [HttpGet("{id}/detay")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Adisyon detayi", Menu = "Adisyonlar")]
    public async Task<ActionResult> Detay([FromRoute] Guid id)
        => MellanexResult(await adisyonServisi.DetayGetirAsync(id));

    /// <summary>
    /// The new adisyon is described only by the request body, which the service receives as is; no
    /// id comes from the route.
    /// </summary>
    [HttpPost("ac")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Adisyon ac", Menu = "Adisyonlar")]
    public async Task<ActionResult> Ac([FromBody] AdisyonAcReq req)
        => MellanexResult(await adisyonServisi.AcAsync(req));

    /// <summary>
    /// The phone number is read from the query string (?telefon=...) and forwarded without trimming
    /// or checks here, so any normalisation is done by PaketMusteriGetirAsync.
    /// </summary>
    [HttpGet("paket-musteri")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Telefonla paket müşteri bilgisi getir", Menu = "Adisyonlar")]
    public async Task<ActionResult> PaketMusteri([FromQuery] string telefon)
        => MellanexResult(await adisyonServisi.PaketMusteriGetirAsync(telefon));

    /// <summary>
    /// Adds one kalem to the adisyon named in the route; the route id and the body are passed
    /// separately, so the body needs no adisyon id.
    /// </summary>
    [HttpPost("{id}/kalemler")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Adisyona kalem ekle", Menu = "Adisyonlar")]
    public async Task<ActionResult> KalemEkle([FromRoute] Guid id, [FromBody] AdisyonKalemEkleReq req)
        => MellanexResult(await adisyonServisi.KalemEkleAsync(id, req));

    /// <summary>
    /// The body is a JSON array of the same request type KalemEkle takes; an empty array is
    /// forwarded to the service unchanged.
    /// </summary>
    [HttpPost("{id}/kalemler/toplu")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Adisyona kalemleri toplu ekle", Menu = "Adisyonlar")]
    public async Task<ActionResult> KalemleriTopluEkle([FromRoute] Guid id, [FromBody] List<AdisyonKalemEkleReq> kalemler)
        => MellanexResult(await adisyonServisi.KalemleriTopluEkleAsync(id, kalemler));

    /// <summary>
    /// Customer details are changed through POST rather than PUT or PATCH, like every other update
    /// in this controller.
    /// </summary>
    [HttpPost("{id}/musteri")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Adisyon kalemi miktarını değiştir", Menu = "Adisyonlar")]
    public async Task<ActionResult> MusteriBilgisi([FromRoute] Guid id, [FromBody] AdisyonMusteriReq req)
        => MellanexResult(await adisyonServisi.MusteriBilgisiGuncelleAsync(id, req));

    /// <summary>
    /// This route and the other kalemler/{kalemId} routes carry no adisyon id, so the service must
    /// find the owning adisyon from the kalem id alone.
    /// </summary>
    [HttpPost("kalemler/{kalemId}/miktar")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Adisyon kalemi miktarını değiştir", Menu = "Adisyonlar")]
    public async Task<ActionResult> KalemMiktar([FromRoute] Guid kalemId, [FromBody] KalemMiktarReq req)
        => MellanexResult(await adisyonServisi.KalemMiktarGuncelleAsync(kalemId, req));

    /// <summary>
    /// Forwards the note body for one kalem; like KalemMiktar it is addressed by kalem id only.
    /// </summary>
    [HttpPost("kalemler/{kalemId}/not")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Adisyon kalemi miktarını değiştir", Menu = "Adisyonlar")]
    public async Task<ActionResult> KalemNot([FromRoute] Guid kalemId, [FromBody] KalemNotReq req)
        => MellanexResult(await adisyonServisi.KalemNotuGuncelleAsync(kalemId, req));

    /// <summary>
    /// Takes no body: the whole adisyon id is sent and the service decides which kalemler are sent
    /// to the kitchen.
    /// </summary>
    [HttpPost("{id}/mutfaga-gonder")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Bekleyen kalemleri mutfaga gonder", Menu = "Adisyonlar")]
    public async Task<ActionResult> MutfagaGonder([FromRoute] Guid id)
        => MellanexResult(await adisyonServisi.MutfagaGonderAsync(id));

    /// <summary>
    /// Unlike the kalem edits above, Garson is left out of RolKisiti and an IslemYetkisi key is
    /// added, so cancelling a kalem is gated twice.
    /// </summary>
    [HttpPost("kalemler/{kalemId}/iptal")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Adisyon kalemini iptal et", Menu = "Adisyonlar")]
    [IslemYetkisi("islem.kalem-iptal")]
    public async Task<ActionResult> KalemIptal([FromRoute] Guid kalemId, [FromBody] KalemDurumDegistirReq req)
        => MellanexResult(await adisyonServisi.KalemIptalEtAsync(kalemId, req));

    /// <summary>
    /// Shares KalemDurumDegistirReq with KalemIptal, Iptal and OdemeIptal, and uses the same role
    /// list and a separate IslemYetkisi key.
    /// </summary>
    [HttpPost("kalemler/{kalemId}/ikram")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Adisyon kalemini ikram et", Menu = "Adisyonlar")]
    [IslemYetkisi("islem.ikram")]
    public async Task<ActionResult> KalemIkram([FromRoute] Guid kalemId, [FromBody] KalemDurumDegistirReq req)
        => MellanexResult(await adisyonServisi.KalemIkramEtAsync(kalemId, req));

    /// <summary>
    /// Garson is allowed here by RolKisiti, yet the IslemYetkisi key still applies, so a table move
    /// may still be refused for a user whose role is listed.
    /// </summary>
    [HttpPost("{id}/masa-transfer")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Adisyonu baska masaya tasi", Menu = "Adisyonlar")]
    [IslemYetkisi("islem.masa-transfer")]
    public async Task<ActionResult> MasaTransfer([FromRoute] Guid id, [FromBody] MasaTransferReq req)
        => MellanexResult(await adisyonServisi.MasaTransferEtAsync(id, req));

    /// <summary>
    /// Adds a table to an existing adisyon; the reverse is MasaAyir, which removes one by its id.
    /// </summary>
    [HttpPost("{id}/masalar")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Adisyona masa ekle (masa birlestir)", Menu = "Adisyonlar")]
    public async Task<ActionResult> MasaEkle([FromRoute] Guid id, [FromBody] MasaEkleReq req)
        => MellanexResult(await adisyonServisi.MasaEkleAsync(id, req));

    /// <summary>
    /// The only HttpDelete in the controller, and both ids come from the route, so no body is read.
    /// </summary>
    [HttpDelete("{id}/masalar/{masaId}")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Adisyondan masa ayir", Menu = "Adisyonlar")]
    public async Task<ActionResult> MasaAyir([FromRoute] Guid id, [FromRoute] Guid masaId)
        => MellanexResult(await adisyonServisi.MasaAyirAsync(id, masaId));

    /// <summary>
    /// The route id is the adisyon that receives the merge; the other adisyon is named in the
    /// request body.
    /// </summary>
    [HttpPost("{id}/birlestir")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Iki adisyonu birlestir", Menu = "Adisyonlar")]
    public async Task<ActionResult> Birlestir([FromRoute] Guid id, [FromBody] AdisyonBirlestirReq req)
        => MellanexResult(await adisyonServisi.AdisyonBirlestirAsync(id, req));

    /// <summary>
    /// Discounts are kept to Kasiyer and Yonetici, and the "islem.indirim" key here is reused by
    /// KampanyaUygula, so granting it enables both.
    /// </summary>
    [HttpPost("{id}/indirim")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Adisyona indirim uygula", Menu = "Adisyonlar")]
    [IslemYetkisi("islem.indirim")]
    public async Task<ActionResult> Indirim([FromRoute] Guid id, [FromBody] IndirimUygulaReq req)
        => MellanexResult(await adisyonServisi.IndirimUygulaAsync(id, req));

    /// <summary>
    /// A read endpoint that still has RolKisiti, unlike the other GET actions; the campaign
    /// evaluation itself is done in KampanyalariDegerlendirAsync.
    /// </summary>
    [HttpGet("{id}/kampanyalar")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Adisyona uygulanabilir kampanyalar", Menu = "Adisyonlar")]
    public async Task<ActionResult> Kampanyalar([FromRoute] Guid id)
        => MellanexResult(await adisyonServisi.KampanyalariDegerlendirAsync(id));

    /// <summary>
    /// Both ids come from the route, and campaign application is gated by the same IslemYetkisi key
    /// as manual discounts.
    /// </summary>
    [HttpPost("{id}/kampanya/{kampanyaId}")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Adisyona kampanya uygula", Menu = "Adisyonlar")]
    [IslemYetkisi("islem.indirim")]
    public async Task<ActionResult> KampanyaUygula([FromRoute] Guid id, [FromRoute] Guid kampanyaId)
        => MellanexResult(await adisyonServisi.KampanyaUygulaAsync(id, kampanyaId));

    /// <summary>
    /// Has no body and no IslemYetkisi, and Garson is allowed, unlike Iptal, which takes a request
    /// body and an operation key.
    /// </summary>
    [HttpPost("{id}/bos-iptal")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Bos adisyon kapatma", Menu = "Adisyonlar")]
    public async Task<ActionResult> BosIptal([FromRoute] Guid id)
        => MellanexResult(await adisyonServisi.BosAdisyonIptalEtAsync(id));

    /// <summary>
    /// Full cancellation needs both the restricted role list and the "islem.adisyon-iptal" key, and
    /// forwards a KalemDurumDegistirReq body to IptalEtAsync.
    /// </summary>
    [HttpPost("{id}/iptal")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Adisyonu iptal et", Menu = "Adisyonlar")]
    [IslemYetkisi("islem.adisyon-iptal")]
    public async Task<ActionResult> Iptal([FromRoute] Guid id, [FromBody] KalemDurumDegistirReq req)
        => MellanexResult(await adisyonServisi.IptalEtAsync(id, req));

    /// <summary>
    /// Takes only the id; whether the balance allows closing is judged by KapatAsync, not by this
    /// action.
    /// </summary>
    [HttpPost("{id}/kapat")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Sifir bakiyeli adisyonu kapat", Menu = "Adisyonlar")]
    public async Task<ActionResult> Kapat([FromRoute] Guid id)
        => MellanexResult(await adisyonServisi.KapatAsync(id));

    /// <summary>
    /// Filed under the "Odemeler" menu rather than "Adisyonlar", so permission to take a payment is
    /// granted separately from the adisyon actions.
    /// </summary>
    [HttpPost("{id}/odeme")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ödeme al", Menu = "Odemeler")]
    public async Task<ActionResult> OdemeAl([FromRoute] Guid id, [FromBody] OdemeAlReq req)
        => MellanexResult(await adisyonServisi.OdemeAlAsync(id, req));

    /// <summary>
    /// Addressed by payment id alone, with no adisyon id in the route, and gated by both the
    /// restricted role list and its own IslemYetkisi key.
    /// </summary>
    [HttpPost("odemeler/{odemeId}/iptal")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Odemeyi iptal et", Menu = "Odemeler")]
    [IslemYetkisi("islem.odeme-iptal")]
    public async Task<ActionResult> OdemeIptal([FromRoute] Guid odemeId, [FromBody] KalemDurumDegistirReq req)
        => MellanexResult(await adisyonServisi.OdemeIptalEtAsync(odemeId, req));
}
