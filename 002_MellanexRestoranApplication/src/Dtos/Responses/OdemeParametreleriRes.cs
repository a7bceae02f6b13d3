/*
 * Returns a payment type's provider setup: its kind, provider, integration support and a
 * string-to-string parameter dictionary that starts empty rather than null.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class OdemeParametreleriRes
{
    public Guid OdemeTipiId { get; set; }
    public OdemeTuru Tur { get; set; }
    public OdemeSaglayicisi Saglayici { get; set; }
    public string? SaglayiciAdi { get; set; }
    public bool EntegrasyonDestekliyorMu { get; set; }
    public Dictionary<string, string> Parametreler { get; set; } = new();
}
