/*
 * Exposes HTTP endpoints under api/SatinAlmaSiparisleri for orders handled by ISatinAlmaServisi.
 * Each action makes one service call with its route, query or body values and hands the result to
 * MellanexResult. Read actions list orders, give a summary, run a purchase analysis or fetch one
 * order by id. The write actions create or update an order, or move it through the send, receive,
 * close and cancel steps, each a separate POST on the order's id. The controller keeps no state
 * beyond the injected service and enforces no order among those steps itself.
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
    /// Every action needs the Mellanex authentication scheme and the stock-tracking licence module;
    /// actions that change an order are further limited to Admin, Sistem and StokKontrol roles.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [ModulKisiti(LisansModulu.Stok)]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    public class SatinAlmaSiparisleriController : MellanexController
    {
        /// <summary>
        /// Set once in the constructor; every action passes straight through to the service and
        /// wraps its result with MellanexResult.
        /// </summary>
        ISatinAlmaServisi _servis;

        /// <summary>
        /// The service comes in through constructor injection, so an ISatinAlmaServisi must be
        /// registered in the container or ASP.NET Core cannot build this controller.
        /// </summary>
        public SatinAlmaSiparisleriController(ISatinAlmaServisi servis)
        {
            _servis = servis;
        }

        [HttpGet]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "SatinAlmaSiparisleri")]
        public async Task<ActionResult> Listele([FromQuery] SatinAlmaSorgusu sorgu)
        {
            // [FromQuery] binds SatinAlmaSorgusu's properties from query-string keys by name, and
            // the filled object goes to ListeleAsync unchanged.
            var sonuc = await _servis.ListeleAsync(sorgu);
            return MellanexResult(sonuc);
        }

        [HttpGet("ozet")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Satin alma ozeti", Menu = "SatinAlmaSiparisleri")]
        public async Task<ActionResult> Ozet()
        {
            // Takes no input, so the summary depends only on what OzetAsync reads.
            var sonuc = await _servis.OzetAsync();
            return MellanexResult(sonuc);
        }

        [HttpGet("alim-analizi")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Alim analizi", Menu = "SatinAlmaSiparisleri")]
        public async Task<ActionResult> AlimAnalizi([FromQuery] AlimAnaliziSorgusu sorgu)
        {
            var sonuc = await _servis.AlimAnaliziAsync(sorgu);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// The {id:guid} constraint keeps literal segments such as ozet or alim-analizi from ever
        /// reaching this action. A non-GUID segment simply fails to match this route instead of
        /// causing a binding error.
        /// </summary>
        [HttpGet("{id:guid}")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "SatinAlmaSiparisleri")]
        public async Task<ActionResult> Getir([FromRoute] Guid id)
        {
            var sonuc = await _servis.GetirAsync(id);
            return MellanexResult(sonuc);
        }

        [HttpPost]
        [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "SatinAlmaSiparisleri")]
        public async Task<ActionResult> Olustur([FromBody] SatinAlmaSiparisiReq req)
        {
            // The body is deserialised into SatinAlmaSiparisiReq, the same type Guncelle binds, so
            // creating and updating accept one payload shape.
            var sonuc = await _servis.OlusturAsync(req);
            return MellanexResult(sonuc);
        }

        [HttpPut("{id:guid}")]
        [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "SatinAlmaSiparisleri")]
        public async Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] SatinAlmaSiparisiReq req)
        {
            // The id passed as the first argument comes from the route, not from anything in the
            // body.
            var sonuc = await _servis.GuncelleAsync(id, req);
            return MellanexResult(sonuc);
        }

        [HttpPost("{id:guid}/gonder")]
        [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Satin alma siparisini gonder", Menu = "SatinAlmaSiparisleri")]
        public async Task<ActionResult> Gonder([FromRoute] Guid id)
        {
            // Sending takes no body; the route id is the only thing the service receives.
            var sonuc = await _servis.GonderAsync(id);
            return MellanexResult(sonuc);
        }

        [HttpPost("{id:guid}/teslim-al")]
        [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Satin alma siparisini teslim al", Menu = "SatinAlmaSiparisleri")]
        public async Task<ActionResult> TeslimAl([FromRoute] Guid id, [FromBody] SatinAlmaTeslimReq req)
        {
            // Receiving binds a SatinAlmaTeslimReq body next to the route id, so delivery data
            // travels separately from the order edit payload.
            var sonuc = await _servis.TeslimAlAsync(id, req);
            return MellanexResult(sonuc);
        }

        [HttpPost("{id:guid}/kapat")]
        [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Satin alma siparisini kapat", Menu = "SatinAlmaSiparisleri")]
        public async Task<ActionResult> Kapat([FromRoute] Guid id, [FromBody] SatinAlmaKapatReq req)
        {
            // Kapat and IptalEt bind the same SatinAlmaKapatReq type, so closing and cancelling
            // share one body shape and differ only in the service method called.
            var sonuc = await _servis.KapatAsync(id, req);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// Cancelling is an HTTP POST but is registered as ActionType.Deleting, because the
        /// permission type in AuthorizeDefinition is set independently of the verb.
        /// </summary>
        [HttpPost("{id:guid}/iptal")]
        [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Satin alma siparisini iptal et", Menu = "SatinAlmaSiparisleri")]
        public async Task<ActionResult> IptalEt([FromRoute] Guid id, [FromBody] SatinAlmaKapatReq req)
        {
            var sonuc = await _servis.IptalEtAsync(id, req);
            return MellanexResult(sonuc);
        }
    }
}
