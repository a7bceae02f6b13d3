/*
 * Response with a role, its display name, permission and module string lists, and an optional list
 * of allowed branch ids.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Yetki;

public class BenimYetkilerimRes
{
    public PersonelRol Rol { get; set; }
    public string RolAdi { get; set; } = string.Empty;
    public List<string> Yetkiler { get; set; } = [];
    public List<string> Moduller { get; set; } = [];
    public List<Guid>? IzinliSubeler { get; set; }
}
