/*
 * Describes an endpoint entity with its action type, HTTP type, definition and code in sized
 * varchar columns, the menu it belongs to, and its linked roles.
 */
using Mellanex.Auth.Domain.Entities.Common;
using Mellanex.Auth.Domain.Entities.Identity;
using System.ComponentModel.DataAnnotations.Schema;

namespace Mellanex.Auth.Domain.Entities;

public class Endpoint : BaseEntity
{
    public Endpoint()
    {
        // Starting with an empty set means roles can be added right after construction.
        Roles = new HashSet<AppRole>();
    }

    [Column(TypeName = "varchar(100)")]
    public string ActionType { get; set; }

    [Column(TypeName = "varchar(100)")]
    public string HttpType { get; set; }

    [Column(TypeName = "varchar(200)")]
    public string Definition { get; set; }

    [Column(TypeName = "varchar(100)")]
    public string Code { get; set; }

    public Menu Menu { get; set; }
    /// <summary>
    /// The key is a non-nullable Guid, so every endpoint refers to a menu.
    /// </summary>
    public Guid MenuId { get; set; }
    public ICollection<AppRole> Roles { get; set; }
}
