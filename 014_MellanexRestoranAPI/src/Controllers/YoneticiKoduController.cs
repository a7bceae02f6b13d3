using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Infrastructure.Filters;
using Mellanex.Library.Core.API.Controllers.Common;

namespace Mellanex.Restoran.API.Controllers
{
    /// <summary>
    /// YetkiDenetimiDisi is applied here, unlike the endpoint-permission controller, and no
    /// RolKisiti limits the role; any user authenticated with the "Mellanex" scheme can reach Uret.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    [YetkiDenetimiDisi]
    public class YoneticiKoduController : MellanexController
    {
        private IYetkiOnayServisi _yetkiOnayServisi;

        public YoneticiKoduController(IYetkiOnayServisi servis)
        {
            _yetkiOnayServisi = servis;
        }

        /// <summary>
        /// Takes no input; the service decides for whom the code is produced, and the result is
        /// wrapped by MellanexResult as YoneticiKoduRes.
        /// </summary>
        [HttpPost]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Yonetici onay kodu", Menu = "Profil")]
        public async Task<ActionResult> Uret()
        {
            var sonuc = await _yetkiOnayServisi.YoneticiKoduUretAsync();
            return MellanexResult<YoneticiKoduRes>(sonuc);
        }
    }
}
