/*
 * MediatR command that hands a user id and role names to IUserService.AssignRoleToUserAsnyc and
 * reports success. The handler holds no state beyond the injected service.
 */
using MediatR;
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Application.DTOs;

namespace Mellanex.Auth.Application.Features.Commands.AppUser.AssignRoleToUser;

public class AssignRoleToUserCommandRequest : IRequest<AssignRoleToUserCommandResponse>
{
    public string UserId { get; set; }
    public string[] Roles { get; set; } = [];
}

public class AssignRoleToUserCommandResponse : CommandResult
{
}

public class AssignRoleToUserCommandHandler : IRequestHandler<AssignRoleToUserCommandRequest, AssignRoleToUserCommandResponse>
{
    private readonly IUserService _userService;

    public AssignRoleToUserCommandHandler(IUserService userService)
    {
        _userService = userService;
    }

    public async Task<AssignRoleToUserCommandResponse> Handle(AssignRoleToUserCommandRequest request, CancellationToken cancellationToken)
    {
        await _userService.AssignRoleToUserAsnyc(request.UserId, request.Roles);
        // Succeeded is true whenever the service call returns without throwing; the handler has no
        // other failure path.
        return new() { Succeeded = true, Message = "Roller atandı" };
    }
}
