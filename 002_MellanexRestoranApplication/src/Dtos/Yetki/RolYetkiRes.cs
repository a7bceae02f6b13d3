/*
 * Response for one role: enum value, optional role definition id, display name, and its permission
 * and module string lists.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Yetki;

public class RolYetkiRes
{
    public PersonelRol Rol { get; set; }
    public Guid? RolTanimiId { get; set; }
    public string RolAdi { get; set; } = string.Empty;
    public List<string> Yetkiler { get; set; } = [];
    public List<string> Moduller { get; set; } = [];
}
