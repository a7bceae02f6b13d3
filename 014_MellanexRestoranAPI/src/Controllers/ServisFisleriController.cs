/*
 * Exposes service slips under api/ServisFisleri through the generic MellanexCrudController. Its
 * ListeleAsync, GetirAsync, EkleAsync, TopluEkleAsync, GuncelleAsync and SilAsync do the work with
 * the IServisFisiServisi given to the base constructor. Each action here only sets route, role and
 * permission attributes and forwards its arguments unchanged. The class-level
 * OzellikKisiti("stok.servis") applies to every action, on top of authentication.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    [OzellikKisiti("stok.servis")]
    public class ServisFisleriController : MellanexCrudController<ServisFisiReq, ServisFisiRes, IServisFisiServisi>
    {
        /// <summary>
        /// The service is passed straight to the base constructor, and this class declares no field
        /// of its own for it.
        /// </summary>
        public ServisFisleriController(IServisFisiServisi servis) : base(servis)
        {
        }

        [HttpGet]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "ServisFisleri")]
        public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<ServisFisiRes> queryOptions)
        {
            // The OData library binds ODataQueryOptions<ServisFisiRes> from query options such as
            // $filter, $orderby, $top and $skip, written against ServisFisiRes properties. The
            // actions return the base Task directly without async/await, so results and exceptions
            // surface through that same Task.
            return ListeleAsync(queryOptions);
        }

        [HttpGet("{id}")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "ServisFisleri")]
        public Task<ActionResult> Getir([FromRoute] Guid id)
        {
            // {id} is unconstrained here too, so a non-GUID segment fails Guid binding and
            // [ApiController] returns 400.
            return GetirAsync(id);
        }

        [HttpPost]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "ServisFisleri")]
        public Task<ActionResult> Ekle([FromBody] ServisFisiReq req)
        {
            return EkleAsync(req);
        }

        [HttpPost("toplu")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "ServisFisleri")]
        public Task<ActionResult> TopluEkle([FromBody] List<ServisFisiReq> istekler)
        {
            // Accepts a JSON array of ServisFisiReq in one request. What an empty list or a
            // failing item does is decided by the base TopluEkleAsync.
            return TopluEkleAsync(istekler);
        }

        [HttpPut("{id}")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "ServisFisleri")]
        public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] ServisFisiReq req)
        {
            return GuncelleAsync(id, req);
        }

        [HttpDelete("{id}")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "ServisFisleri")]
        public Task<ActionResult> Sil([FromRoute] Guid id)
        {
            return SilAsync(id);
        }
    }
}
