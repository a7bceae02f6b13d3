namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// Sistem ayarı listesinin bir satırı. Gizli ayarlarda Deger gelmez
/// (Anahtar yine gelir, böylece salt okunur tabloda "ayar var" belli olur).
/// </summary>
public class SistemAyarRes
{
    public string Anahtar { get; set; } = string.Empty;
    /// <summary>
    /// Null for secret settings while Anahtar is still filled in.
    /// </summary>
    public string? Deger { get; set; }
}
