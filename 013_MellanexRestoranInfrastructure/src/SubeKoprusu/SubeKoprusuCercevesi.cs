/*
 * Holds one message as settable properties: a type string that starts empty, optional text fields
 * and a header map, and an integer status.
 */
namespace Mellanex.Restoran.Infrastructure.SubeKoprusu;

public sealed class SubeKoprusuCercevesi
{
    public string Tip { get; set; } = string.Empty;
    public string? Id { get; set; }
    public string? Yontem { get; set; }
    public string? Yol { get; set; }
    public string? Sorgu { get; set; }
    public Dictionary<string, string>? Basliklar { get; set; }
    public string? Govde { get; set; }
    public int Durum { get; set; }
}
