/*
 * Settings for fetching the profile from the license server: default server address and its config
 * key, profile path, and client name. It also sets timeouts and waits in seconds, the refresh
 * interval in hours, and the auth header parts.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class IsletmeProfilSabitleri
{
    public const string VarsayilanSunucu = "https://lisans.example";
    public const string SunucuAyari = "Lisans:SunucuAdresi";
    public const string ProfilYolu = "/api/isletme/profil";
    public const string IstemciAdi = "LisansProfili";
    public const int IstekZamanAsimiSaniye = 20;
    public const int IlkBeklemeSaniyesi = 10;
    public const int EnCokBeklemeSaniyesi = 300;
    public const int TazelemeAraligiSaat = 1;
    public const string YetkiBasligi = "Authorization";
    /// <summary>
    /// The trailing space lets the token be appended directly.
    /// </summary>
    public const string TasiyiciOneki = "Bearer ";
}
