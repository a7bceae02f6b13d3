/*
 * Serves courier records and live courier activity over HTTP. The standard list, get, add,
 * bulk-add, update and delete actions each delegate to a helper of the generic CRUD base class,
 * which works on the definition service. Status, location and settings actions call a separate
 * courier service and return through MellanexResult. The class-level ModulKisiti(Restoran) and the
 * Mellanex scheme apply to every action, and each action adds its own definition under the
 * Kuryeler menu. Record changes and settings saves carry RolKisiti(Yonetici) alone, while the
 * status, location and settings reads also list the Kurye role.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;

namespace Mellanex.Restoran.API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    [ModulKisiti(LisansModulu.Restoran)]
    public class KuryelerController : MellanexCrudController<KuryeReq, KuryeRes, IKuryeTanimServisi>
    {
        /// <summary>
        /// Used only by the status, location and settings actions; the CRUD actions go through the
        /// base class instead.
        /// </summary>
        private readonly IKuryeServisi _kuryeServisi;

        /// <summary>
        /// The definition service goes to the base constructor, where ListeleAsync, GetirAsync and
        /// the other helpers use it.
        /// </summary>
        public KuryelerController(IKuryeServisi servis, IKuryeTanimServisi tanimServisi) : base(tanimServisi)
        {
            _kuryeServisi = servis;
        }

        /// <summary>
        /// OData query options are bound from the query string and filtered, sorted or paged by the
        /// base helper against KuryeRes.
        /// </summary>
        [HttpGet]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Kuryeler")]
        public Task<ActionResult> Listele(ODataQueryOptions<KuryeRes> queryOptions)
        {
            return ListeleAsync(queryOptions);
        }

        /// <summary>
        /// Literal routes such as durumlar and ayarlar take routing precedence over this parameter
        /// template, so they never reach Getir. A non-Guid id fails binding, and [ApiController]
        /// answers 400.
        /// </summary>
        [HttpGet("{id}")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Kuryeler")]
        public Task<ActionResult> Getir([FromRoute] Guid id)
        {
            return GetirAsync(id);
        }

        [HttpPost]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Kuryeler")]
        public Task<ActionResult> Ekle([FromBody] KuryeReq req)
        {
            return EkleAsync(req);
        }

        [HttpPost("toplu")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "Kuryeler")]
        public Task<ActionResult> TopluEkle([FromBody] List<KuryeReq> istekler)
        {
            // The whole list is handed to the base helper in one call.
            return TopluEkleAsync(istekler);
        }

        [HttpPut("{id}")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Kuryeler")]
        public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] KuryeReq req)
        {
            return GuncelleAsync(id, req);
        }

        [HttpDelete("{id}")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "Kuryeler")]
        public Task<ActionResult> Sil([FromRoute] Guid id)
        {
            return SilAsync(id);
        }

        [HttpGet("durumlar")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Kurye durumlari", Menu = "Kuryeler")]
        [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Kurye)]
        public async Task<ActionResult> Durumlar()
        {
            // Returns the state of all couriers, not one, and Kurye-role callers may read it too.
            var sonuc = await _kuryeServisi.KuryeleriGetirAsync();
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// The id has no [FromRoute], but it binds from the route because its name matches the {id}
        /// segment.
        /// </summary>
        [HttpPost("{id}/durum")]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Kurye durumu", Menu = "Kuryeler")]
        [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Kurye)]
        public async Task<ActionResult> DurumDegistir(Guid id, [FromBody] KuryeDurumReq req)
        {
            var sonuc = await _kuryeServisi.DurumDegistirAsync(id, req);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// Same role set as DurumDegistir, differing only in which courier-service call is made.
        /// </summary>
        [HttpPost("{id}/konum")]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Kurye konumu", Menu = "Kuryeler")]
        [RolKisiti(PersonelRol.Kurye, PersonelRol.Yonetici)]
        public async Task<ActionResult> KonumBildir(Guid id, [FromBody] KuryeKonumReq req)
        {
            var sonuc = await _kuryeServisi.KonumBildirAsync(id, req);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// Shares the ayarlar route with AyarlariKaydet; GET and PUT tell them apart.
        /// </summary>
        [HttpGet("ayarlar")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Kurye ayarlari", Menu = "Kuryeler")]
        [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Kurye)]
        public async Task<ActionResult> Ayarlar()
        {
            var sonuc = await _kuryeServisi.AyarlariGetirAsync();
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// Unlike the settings read, saving is open to Yonetici only.
        /// </summary>
        [HttpPut("ayarlar")]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Kurye ayarlari", Menu = "Kuryeler")]
        [RolKisiti(PersonelRol.Yonetici)]
        public async Task<ActionResult> AyarlariKaydet([FromBody] KuryeAyarReq req)
        {
            var sonuc = await _kuryeServisi.AyarlariKaydetAsync(req);
            return MellanexResult(sonuc);
        }
    }
}
