/*
 * Ad and Soyad are non-null strings defaulting to empty, while KimlikNo, Telefon, Eposta, Uyruk,
 * Adres, DogumTarihi and Notlar are nullable; Aktif starts true.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class MisafirReq : MellanexDto
{
    public string Ad { get; set; } = string.Empty;
    public string Soyad { get; set; } = string.Empty;
    public string? KimlikNo { get; set; }
    public string? Telefon { get; set; }
    public string? Eposta { get; set; }
    public string? Uyruk { get; set; }
    public string? Adres { get; set; }
    public DateTime? DogumTarihi { get; set; }
    public string? Notlar { get; set; }
    public bool Aktif { get; set; } = true;
}
