/*
 * Service contracts behind the command handlers: user creation and role assignment, role creation
 * that reports only success or failure, and three endpoint-to-role operations that share
 * AssignEndpointsToRoleDTO.
 */
using Mellanex.Auth.Application.DTOs.Roles;
using Mellanex.Auth.Application.DTOs.User;

namespace Mellanex.Auth.Application.Abstractions.Services;

public interface IUserService
{
    Task<CreateUserResponse> CreateAsync(CreateUser model);
    Task AssignRoleToUserAsnyc(string userId, string[] roles);
}

public interface IRoleService
{
    Task<bool> CreateRole(RoleDto model);
}

public interface IAuthorizationEndpointService
{
    Task AssignEndpointsToRoleAsync(AssignEndpointsToRoleDTO model);
    Task UpdateEndpointsToRoleAsync(AssignEndpointsToRoleDTO model);
    Task RemoveEndpointsFromRoleAsync(AssignEndpointsToRoleDTO model);
}
