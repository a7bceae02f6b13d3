using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Bir role verilmiş tek bir yetki kodu.
/// </summary>
public class RolYetki : MellanexBaseEntity
{
    /// <summary>
    /// Hangi yerleşik rolün yetkisi.
    /// </summary>
    public PersonelRol Rol { get; set; }

    /// <summary>Verilmişse yetki bu rol tanımına bağlıdır, verilmemişse yerleşik role.</summary>
    public Guid? RolTanimiId { get; set; }

    /// <summary>
    /// Verilen yetkinin kodu.
    /// </summary>
    public string YetkiKodu { get; set; } = string.Empty;

    public virtual RolTanimi? RolTanimi { get; set; }
}
