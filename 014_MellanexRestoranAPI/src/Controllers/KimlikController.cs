using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.Features.Commands.AppUser.LoginUser;
using Mellanex.Auth.Application.Features.Commands.AppUser.RefreshTokenLogin;

namespace Mellanex.Restoran.API.Controllers
{
    /// <summary>
    /// Login ve refresh-token akışı — Mellanex Auth'a aynen proxy.
    /// Bu controller AllowAnonymous'tur; geri kalan tüm PMS action'ları
    /// [Authorize(Mellanex)] + [AuthorizeDefinition] ile korunur.
    /// Route'u Mellanex ile aynı tutuyoruz (Api/Auth/Login) — frontend mevcut kodla aynen
    /// çalışabilsin.
    /// </summary>
    [Route("api/Auth")]
    [ApiController]
    [AllowAnonymous]
    public class KimlikController : ControllerBase
    {
        private readonly IMediator _mediator;

        public KimlikController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The route stays at api/Auth/Login so existing frontend code keeps working. The handler's
        /// response is returned as is with 200; this action adds no status mapping of its own.
        /// </summary>
        [HttpPost("Login")]
        public async Task<ActionResult> Login([FromBody] LoginUserCommandRequest istek)
        {
            var response = await _mediator.Send(istek);
            return Ok(response);
        }

        /// <summary>
        /// Also anonymous, because the class-level AllowAnonymous covers every action in this
        /// controller.
        /// </summary>
        [HttpPost("RefreshTokenLogin")]
        public async Task<ActionResult> RefreshTokenLogin([FromBody] RefreshTokenLoginCommandRequest istek)
        {
            var response = await _mediator.Send(istek);
            return Ok(response);
        }
    }
}
