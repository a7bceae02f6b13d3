/*
 * Serves HTTP endpoints for table reservations under api/MasaRezervasyonlari: filtered listing,
 * creating, updating, changing status and cancelling. Each action passes its bound arguments
 * straight to the injected reservation service. It then hands the service's result to
 * MellanexResult, which produces the ActionResult returned to the caller. The controller keeps no
 * state beyond the service reference. Reading is open to any caller who passes the class-level
 * checks, while every writing action is limited to the Yonetici, Kasiyer and Garson roles.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;
using ModelBaglamEnum = Mellanex.Auth.Application.Enums.ActionType;
using ModelBaglamOzelligi = Mellanex.Auth.Application.CustomAttributes.AuthorizeDefinitionAttribute;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// These attributes apply to every action, so the Restoran licence module check and Mellanex
/// authentication gate all five endpoints before any action body runs.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.Restoran)]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class MasaRezervasyonlariController(IMasaRezervasyonServisi servis) : MellanexController
{
    /// <summary>
    /// This class derives from the plain MellanexController, not the CRUD base, so every action
    /// calls the reservation service directly.
    /// </summary>
    readonly IMasaRezervasyonServisi ss = servis;

    /// <summary>
    /// Filtreye uygun masa rezervasyonlarını listeler.
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Listele", ActionType = ModelBaglamEnum.Reading, Menu = "Masalar")]
    [HttpGet]
    public async Task<ActionResult> Listele([FromQuery] DateTime? baslangic, [FromQuery] DateTime? bitis, [FromQuery] Guid? masaId, [FromQuery] MasaRezervasyonDurumu? durum)
    {
        // All four filters are optional query values, and a missing one arrives as null and is
        // passed on as null. For example, a request with only masaId and durum sends baslangic and
        // bitis as null, and the service decides what null means.
        var sonuc = await ss.ListeleAsync(baslangic, bitis, masaId, durum);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Masa rezervasyonu oluşturur.
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Ekle", ActionType = ModelBaglamEnum.Writing, Menu = "Masalar")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson)]
    [HttpPost]
    public async Task<ActionResult> Olustur([FromBody] Application.Dtos.Requests.MasaRezervasyonOlusturReq req)
    {
        // Because of [ApiController], an invalid body is answered with 400 before this line, so
        // the service only sees a request that passed model validation.
        var sonuc = await ss.OlusturAsync(req);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Masa rezervasyonu bilgilerini günceller.
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Güncelle", ActionType = ModelBaglamEnum.Updating, Menu = "Masalar")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson)]
    [HttpPut("{id}")]
    public async Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] Application.Dtos.Requests.MasaRezervasyonGuncelleReq req)
    {
        // The route id picks the reservation and the body carries the new values, and both reach
        // the service unchanged.
        var sonuc = await ss.GuncelleAsync(id, req);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Masa rezervasyonunu tamamla, aktiye çek gibi durum değişimleri yapabilirsiniz.
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Güncelle", ActionType = ModelBaglamEnum.Updating, Menu = "Masalar")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson)]
    [HttpPost("{id}/durum")]
    public async Task<ActionResult> DurumGuncelle([FromRoute] Guid id, [FromBody] Application.Dtos.Requests.MasaRezervasyonDurumReq req)
    {
        // This is a POST on a sub-route rather than a PUT, yet it carries the same Definition,
        // ActionType and Menu values as Guncelle.
        var sonuc = await ss.DurumGuncelleAsync(id, req);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Masa rezervasyonu iptal eder.
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Güncelle", ActionType = ModelBaglamEnum.Updating, Menu = "Masalar")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson)]
    [HttpPost("{id}/iptal")]
    public async Task<ActionResult> Iptal([FromRoute] Guid id)
    {
        // Cancelling sends only the route id with no body, and the service decides what happens to
        // the stored reservation.
        var sonuc = await ss.IptalAsync(id);
        return MellanexResult(sonuc);
    }
}
