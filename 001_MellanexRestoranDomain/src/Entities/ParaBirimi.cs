using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// İşletmenin ödeme aldığı para birimi.
/// </summary>
public class ParaBirimi:MellanexBaseEntity
{
    /// <summary>
    /// Üç harfli standart para birimi kodu.
    /// </summary>
    public string Kod { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public string? Simge { get; set; }
}
