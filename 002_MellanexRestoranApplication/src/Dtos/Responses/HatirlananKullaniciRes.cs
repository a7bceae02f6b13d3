/*
 * A plain trio of KullaniciAdi, Ad and Soyad strings, each defaulted to empty, with no MellanexDto
 * base.
 */
namespace Mellanex.Restoran.Application.Dtos.Responses;

public class HatirlananKullaniciRes
{
    public string KullaniciAdi { get; set; } = string.Empty;

    public string Ad { get; set; } = string.Empty;

    public string Soyad { get; set; } = string.Empty;
}
