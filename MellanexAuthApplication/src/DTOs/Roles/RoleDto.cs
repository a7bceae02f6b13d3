/*
 * Role DTOs: a role name, and a role with, per menu name, a list of endpoint codes; both lists
 * start empty rather than null.
 */
namespace Mellanex.Auth.Application.DTOs.Roles;

public class RoleDto
{
    public string Name { get; set; }
}

public class AssignEndpointsToRoleDTO
{
    public string Role { get; set; }
    public List<AssignEndpointsTotRoleMenuDTO> Menus { get; set; } = new();
}

public class AssignEndpointsTotRoleMenuDTO
{
    public string Menu { get; set; }
    public List<string> Codes { get; set; } = new();
}
