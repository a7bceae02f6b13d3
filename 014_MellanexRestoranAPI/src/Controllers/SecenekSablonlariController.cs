/*
 * Serves option templates under api/SecenekSablonlari, forwarding each request to one
 * ISecenekSablonServisi call and returning its result through MellanexResult. Reads list all
 * templates or fetch one by id. Writes create a template, either from a short request or together
 * with its content, and can update, delete or apply a template, either with a request body or to
 * all products at once. Reads rely only on the class-level authentication, while every write also
 * carries RolKisiti with PersonelRol.Yonetici.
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
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    public class SecenekSablonlariController : MellanexController
    {
        ISecenekSablonServisi _servis;

        public SecenekSablonlariController(ISecenekSablonServisi servis)
        {
            _servis = servis;
        }

        [HttpGet]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "SecenekSablonlari")]
        public async Task<ActionResult> Listele()
        {
            var sonuc = await _servis.TumunuGetirAsync();
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// {id} has no guid constraint here, so any segment matches. A value that is not a GUID
        /// then fails Guid binding, and [ApiController] answers with an automatic 400 before Detay
        /// runs; the same holds for Guncelle, the apply routes and Sil.
        /// </summary>
        [HttpGet("{id}")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "SecenekSablonlari")]
        public async Task<ActionResult> Detay([FromRoute] Guid id)
        {
            var sonuc = await _servis.DetayGetirAsync(id);
            return MellanexResult(sonuc);
        }

        [HttpPost]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "SecenekSablonlari")]
        public async Task<ActionResult> Olustur([FromBody] SecenekSablonOlusturReq req)
        {
            // Olustur binds SecenekSablonOlusturReq, while IcerikleOlustur and Guncelle both bind
            // SecenekSablonKaydetReq. Creating with content therefore uses the same payload shape
            // as an update.
            var sonuc = await _servis.OlusturAsync(req);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// The literal icerik path is a single segment, so it cannot collide with the POST routes
        /// of the form {id}/..., which need two segments.
        /// </summary>
        [HttpPost("icerik")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "SecenekSablonlari")]
        public async Task<ActionResult> IcerikleOlustur([FromBody] SecenekSablonKaydetReq req)
        {
            var sonuc = await _servis.IcerikleOlusturAsync(req);
            return MellanexResult(sonuc);
        }

        [HttpPut("{id}")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "SecenekSablonlari")]
        public async Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] SecenekSablonKaydetReq req)
        {
            var sonuc = await _servis.GuncelleAsync(id, req);
            return MellanexResult(sonuc);
        }

        [HttpPost("{id}/tum-urunlere-uygula")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Şablon uygula", Menu = "SecenekSablonlari")]
        public async Task<ActionResult> TumUrunlereUygula([FromRoute] Guid id)
        {
            // Only the template id is sent, with no body, and the action is tagged Updating.
            // Uygula instead takes a SecenekSablonUygulaReq body and is tagged Writing.
            var sonuc = await _servis.TumUrunlereUygulaAsync(id);
            return MellanexResult(sonuc);
        }

        [HttpPost("{id}/uygula")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Şablon uygula", Menu = "SecenekSablonlari")]
        public async Task<ActionResult> Uygula([FromRoute] Guid id, [FromBody] SecenekSablonUygulaReq req)
        {
            var sonuc = await _servis.UygulaAsync(id, req);
            return MellanexResult(sonuc);
        }

        [HttpDelete("{id}")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "SecenekSablonlari")]
        public async Task<ActionResult> Sil([FromRoute] Guid id)
        {
            // Deletion goes by the route id alone, under the same unconstrained {id} binding rule.
            var sonuc = await _servis.SilAsync(id);
            return MellanexResult(sonuc);
        }
    }
}
