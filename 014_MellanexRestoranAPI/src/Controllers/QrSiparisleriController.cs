/*
 * Serves the staff side of orders placed from the customer QR menu: listing pending orders,
 * fetching one by id, approving or rejecting it, issuing a waiter token and answering a waiter
 * call. Each action passes its route, query and body values unchanged to the injected order
 * service and wraps the result with MellanexResult, so the controller itself holds no state and
 * does no validation. The two read actions carry no role attribute, while every write action is
 * limited to Yonetici, Kasiyer and Garson.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers
{
    /// <summary>
    /// The licence and scheme attributes sit on the class, so they apply to every order action, and
    /// these endpoints depend on the same QrMenu licence module as the QR menu controller.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [ModulKisitiAttribute(LisansModulu.QrMenu)]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    public class QrSiparisleriController : MellanexController
    {
        /// <summary>
        /// Set once in the constructor by dependency injection and used by every action.
        /// </summary>
        IQrSiparisServisi qrSiparisServisi;

        public QrSiparisleriController(IQrSiparisServisi servis)
        {
            qrSiparisServisi = servis;
        }

        /// <summary>
        /// Müşteri QR menüden gelen bekleyen siparişleri listeler.
        /// </summary>
        /// <returns>Sipariş listesi döner.</returns>
        [HttpGet("bekleyenler")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "QrMenu")]
        public async Task<ActionResult> Bekleyenler()
        {
            var sonuc = await qrSiparisServisi.BekleyenleriGetirAsync();
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// QR müşteri siparişini id ile getirir.
        /// </summary>
        /// <returns>Sipariş yanıtı döner.</returns>
        [HttpGet("{id:guid}")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "QrMenu")]
        public async Task<ActionResult> Getir([FromRoute] Guid id)
        {
            // The {id:guid} route constraint means a non-GUID segment never matches this action,
            // so the service only sees parsed GUIDs.
            var sonuc = await qrSiparisServisi.GetirAsync(id);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// QR müşteri siparişini onaylar.
        /// </summary>
        /// <returns>Güncel sipariş yanıtı döner.</returns>
        [HttpPost("{id}/onayla")]
        [RolKisitiAttribute(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "QrMenu")]
        public async Task<ActionResult> Onayla([FromRoute] Guid id, [FromBody] QrSiparisOnayReq? req = null)
        {
            // The routes for approving and rejecting use {id} without a constraint, so a non-GUID
            // id fails model binding here, and [ApiController] answers that with a 400 before the
            // service is called. The body is optional, so approval can be sent without one and the
            // service then receives null.
            var sonuc = await qrSiparisServisi.OnaylaAsync(id, req);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// QR müşteri siparişini reddeder.
        /// </summary>
        /// <returns>Güncel sipariş yanıtı döner.</returns>
        [HttpPost("{id}/reddet")]
        [RolKisitiAttribute(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "QrMenu")]
        public async Task<ActionResult> Reddet([FromRoute] Guid id, [FromBody] QrSiparisRedReq req)
        {
            // Unlike approval, the reject request body is not nullable and has no default, so a
            // reason object is expected.
            var sonuc = await qrSiparisServisi.ReddetAsync(id, req);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// Garson için QR sipariş jetonu üretir.
        /// </summary>
        /// <returns>Jeton yanıtı döner.</returns>
        [HttpPost("garson-jetonu")]
        [RolKisitiAttribute(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "QrMenu")]
        public async Task<ActionResult> GarsonJetonu([FromBody] QrGarsonJetonReq req)
        {
            var sonuc = await qrSiparisServisi.GarsonJetonuUretAsync(req);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// Garson çağrısını karşılar.
        /// </summary>
        /// <param name="cagriId">Çağrı kimliği.</param>
        /// <param name="masaNo">Masa numarası.</param>
        /// <returns>Karşılama sonucu döner.</returns>
        [HttpPost("garson-cagrisi/{cagriId}/karsila")]
        [RolKisitiAttribute(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "QrMenu")]
        public async Task<ActionResult> GarsonCagrisiKarsila([FromRoute] string cagriId, [FromQuery] string masaNo)
        {
            // The call id comes from the route and the table number from the query string, and
            // both reach the service as plain strings.
            var sonuc = await qrSiparisServisi.GarsonCagrisiKarsilaAsync(cagriId, masaNo);
            return MellanexResult(sonuc);
        }
    }
}
