/*
 * Reads and changes key-based system settings under api/SistemAyarlari, forwarding each call to
 * ISistemAyarServisi and wrapping the result with MellanexResult. Listing returns what
 * TumunuGetirAsync yields, while a separate herkese-acik route returns what HerkeseAcikGetirAsync
 * yields. Updates and deletes are further limited by RolKisiti to PersonelRol.Yonetici.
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
    public class SistemAyarlariController : MellanexController
    {
        ISistemAyarServisi _servis;

        public SistemAyarlariController(ISistemAyarServisi servis)
        {
            _servis = servis;
        }

        [HttpGet]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "SistemAyarlari")]
        public async Task<ActionResult> Listele()
        {
            var sonuc = await _servis.TumunuGetirAsync();
            return MellanexResult(sonuc);
        }

        [HttpGet("herkese-acik")]
        [YetkiDenetimiDisi]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Herkese açık ayarlar", Menu = "SistemAyarlari")]
        public async Task<ActionResult> HerkeseAcik()
        {
            // This is the only action here marked YetkiDenetimiDisi. No [AllowAnonymous] is
            // present, so ASP.NET Core's handling of the class-level [Authorize] still applies to
            // it.
            var sonuc = await _servis.HerkeseAcikGetirAsync();
            return MellanexResult(sonuc);
        }

        [HttpPut]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "SistemAyarlari")]
        public async Task<ActionResult> Guncelle([FromBody] SistemAyarGuncelleReq req)
        {
            // The PUT targets the collection root with no route key, so the SistemAyarGuncelleReq
            // body passed to KaydetAsync alone decides which settings change.
            var sonuc = await _servis.KaydetAsync(req);
            return MellanexResult(sonuc);
        }

        [HttpDelete("{anahtar}")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "SistemAyarlari")]
        public async Task<ActionResult> Sil([FromRoute] string anahtar)
        {
            // {anahtar} is an unconstrained string, so any single segment matches. For example,
            // DELETE api/SistemAyarlari/herkese-acik reaches Sil with anahtar set to
            // "herkese-acik", because that literal route is registered for GET only.
            var sonuc = await _servis.SilAsync(anahtar);
            return MellanexResult(sonuc);
        }
    }
}
