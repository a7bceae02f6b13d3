/*
 * Exposes combo component records as REST endpoints. Each HTTP verb maps to one protected CRUD
 * helper of the MellanexCrudController base, which receives the injected IKomboBilesenService
 * through the constructor. Every action needs a caller authenticated under the "Mellanex" scheme
 * and a matching AuthorizeDefinition entry. Create, update and delete also carry RolKisiti for
 * PersonelRol.Yonetici, so reads are open to more roles than writes. The controller keeps no state
 * of its own.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Auth.Application;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers
{
    /// <summary>
    /// "[controller]" resolves to the class name minus "Controller", so the routes live under
    /// api/KomboBilesenler.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    public class KomboBilesenlerController : MellanexCrudController<KomboBilesenReq, KomboBilesenRes, IKomboBilesenService>
    {
        public KomboBilesenlerController(IKomboBilesenService servis) : base(servis)
        {
        }

        /// <summary>
        /// The OData options are typed against the response DTO, so client query terms refer to
        /// KomboBilesenRes members; they go unchanged to the base ListeleAsync.
        /// </summary>
        [HttpGet]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "KomboBilesenleri")]
        public Task<ActionResult> Listele(ODataQueryOptions<KomboBilesenRes> queryOptions)
        {
            return ListeleAsync(queryOptions);
        }

        /// <summary>
        /// An id that is not a Guid fails binding, and [ApiController] answers 400 before
        /// GetirAsync runs.
        /// </summary>
        [HttpGet("{id}")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "KomboBilesenleri")]
        public Task<ActionResult> Getir([FromRoute] Guid id)
        {
            return GetirAsync(id);
        }

        [HttpPost]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "KomboBilesenleri")]
        public Task<ActionResult> Ekle([FromBody] KomboBilesenReq req)
        {
            return EkleAsync(req);
        }

        /// <summary>
        /// The id comes from the route, not from the request body.
        /// </summary>
        [HttpPut("{id}")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "KomboBilesenleri")]
        public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] KomboBilesenReq req)
        {
            return GuncelleAsync(id, req);
        }

        [HttpDelete("{id}")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "KomboBilesenleri")]
        public Task<ActionResult> Sil([FromRoute] Guid id)
        {
            return SilAsync(id);
        }
    }
}
