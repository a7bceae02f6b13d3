/*
 * Manages users under api/Users through two paths. Listing, create, update, role assignment,
 * password change and delete are sent as MediatR requests to the Auth handlers, and each handler's
 * response is returned as 200. Profile, roles and permissions for a given user id come from
 * KullaniciProfilServisi instead. The listing and all writes carry RolKisiti for Yonetici. The
 * three per-user reads carry only AuthorizeDefinition, so their access follows the permission
 * entries alone.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Auth.Application.Features.Commands.AppUser.AssignRoleToUser;
using Mellanex.Auth.Application.Features.Commands.AppUser.DeleteUser;
using Mellanex.Auth.Application.Features.Commands.AppUser.CreateUser;
using Mellanex.Auth.Application.Features.Commands.AppUser.UpdatePassordWithNoResetToken;
using Mellanex.Auth.Application.Features.Commands.AppUser.UpdateUser;
using Mellanex.Auth.Application.Features.Queries.AppUser.GetAllUsers;
using Mellanex.Restoran.API.Yetkilendirme;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers
{
    /// <summary>
    /// Kullanıcı yönetimi — Mellanex Auth'ın MediatR pipeline'ına command/query'leri
    /// doğrudan gönderiyoruz (sahip olduğumuz IMediator üzerinden).
    /// Rol listesi / yetki listesi gibi endpoint'ler bizim kendi
    /// KullaniciProfilServisi'miz üzerinden geliyor (çünkü AuthDbContext'e public
    /// erişim servisinin üzerinden yapılıyor).
    /// </summary>
    [Route("api/Users")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    public class KullanicilarController : ControllerBase
    {
        /// <summary>
        /// Dispatches every Auth command and query used in this controller.
        /// </summary>
        private readonly IMediator _mediator;
        /// <summary>
        /// Used only by the three per-user read actions.
        /// </summary>
        private readonly KullaniciProfilServisi _profilServisi;

        public KullanicilarController(IMediator mediator, KullaniciProfilServisi profilServisi)
        {
            _mediator = mediator;
            _profilServisi = profilServisi;
        }

        /// <summary>
        /// The query request is bound from query-string parameters, not a body.
        /// </summary>
        [HttpGet("GetAllUsers")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Kullanıcı listesi", Menu = "Users")]
        [RolKisiti(PersonelRol.Yonetici)]
        public async Task<ActionResult> GetAllUsers([FromQuery] GetAllUsersQueryRequest istek)
        {
            GetAllUsersQueryResponse response = await _mediator.Send(istek);
            return Ok(response);
        }

        /// <summary>
        /// A null profile becomes 404. Roles and permissions below return 200 with whatever the
        /// service yields, even if it is empty or null.
        /// </summary>
        [HttpGet("GetUserById/{userId}")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Kullanıcı profili", Menu = "Users")]
        public async Task<ActionResult> GetUserById([FromRoute] string userId)
        {
            var profil = await _profilServisi.ProfilAsync(userId);
            return profil != null ? Ok(profil) : NotFound();
        }

        /// <summary>
        /// The service result is returned as-is, with no NotFound check for an unknown user.
        /// </summary>
        [HttpGet("GetRolesToUser/{userId}")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Kullanıcı rolleri", Menu = "Users")]
        public async Task<ActionResult> GetRolesToUser([FromRoute] string userId)
        {
            var roller = await _profilServisi.RollerAsync(userId);
            return Ok(roller);
        }

        [HttpGet("GetUserPermissions/{userId}")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Kullanıcı yetkileri", Menu = "Users")]
        public async Task<ActionResult> GetUserPermissions([FromRoute] string userId)
        {
            var yetkiler = await _profilServisi.YetkilerAsync(userId);
            return Ok(yetkiler);
        }

        /// <summary>
        /// The controller always answers 200 here. Success or failure is carried in the response
        /// object or raised by the handler as an exception.
        /// </summary>
        [HttpPost("CreateUser")]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Kullanıcı ekle", Menu = "Users")]
        [RolKisiti(PersonelRol.Yonetici)]
        public async Task<ActionResult> CreateUser([FromBody] CreateUserCommandRequest istek)
        {
            CreateUserCommandResponse response = await _mediator.Send(istek);
            return Ok(response);
        }

        /// <summary>
        /// Update uses POST rather than PUT, and the user to change is identified inside the
        /// request body.
        /// </summary>
        [HttpPost("UpdateUser")]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Kullanıcı güncelle", Menu = "Users")]
        [RolKisiti(PersonelRol.Yonetici)]
        public async Task<ActionResult> UpdateUser([FromBody] UpdateUserCommandRequest istek)
        {
            UpdateUserCommandResponse response = await _mediator.Send(istek);
            return Ok(response);
        }

        [HttpPost("AssignRoleToUser")]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Rol ata", Menu = "Users")]
        [RolKisiti(PersonelRol.Yonetici)]
        public async Task<ActionResult> AssignRoleToUser([FromBody] AssignRoleToUserCommandRequest istek)
        {
            AssignRoleToUserCommandResponse response = await _mediator.Send(istek);
            return Ok(response);
        }

        /// <summary>
        /// The request type keeps its spelling, UpdatePassordWithNoResetTokenCommandRequest, and is
        /// bound from the body like the other commands.
        /// </summary>
        [HttpPost("UpdatePassword")]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Şifre güncelle", Menu = "Users")]
        [RolKisiti(PersonelRol.Yonetici)]
        public async Task<ActionResult> UpdatePassword([FromBody] UpdatePassordWithNoResetTokenCommandRequest istek)
        {
            UpdatePassordWithNoResetTokenCommandResponse response = await _mediator.Send(istek);
            return Ok(response);
        }

        /// <summary>
        /// The command is built here from the route id, because this DELETE takes no body.
        /// </summary>
        [HttpDelete("DeleteUser/{id}")]
        [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Kullanıcı sil", Menu = "Users")]
        [RolKisiti(PersonelRol.Yonetici)]
        public async Task<ActionResult> DeleteUser([FromRoute] string id)
        {
            var response = await _mediator.Send(new DeleteUserCommandRequest { Id = id });
            return Ok(response);
        }
    }
}
