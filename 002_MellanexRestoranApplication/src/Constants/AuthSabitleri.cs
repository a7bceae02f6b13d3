/*
 * Holds shared constants for identity, staff and customer rules: the default password, username
 * and password length limits, menu keys, the staff code format, endpoint keys that every role may
 * read, and two lookups that map each staff role to its Identity role name and to its short
 * Turkish display name.
 */
namespace Mellanex.Restoran.Application.Constants;

/// <summary>
/// Kimlik, personel ve müşteri kuralları tek yerde tutulur.
/// </summary>
public static class AuthSabitleri
{
    public const string VarsayilanSifre = "mellanex123";

    /// <summary>
    /// Separator used in usernames; it is a single dot.
    /// </summary>
    public const string KullaniciAdiAyraci = ".";

    /// <summary>Identity kullanıcı adı çakışması.</summary>
    public const string YinelenenKullaniciAdiKodu = "DuplicateUserName";

    /// <summary>
    /// Caps username attempts at 50.
    /// </summary>
    public const int EnFazlaKullaniciAdiDenemesi = 50;

    /// <summary>
    /// Usernames may be at most 100 characters long.
    /// </summary>
    public const int KullaniciAdiEnFazlaKarakter = 100;
    public const int SifreEnAzKarakter = 1;
    /// <summary>
    /// Passwords may be at most 64 characters long.
    /// </summary>
    public const int SifreEnFazlaKarakter = 64;
    /// <summary>
    /// Menu keys for the users, roles, authorization endpoints and customers menus, written as
    /// plain English identifiers.
    /// </summary>
    public const string KullaniciMenusu = "Users";
    public const string RolMenusu = "Roles";
    public const string YetkiUcuMenusu = "AuthorizationEndpoints";
    public const string MusteriMenusu = "Customers";
    /// <summary>
    /// Staff codes use the PRS prefix together with a count of 4 digits.
    /// </summary>
    public const string PersonelKoduOneki = "PRS";
    public const int PersonelKoduRakamSayisi = 4;
    public const int EnAzSifreUzunlugu = 6;

    /// <summary>
    /// Her rolün okuyabileceği kimlik altyapı uçları: kendi profili (Users) ve
    /// oturum doğrulaması (Oturumlar).
    /// </summary>
    public static readonly IReadOnlyCollection<string> TumRollereAcikAuthUclari =
    [
        "GET.Reading.Users.GetUserById",
        "GET.Reading.Users.GetRolesToUser",
        "GET.Reading.Users.GetUserPermissions",
    ];

    /// <summary>
    /// Holds the session verification endpoint key, which is open to every role. It uses the same
    /// dotted form as the keys above, beginning with the HTTP verb.
    /// </summary>
    public static readonly IReadOnlyCollection<string> TumRollereAcikOturumUclari =
    [
        "GET.Reading.Oturumlar.Dogrula",
    ];

    /// <summary>Personel rollerinin Identity rol adları.</summary>
    public static readonly IReadOnlyDictionary<Domain.Enums.PersonelRol, string> RolAdlari =
        new Dictionary<Domain.Enums.PersonelRol, string>
        {
            [Domain.Enums.PersonelRol.Yonetici] = "RestoranYonetici",
            [Domain.Enums.PersonelRol.Kasiyer] = "RestoranKasiyer",
            [Domain.Enums.PersonelRol.Garson] = "RestoranGarson",
            [Domain.Enums.PersonelRol.Mutfak] = "RestoranMutfak",
            [Domain.Enums.PersonelRol.Kurye] = "RestoranKurye",
            [Domain.Enums.PersonelRol.SubeMuduru] = "RestoranSubeMuduru",
        };

    /// <summary>Rollerin arayüzdeki kısa Türkçe adları.</summary>
    public static readonly IReadOnlyDictionary<Domain.Enums.PersonelRol, string> RolGorunenAdlari =
        new Dictionary<Domain.Enums.PersonelRol, string>
        {
            [Domain.Enums.PersonelRol.Yonetici] = "Yönetici",
            [Domain.Enums.PersonelRol.Kasiyer] = "Kasiyer",
            [Domain.Enums.PersonelRol.Garson] = "Garson",
            [Domain.Enums.PersonelRol.Mutfak] = "Mutfak",
            [Domain.Enums.PersonelRol.Kurye] = "Kurye",
            [Domain.Enums.PersonelRol.SubeMuduru] = "Şube Müdürü",
        };
}
