/*
 * Serves a kontör wallet: its current state, its list of movements, and loading credit into it.
 * Each action awaits one IKontorServisi call and returns the result through MellanexResult. None
 * of the calls passes a wallet id, so the service picks the wallet from its own context. Only the
 * load action is limited by role.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application;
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
    /// Class-level attributes apply to all three actions, so without the LisansModulu.Stok module
    /// even the reads are refused.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    [ModulKisiti(LisansModulu.Stok)]
    public class KontorController : MellanexController
    {
        private IKontorServisi sa;
        public KontorController(IKontorServisi servis) { sa = servis; }

        /// <summary>
        /// Durum and Hareketler share the same "Listele" definition, so one permission entry grants
        /// both.
        /// </summary>
        [HttpGet]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Kontor")]
        public async Task<ActionResult> Durum()
        {
            MellanexResultDto<KontorCuzdaniRes> r = await sa.DurumAsync();
            return MellanexResult(r);
        }

        [HttpGet("hareketler")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Kontor")]
        public async Task<ActionResult> Hareketler()
        {
            MellanexResultDto<IEnumerable<KontorHareketRes>> r = await sa.HareketlerAsync();
            return MellanexResult(r);
        }

        [HttpPost("yukle")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Kontor")]
        public async Task<ActionResult> Yukle([FromBody] KontorYukleReq req)
        {
            // Only Miktar and Aciklama are read from the body. A missing body is answered with 400
            // by [ApiController] before this line runs.
            MellanexResultDto<KontorCuzdaniRes> r = await sa.YukleAsync(req.Miktar, req.Aciklama);
            return MellanexResult(r);
        }
    }
}
