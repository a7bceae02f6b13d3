/*
 * Serves stay (konaklama) operations: the open list, the room rack, a folio by id, adding a
 * movement, and check-out. Each action awaits one IKonaklamaServisi call and turns the returned
 * result into an HTTP response through the MellanexResult helper of the MellanexController base.
 * Every action carries RolKisiti naming PersonelRol.Yonetici, plus its own AuthorizeDefinition.
 * Reads use ActionType.Reading, and the two POST actions use ActionType.Updating.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application;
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
    public class KonaklamalarController : MellanexController
    {
        /// <summary>
        /// Holds the injected service, which is the controller's only dependency.
        /// </summary>
        private IKonaklamaServisi rz;
        public KonaklamalarController(IKonaklamaServisi servis) { rz = servis; }

        /// <summary>
        /// ASP.NET routing ranks the literal segments "acik" and "rack" above the "{id}" parameter,
        /// so GET api/Konaklamalar/rack reaches Rack and not Folyo.
        /// </summary>
        [HttpGet("acik")]
        [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Konaklamalar")]
        public async Task<ActionResult> AcikListe() => MellanexResult(await rz.AcikListeGetirAsync());

        [HttpGet("rack")]
        [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Oda rack", Menu = "Konaklamalar")]
        public async Task<ActionResult> Rack() => MellanexResult(await rz.RackGetirAsync());

        /// <summary>
        /// A non-Guid value here is rejected with 400 by [ApiController] model validation.
        /// </summary>
        [HttpGet("{id}")]
        [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Konaklama folyo", Menu = "Konaklamalar")]
        public async Task<ActionResult> Folyo([FromRoute] Guid id) => MellanexResult(await rz.FolyoGetirAsync(id));

        /// <summary>
        /// Adds a movement to stay id, with the body passed to the service unchanged.
        /// </summary>
        [HttpPost("{id}/hareket")]
        [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Konaklama hareket", Menu = "Konaklamalar")]
        public async Task<ActionResult> Hareket([FromRoute] Guid id, [FromBody] KonaklamaHareketReq req) => MellanexResult(await rz.HareketEkleAsync(id, req));

        /// <summary>
        /// Check-out takes only the route id and no body.
        /// </summary>
        [HttpPost("{id}/cikis")]
        [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Konaklama cikis (check-out)", Menu = "Konaklamalar")]
        public async Task<ActionResult> Cikis([FromRoute] Guid id) => MellanexResult(await rz.CikisYapAsync(id));
    }
}
