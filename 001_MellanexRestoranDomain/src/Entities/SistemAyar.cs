using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Uygulama geneli ayarları — anahtar/değer çifti şeklinde.
/// </summary>
public class SistemAyar : MellanexBaseEntity
{
    /// <summary>
    /// The key under which the setting is looked up.
    /// </summary>
    public string Anahtar { get; set; } = string.Empty;
    /// <summary>
    /// A key can exist with no value.
    /// </summary>
    public string? Deger { get; set; }
}
