/*
 * Describes one column by name, display label and a required flag.
 */
namespace Mellanex.Restoran.Application.Dtos.Yedek;

public class YedekSutunuRes
{
    public string Ad { get; set; } = string.Empty;
    public string Etiket { get; set; } = string.Empty;
    public bool ZorunluMu { get; set; }
}
