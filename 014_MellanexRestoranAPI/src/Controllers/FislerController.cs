/*
 * Exposes receipt printing and related printer actions over HTTP. Each action binds its route and
 * query values, awaits one service call, and passes the result to the inherited MellanexResult to
 * build the response. Only the bill info slip goes through IAdisyonServisi; every other action
 * goes through IFisServisi. Apart from the two injected services the controller holds no state, so
 * its calls can arrive in any order.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;
using Mellanex.Library.Core.API.Controllers.Common;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Every action here also requires the Mellanex authentication scheme. Role limits are set per
/// action, so each new endpoint needs its own RolKisiti.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class FislerController : MellanexController
{
    /// <summary>
    /// Serves the payment, kitchen, preview, end-of-day, cash drawer, test and label actions.
    /// </summary>
    private readonly IFisServisi _fisServisi;
    /// <summary>
    /// Used only by AdisyonFisi.
    /// </summary>
    private readonly IAdisyonServisi _adisyonServisi;

    public FislerController(IFisServisi fisServisi, IAdisyonServisi adisyonServisi)
    {
        _fisServisi = fisServisi;
        _adisyonServisi = adisyonServisi;
    }

    #region Adisyon Poz Fisi

    /// <summary>
    /// Waiters may call this as well as managers and cashiers. yaziciId is optional; when the query
    /// omits it, null is forwarded and BilgiFisiBasAsync decides which printer to use.
    /// </summary>
    [HttpPost("adisyon/{adisyonId}")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson)]
    [AuthorizeDefinition(Definition = "Adisyon fişi yazdır", ActionType = ActionType.Write, Menu = "Fisler")]
    public async Task<ActionResult> AdisyonFisi([FromRoute] Guid adisyonId, [FromQuery] Guid? yaziciId)
    {
        var result = await _adisyonServisi.BilgiFisiBasAsync(adisyonId, yaziciId);
        return MellanexResult(result);
    }

    #endregion

    #region Odeme Fisi

    /// <summary>
    /// Unlike the bill slip, payment receipts leave out the Garson role.
    /// </summary>
    [HttpPost("odeme/{adisyonId}")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer)]
    [AuthorizeDefinition(Definition = "Ödeme fişi yazdır", ActionType = ActionType.Write, Menu = "Fisler")]
    public async Task<ActionResult> OdemeFisi([FromRoute] Guid adisyonId, [FromQuery] Guid? yaziciId)
    {
        var result = await _fisServisi.OdemeFisiBasAsync(adisyonId, yaziciId);
        return MellanexResult(result);
    }

    #endregion


    #region Mutfak Fisi

    [HttpPost("mutfak/{adisyonId}")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson)]
    [AuthorizeDefinition(Definition = "Mutfak fişi yazdır", ActionType = ActionType.Write, Menu = "Fisler")]
    public async Task<ActionResult> MutfakFisi([FromRoute] Guid adisyonId, [FromQuery] Guid? yaziciId)
    {
        var result = await _fisServisi.MutfakFisiBasAsync(adisyonId, yaziciId);
        return MellanexResult(result);
    }

    #endregion

    #region Fis Onizleme

    /// <summary>
    /// This is the only read action here and is served over GET. When the query has no fisTipi it
    /// previews the payment receipt type, so onizleme/{id} behaves the same as
    /// onizleme/{id}?fisTipi=Odeme.
    /// </summary>
    [HttpGet("onizleme/{adisyonId}")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson)]
    [AuthorizeDefinition(Definition = "Fis onizleme", ActionType = ActionType.Read, Menu = "Fisler")]
    public async Task<ActionResult> Onizleme(
        [FromRoute] Guid adisyonId,
        [FromQuery] FisTipi fisTipi = FisTipi.Odeme,
        [FromQuery] Guid? yaziciId = null)
    {
        var result = await _fisServisi.OnizlemeGetirAsync(adisyonId, fisTipi, yaziciId);
        return MellanexResult(result);
    }

    #endregion

    #region Gun Sonu Fisi

    /// <summary>
    /// Keyed by a cash session id rather than a bill. tumFisler is false unless the query sets it,
    /// and both it and yaziciId reach GunSonuFisiBasAsync unchanged.
    /// </summary>
    [HttpPost("gun-sonu/{kasaOturumId}")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer)]
    [AuthorizeDefinition(Definition = "Gun sonu fisi", ActionType = ActionType.Write, Menu = "Fisler")]
    public async Task<ActionResult> GunSonu([FromRoute] Guid kasaOturumId, [FromQuery] bool tumFisler = false, [FromQuery] Guid? yaziciId = null)
    {
        var result = await _fisServisi.GunSonuFisiBasAsync(kasaOturumId, tumFisler, yaziciId);
        return MellanexResult(result);
    }

    #endregion

    #region Para Cekmecesi

    /// <summary>
    /// Has no route id, so the only possible target is the optional yaziciId.
    /// </summary>
    [HttpPost("cekmece")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer)]
    [AuthorizeDefinition(Definition = "Para cekmecesini ac", ActionType = ActionType.Write, Menu = "Fisler")]
    public async Task<ActionResult> ParaCekmecesiniAc([FromQuery] Guid? yaziciId = null)
    {
        var result = await _fisServisi.ParaCekmecesiniAcAsync(yaziciId);
        return MellanexResult(result);
    }

    #endregion

    #region Deneme Fisi

    /// <summary>
    /// Here the printer id is a required route segment rather than an optional query value, and
    /// only managers may call it.
    /// </summary>
    [HttpPost("deneme/{yaziciId}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Definition = "Yazici deneme fişi", ActionType = ActionType.Write, Menu = "Fisler")]
    public async Task<ActionResult> Deneme([FromRoute] Guid yaziciId)
    {
        var result = await _fisServisi.DenemeFisiBasAsync(yaziciId);
        return MellanexResult(result);
    }

    #endregion

    #region Etiket

    /// <summary>
    /// adet falls back to 1 when omitted. It reaches EtiketYazdirAsync without any check in this
    /// method, so range rules for the count live in the service.
    /// </summary>
    [HttpPost("etiket/{urunId}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Definition = "Barkod etiketi yazdır", ActionType = ActionType.Write, Menu = "Fisler")]
    public async Task<ActionResult> EtiketYazdir([FromRoute] Guid urunId, [FromQuery] int adet = 1, [FromQuery] Guid? yaziciId = null)
    {
        var result = await _fisServisi.EtiketYazdirAsync(urunId, adet, yaziciId);
        return MellanexResult(result);
    }

    #endregion
}
