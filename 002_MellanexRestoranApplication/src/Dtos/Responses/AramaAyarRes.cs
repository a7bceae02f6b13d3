/*
 * Exposes the business's call setting: an enable flag, the connection type, the RehberAdiniKullan
 * option and GizliAnahtar, which defaults to an empty string.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>İşletmenin arama ayarının görünümü.</summary>
public class AramaAyarRes
{
    public bool Etkin { get; set; }
    public AramaBaglantiTipi BaglantiTipi { get; set; }
    public bool RehberAdiniKullan { get; set; }
    public string GizliAnahtar { get; set; } = string.Empty;
}
