/*
 * Holds the business profile. It stores identity and contact details, branch data as a JSON
 * string, the branch slug of this installation, the branch management permission and slot count,
 * and licence and sync tracking.
 */
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Isletme profili.
/// </summary>
public class IsletmeProfili : MellanexBaseEntity
{
    public string IsletmeNo { get; set; } = string.Empty;
    public string IsletmeSlug { get; set; } = string.Empty;
    public string Unvan { get; set; } = string.Empty;
    public string? VergiNo { get; set; }
    public string? VergiDairesi { get; set; }
    public string? Yetkili { get; set; }
    public string? Telefon { get; set; }
    public string? Eposta { get; set; }
    public string? Adres { get; set; }
    /// <summary>
    /// The branch list is stored as raw JSON text. The entity does not parse it.
    /// </summary>
    public string? SubelerJson { get; set; }
    public string? BuKurulumSubeSlug { get; set; }
    public bool SubeYonetimiIzni { get; set; }
    public short SubeSlotu { get; set; }
    public string? MerkezIsletmeNo { get; set; }
    public DateTime? LisansBitisTarihi { get; set; }
    /// <summary>
    /// The last sync time and the last sync error message are kept in separate nullable fields.
    /// </summary>
    public DateTime? SonSenkronTarihi { get; set; }
    public string? SonSenkronHatasi { get; set; }
}
