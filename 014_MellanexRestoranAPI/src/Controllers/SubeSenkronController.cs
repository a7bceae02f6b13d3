using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Senkron;

namespace Mellanex.Restoran.API.Controllers
{
    /// <summary>
    /// Şube cihazlarının biriktirdiği hareketleri merkeze eşitlediği uç.
    /// Kimlik <c>X-Sube-Lisansi</c> başlığıyla taşınır; geçerliliğe hizmet katmanı bakar.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [AllowAnonymous]
    public class SubeSenkronController : MellanexController
    {
        private readonly ISubeSenkronServisi _senkronServisi;

        /// <summary>
        /// Senkron paketi için istek gövdesi üst sınırı (200 MB).
        /// </summary>
        private const long EnFazlaGovde = 200L * 1024 * 1024;

        /// <summary>
        /// Receives the sync service; no authentication scheme applies to this controller.
        /// </summary>
        public SubeSenkronController(ISubeSenkronServisi servis)
        {
            _senkronServisi = servis;
        }

        /// <summary>
        /// The body limit is raised to EnFazlaGovde, so packets up to 200 MB are accepted instead
        /// of the server default.
        /// </summary>
        [HttpPost]
        [RequestSizeLimit(EnFazlaGovde)]
        public async Task<ActionResult> Esitle([FromHeader(Name = "X-Sube-Lisansi")] string? subeLisansi, [FromBody] SenkronPaketi paket)
        {
            MellanexResultDto<SenkronYaniti> sonuc = await _senkronServisi.MerkezdeUygulaAsync(subeLisansi, paket);
            return MellanexResult(sonuc);
        }
    }
}
