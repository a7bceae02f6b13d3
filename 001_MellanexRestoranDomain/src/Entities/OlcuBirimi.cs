using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Ürünlerde kullanılan ölçü birimi
/// </summary>
public class OlcuBirimi: MellanexBaseEntity
{
    /// <summary>
    /// Unit of measure, with an optional short form.
    /// </summary>
    public string Ad { get; set; } = string.Empty;
    
    /// <summary>
    /// Kısa gösterim biçimi.
    /// </summary>
    public string? Kisaltma { get; set; }
}
