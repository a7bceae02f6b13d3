/*
 * Auth-domain entity deriving from BaseEntity whose Name is mapped to a varchar(100) database
 * column.
 */
using Mellanex.Auth.Domain.Entities.Common;
using System.ComponentModel.DataAnnotations.Schema;

namespace Mellanex.Auth.Domain.Entities;

public class Customer : BaseEntity
{
    [Column(TypeName = "varchar(100)")]
    public string Name { get; set; }
}
