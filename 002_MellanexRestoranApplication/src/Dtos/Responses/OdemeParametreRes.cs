/*
 * Describes one parameter entry: Anahtar and Etiket default to empty, Ipucu and Varsayilan may be
 * null, and both flags start false.
 */
namespace Mellanex.Restoran.Application.Dtos.Responses;

public class OdemeParametreRes
{
    public string Anahtar { get; set; } = string.Empty;
    public string Etiket { get; set; } = string.Empty;
    public string? Ipucu { get; set; }
    public bool Zorunlu { get; set; }
    public bool GizliMi { get; set; }
    public string? Varsayilan { get; set; }
}
