/*
 * A named menu with BaseEntity's key and tracking fields; endpoints reference it through MenuId.
 */
using Mellanex.Auth.Domain.Entities.Common;
using System.ComponentModel.DataAnnotations.Schema;

namespace Mellanex.Auth.Domain.Entities;

public class Menu : BaseEntity
{
    [Column(TypeName = "varchar(100)")]
    public string Name { get; set; }
}
