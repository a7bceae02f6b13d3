/*
 * Serves IKurServisi data with no authentication: all entries at GET api/Kurlar, or one entry by
 * code. The request's cancellation token is passed through to the service.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Restoran.Application.Abstractions.Services;

namespace Mellanex.Restoran.API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [AllowAnonymous]
    public class KurlarController : ControllerBase
    {
        private IKurServisi sb;
        public KurlarController(IKurServisi kurServisi) { sb = kurServisi; }

        [HttpGet]
        public async Task<ActionResult> Tumu(CancellationToken iptal) => Ok(await sb.TumKurlarAsync(iptal));

        /// <summary>
        /// The `is { } k` pattern matches any non-null result. A null result gives 404.
        /// </summary>
        [HttpGet("{kod}")]
        public async Task<ActionResult> Kur([FromRoute] string kod, CancellationToken iptal)
            => (await sb.KurGetirAsync(kod, iptal)) is { } k ? Ok(k) : NotFound();
    }
}
