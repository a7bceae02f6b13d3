/*
 * Identity and contact details of a hotel guest. Only first and last name are non-nullable, and
 * Konaklama rows point here through MisafirId.
 */
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Otelde konaklayan misafir — kişinin kimlik/iletişim bilgileri.
/// </summary>
public class Misafir:MellanexBaseEntity
{
    public string Ad { get; set; } = string.Empty;
    public string Soyad { get; set; } = string.Empty;
    /// <summary>
    /// The identity number is optional, so a guest can be saved without it.
    /// </summary>
    public string? KimlikNo { get; set; }
    public string? Telefon { get; set; }
    public string? Eposta { get; set; }
    public string? Uyruk { get; set; }
    public string? Adres { get; set; }
    public DateTime? DogumTarihi { get; set; }
    public string? Notlar { get; set; }
}
