namespace Mellanex.Restoran.API.Yetkilendirme;

/// <summary>
/// Yönetici hesabının bilgileri.
/// </summary>
public sealed record YoneticiHesabi(
    string KullaniciAdi,
    string Sifre,
    string Ad,
    string Soyad,
    string? PersonelKodu);
