/*
 * Exposes stock transfers over HTTP: listing, fetching one, sending, receiving and cancelling.
 * Each action awaits one call on the injected transfer service and passes the returned result
 * object to MellanexResult, which builds the HTTP reply. The controller keeps no state of its own
 * beyond that service reference. The three write actions add a role restriction on top of the
 * class-level scheme and module checks. Every action also declares its permission kind and menu
 * name for the authorization metadata.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers
{
    /// <summary>
    /// Transfer endpoints need the Mellanex scheme and a license with the stock module; every
    /// action only forwards to the service and wraps its result, so rules on status and branch live
    /// in the service.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    [ModulKisiti(LisansModulu.Stok)]
    public class StokTransferleriController : MellanexController
    {
        /// <summary>
        /// Set once in the constructor and read by every action; it is the only dependency the
        /// controller uses.
        /// </summary>
        private readonly IStokTransferServisi _stokTransferServisi;

        public StokTransferleriController(IStokTransferServisi servis)
        {
            _stokTransferServisi = servis;
        }

        /// <summary>
        /// Both query values go to ListeleAsync unchanged. An omitted durum arrives as null and an
        /// omitted gelenler as false. How null and each flag value filter the list is decided by
        /// the service.
        /// </summary>
        [HttpGet]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "StokTransferleri")]
        public async Task<ActionResult> Listele([FromQuery] StokTransferDurumu? durum, [FromQuery] bool gelenler = false)
        {
            MellanexResultDto<IEnumerable<StokTransferRes>> sonuc = await _stokTransferServisi.ListeleAsync(durum, gelenler);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// The guid route constraint means a segment that is not a GUID never matches this action,
        /// so no malformed id reaches GetirAsync.
        /// </summary>
        [HttpGet("{id:guid}")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "StokTransferleri")]
        public async Task<ActionResult> Getir(Guid id)
        {
            MellanexResultDto<StokTransferRes> sonuc = await _stokTransferServisi.GetirAsync(id);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// A POST to the collection root creates and sends a transfer from the request body, and
        /// the service's result object becomes the reply as is.
        /// </summary>
        [HttpPost]
        [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Stok transferi gonder", Menu = "StokTransferleri")]
        public async Task<ActionResult> Gonder([FromBody] StokTransferReq req)
        {
            MellanexResultDto<StokTransferRes> sonuc = await _stokTransferServisi.GonderAsync(req);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// The transfer id comes from the route and the receipt details from the body, and both go
        /// to TeslimAlAsync together; the teslim-al suffix keeps this POST apart from Gonder.
        /// </summary>
        [HttpPost("{id:guid}/teslim-al")]
        [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Stok transferini teslim al", Menu = "StokTransferleri")]
        public async Task<ActionResult> TeslimAl(Guid id, [FromBody] StokTransferTeslimReq req)
        {
            MellanexResultDto<StokTransferRes> sonuc = await _stokTransferServisi.TeslimAlAsync(id, req);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// Cancelling is a POST to an iptal sub-path rather than an HTTP DELETE, yet it is
        /// registered with the Deleting permission kind.
        /// </summary>
        [HttpPost("{id:guid}/iptal")]
        [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Yonetici, PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Stok transferini iptal et", Menu = "StokTransferleri")]
        public async Task<ActionResult> IptalEt(Guid id)
        {
            MellanexResultDto<StokTransferRes> sonuc = await _stokTransferServisi.IptalEtAsync(id);
            return MellanexResult(sonuc);
        }
    }
}
