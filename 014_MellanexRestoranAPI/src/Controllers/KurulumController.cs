/*
 * Runs the setup wizard over HTTP. Each action passes its request body to the status service, or
 * to the module-steps service for stock and accounting, and returns the service result. Durum and
 * Yonetici skip the class-level Mellanex scheme requirement, so they work before any account
 * exists. Every other action needs an authenticated caller plus an AuthorizeDefinition entry under
 * the Kurulum menu. Mutfak also checks the license before calling its service, and Stok and
 * Muhasebe add module and role filter attributes on top of the definition check.
 */
using System.Threading.Tasks;

using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Restoran.API.Controllers
{
    /// <summary>
    /// Setup wizard endpoints. Status and first administrator are open to anonymous callers so a
    /// fresh installation with no users can start; every later step needs the Mellanex scheme and a
    /// Kurulum definition.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    public class KurulumController : MellanexController
    {
        /// <summary>
        /// Handles status, the first administrator and the core steps: type, venue, kitchen and
        /// catalog.
        /// </summary>
        readonly IKurulumDurumServisi _durumServisi;
        /// <summary>
        /// Handles only the Stok and Muhasebe steps, kept apart from the status service.
        /// </summary>
        readonly IKurulumModulAdimlari _modulAdimlari;
        /// <summary>
        /// Queried only by Mutfak, to decide whether a kitchen display may be chosen.
        /// </summary>
        readonly ILisansModulDenetleyici _lisansDenetleyici;

        public KurulumController(IKurulumDurumServisi kurulumDurumServisi, IKurulumModulAdimlari modulAdimlari, ILisansModulDenetleyici lisans)
        {
            _durumServisi = kurulumDurumServisi;
            _modulAdimlari = modulAdimlari;
            _lisansDenetleyici = lisans;
        }

        /// <summary>
        /// Kurulum sihirbazının hangi adımda kaldığını döner (oturumsuz çağrılabilir).
        /// </summary>
        [HttpGet("durum")]
        [AllowAnonymous]
        public async Task<IActionResult> Durum()
        {
            // The service result is wrapped in Ok, so this action always answers 200 once the
            // service call returns.
            var sonuc = await _durumServisi.DurumGetirAsync();
            return Ok(sonuc);
        }

        /// <summary>
        /// Sihirbazın ilk adımı: ilk yönetici kullanıcıyı oluşturur (oturumsuz çağrılabilir).
        /// </summary>
        [HttpPost("yonetici")]
        [AllowAnonymous]
        public async Task<ActionResult> Yonetici([FromBody] KurulumYoneticiReq req)
        {
            // Unlike the Ok-wrapped steps, this result goes through MellanexResult, so the result
            // object shapes the response.
            var result = await _durumServisi.IlkYoneticiOlusturAsync(req);
            return this.MellanexResult(result);
        }

        /// <summary>
        /// Calls no service. Reaching the body means authentication and the Listele definition
        /// check both passed, so a client can treat 200 with ok = true as proof that its session is
        /// valid for later steps.
        /// </summary>
        [HttpGet("oturum-denetimi")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Kurulum")]
        public IActionResult OturumDenetimi()
        {
            return Ok(new { ok = true });
        }

        /// <summary>
        /// Needs the Updating definition "Kurulum durumu" rather than the Writing "Ekle" used by
        /// the other setup steps.
        /// </summary>
        [HttpPost("kurulum-turu")]
        [AuthorizeDefinitionAttribute(ActionType = ActionType.Updating, Definition = "Kurulum durumu", Menu = "Kurulum")]
        public async Task<IActionResult> KurulumTuru([FromBody] KurulumTuruReq req)
        {
            var sonuc = await _durumServisi.KurulumTuruKaydetAsync(req);
            return Ok(sonuc);
        }

        [HttpPost("mekan")]
        [AuthorizeDefinitionAttribute(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Kurulum")]
        public async Task<IActionResult> Mekan([FromBody] KurulumMekanReq req)
        {
            var sonuc = await _durumServisi.MekanKurAsync(req);
            return Ok(sonuc);
        }

        [HttpPost("mutfak")]
        [AuthorizeDefinitionAttribute(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Kurulum")]
        public async Task<IActionResult> Mutfak([FromBody] KurulumMutfakReq req)
        {
            // The license is queried only when a KDS is requested, because && short-circuits.
            // Example: KdsKullanilacakMi true with Restoran closed returns 400 and MutfakKurAsync
            // never runs. KdsKullanilacakMi false goes straight to the service whatever the
            // license state.
            if (req.KdsKullanilacakMi && !_lisansDenetleyici.ModulAcikMi(LisansModulu.Restoran))
            {
                // The message tells the user to choose a kitchen receipt printer instead of the
                // display.
                return MellanexResult(new Library.DTO.Common.MellanexResultDto().Set(System.Net.HttpStatusCode.BadRequest,
                    "Mutfak ekranı (KDS) yalnız Restoran modülüyle kullanılabilir; mutfak fişi yazıcısını seçin."));
            }
            var sonuc = await _durumServisi.MutfakKurAsync(req);
            return Ok(sonuc);
        }

        [HttpPost("katalog")]
        [AuthorizeDefinitionAttribute(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Kurulum")]
        public async Task<IActionResult> Katalog([FromBody] KurulumKatalogReq req)
        {
            var sonuc = await _durumServisi.KatalogKurAsync(req);
            return Ok(sonuc);
        }

        /// <summary>
        /// Goes to the module-steps service and carries ModulKisiti for Stok and RolKisiti for
        /// Yonetici on top of the Kurulum definition.
        /// </summary>
        [HttpPost("stok")]
        [ModulKisiti(LisansModulu.Stok)]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinitionAttribute(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Kurulum")]
        public async Task<IActionResult> Stok([FromBody] KurulumStokReq req)
        {
            var sonuc = await _modulAdimlari.StokKurAsync(req);
            return Ok(sonuc);
        }

        /// <summary>
        /// Same shape as Stok, with ModulKisiti naming Muhasebe and the MuhasebeKurAsync call.
        /// </summary>
        [HttpPost("muhasebe")]
        [ModulKisiti(LisansModulu.Muhasebe, LisansModulu.Muhasebe)]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinitionAttribute(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Kurulum")]
        public async Task<IActionResult> Muhasebe([FromBody] KurulumMuhasebeReq req)
        {
            var sonuc = await _modulAdimlari.MuhasebeKurAsync(req);
            return Ok(sonuc);
        }
    }
}
