/*
 * Manages OdemeTipi records and their payment-provider settings through two services. The
 * inherited CRUD helpers use IOdemeTipiService. The field sw holds an IOdemeSaglayiciServisi that
 * serves the provider catalogue and reads and saves parameters per record id. Catalogue and
 * parameter results go to the client through Ok or MellanexResult. The standard CRUD actions
 * follow the same shape as the other controllers under api/OdemeTipleri.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;

namespace Mellanex.Restoran.API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    public class OdemeTipleriController : MellanexCrudController<OdemeTipiReq, OdemeTipiRes, IOdemeTipiService>
    {
        /// <summary>
        /// The constructor sets this field once. It is the only way the three provider actions
        /// reach IOdemeSaglayiciServisi.
        /// </summary>
        private IOdemeSaglayiciServisi sw;
        /// <summary>
        /// The payment-type service goes to the base class, and the provider service stays here;
        /// each has its own job.
        /// </summary>
        public OdemeTipleriController(IOdemeTipiService servis, IOdemeSaglayiciServisi saglayiciServisi) : base(servis)
        {
            sw = saglayiciServisi;
        }

        /// <summary>
        /// In attribute routing, a literal segment takes precedence over a parameter. GET
        /// api/OdemeTipleri/saglayicilar therefore reaches this action and not Getir with id
        /// "saglayicilar".
        /// </summary>
        [HttpGet("saglayicilar")]
        [AuthorizeDefinition(Menu = "OdemeTipleri", ActionType = ActionType.Reading, Definition = "Listele")]
        public ActionResult Saglayicilar([FromQuery] OdemeTuru? tur)
        {
            // This returns Ok directly rather than going through MellanexResult, so the catalogue
            // call is treated as synchronous and unable to fail in a way the wrapper would handle.
            return Ok(sw.KatalogGetir(tur));
        }

        /// <summary>
        /// Two segments, "{id}/parametreler", keep this route apart from the one-segment "{id}" GET
        /// below.
        /// </summary>
        [HttpGet("{id}/parametreler")]
        [AuthorizeDefinition(Menu = "OdemeTipleri", ActionType = ActionType.Reading, Definition = "Id ile getir")]
        public async Task<ActionResult> Parametreler([FromRoute] Guid id)
        {
            // The id goes to the provider service as is; this action does no lookup of its own to
            // confirm the OdemeTipi exists.
            var sonuc = await sw.ParametreleriGetirAsync(id);
            // MellanexResult turns the service result into the HTTP response, in the same way the
            // base CRUD actions do.
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// This action carries the same AuthorizeDefinition values (Menu, Updating, "Güncelle") as
        /// Guncelle below, and the same RolKisiti.
        /// </summary>
        [HttpPut("{id}/parametreler")]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OdemeTipleri", ActionType = ActionType.Updating, Definition = "Güncelle")]
        public async Task<ActionResult> ParametreleriKaydet([FromRoute] Guid id, [FromBody] OdemeParametreleriReq req)
        {
            // The parameter body is saved against the route id through sw, not through the base
            // CRUD service.
            var sonuc = await sw.ParametreleriKaydetAsync(id, req);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// OData query options are checked against OdemeTipiRes before ListeleAsync applies them.
        /// </summary>
        [HttpGet]
        [AuthorizeDefinition(Menu = "OdemeTipleri", ActionType = ActionType.Reading, Definition = "Listele")]
        public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<OdemeTipiRes> queryOptions) =>
            ListeleAsync(queryOptions);

        [HttpGet("{id}")]
        [AuthorizeDefinition(Menu = "OdemeTipleri", ActionType = ActionType.Reading, Definition = "Id ile getir")]
        public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);

        [HttpPost]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OdemeTipleri", ActionType = ActionType.Writing, Definition = "Ekle")]
        public Task<ActionResult> Ekle([FromBody] OdemeTipiReq req) => EkleAsync(req);

        /// <summary>
        /// A JSON array body is passed in one call to TopluEkleAsync.
        /// </summary>
        [HttpPost("toplu")]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OdemeTipleri", ActionType = ActionType.Writing, Definition = "Toplu ekle")]
        public Task<ActionResult> TopluEkle([FromBody] List<OdemeTipiReq> istekler) => TopluEkleAsync(istekler);

        [HttpPut("{id}")]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OdemeTipleri", ActionType = ActionType.Updating, Definition = "Güncelle")]
        public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] OdemeTipiReq req) => GuncelleAsync(id, req);

        [HttpDelete("{id}")]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OdemeTipleri", ActionType = ActionType.Deleting, Definition = "Sil")]
        public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
    }
}
