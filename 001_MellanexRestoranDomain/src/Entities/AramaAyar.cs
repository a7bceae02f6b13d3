using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Caller id ayari.
/// </summary>
public class AramaAyar : MellanexBaseEntity
{
    /// <summary>
    /// When false, the caller-ID setup is off regardless of the other settings.
    /// </summary>
    public bool Etkin { get; set; }
    public AramaBaglantiTipi BaglantiTipi { get; set; }
    /// <summary>
    /// Arayanin adi olarak rehberdeki ad kullanilsin mi?
    /// </summary>
    public bool RehberAdiniKullan { get; set; }
    /// <summary>
    /// Baglanti icin kullanilan gizli anahtar.
    /// </summary>
    public string GizliAnahtar { get; set; } = string.Empty;
}
