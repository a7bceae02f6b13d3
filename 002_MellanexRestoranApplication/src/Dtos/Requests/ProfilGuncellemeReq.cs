/*
 * Profile request in which Ad and Soyad start empty while KullaniciAdi is nullable.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class ProfilGuncellemeReq
{
    public string Ad { get; set; } = string.Empty;
    public string Soyad { get; set; } = string.Empty;
    public string? KullaniciAdi { get; set; }
}
