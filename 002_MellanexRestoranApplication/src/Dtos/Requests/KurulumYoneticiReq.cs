/*
 * Plain request whose four strings each start as empty, so a new instance holds no nulls; it does
 * not derive from MellanexDto.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KurulumYoneticiReq
{
    public string Ad { get; set; } = string.Empty;
    public string Soyad { get; set; } = string.Empty;
    public string KullaniciAdi { get; set; } = string.Empty;
    public string Sifre { get; set; } = string.Empty;
}
