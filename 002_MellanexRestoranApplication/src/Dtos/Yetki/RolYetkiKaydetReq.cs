/*
 * Request that saves permission codes for a role, optionally tied to a role definition id.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Yetki;

public class RolYetkiKaydetReq
{
    public PersonelRol Rol { get; set; }
    public Guid? RolTanimiId { get; set; }
    public List<string> Yetkiler { get; set; } = [];
}
