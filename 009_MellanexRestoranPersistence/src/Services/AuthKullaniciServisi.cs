/*
 * Creates Auth user accounts for staff, attaches each one to a customer and gives it a role.
 * OlusturAsync first resolves the customer id: from the current user if present, else the first
 * customer in the repository, else the preparer's default. It then tries candidate usernames
 * through the user service until one is accepted, and assigns the role only after an account has
 * been created. Username and password changes go to the identity editor, and usernames pass
 * through the same KullaniciAdiUretici.Duzelt step as a requested name does at creation.
 */
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Application.DTOs.Roles;
using Mellanex.Auth.Application.DTOs.User;
using Mellanex.Auth.Application.Repositories;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Application.Security;
using Mellanex.Restoran.Domain.Enums;
using Microsoft.EntityFrameworkCore;

namespace Mellanex.Restoran.Persistence.Services;

//Personel için Auth kullanıcı hesabı oluşturan servis. Hesabı mevcut ya da varsayılan müşteriye bağlar ve seçilen role atar.
public class AuthKullaniciServisi : IAuthKullaniciServisi
{
    private readonly IUserService _userService;
    private readonly IRoleService _roleService;
    private readonly ICurrentUserService _currentUserService;
    private readonly ICustomerReadRepository _customerReadRepository;
    private readonly IAuthMusteriHazirlayici _musteriHazirlayici;
    private readonly IAuthKimlikDuzenleyici _kimlikDuzenleyici;

    public AuthKullaniciServisi(
        IUserService userService,
        IRoleService roleService,
        ICurrentUserService currentUserService,
        ICustomerReadRepository customerReadRepository,
        IAuthMusteriHazirlayici musteriHazirlayici,
        IAuthKimlikDuzenleyici kimlikDuzenleyici)
    {
        _userService = userService;
        _roleService = roleService;
        _currentUserService = currentUserService;
        _customerReadRepository = customerReadRepository;
        _musteriHazirlayici = musteriHazirlayici;
        _kimlikDuzenleyici = kimlikDuzenleyici;
    }

    public async Task<AuthKullaniciRes?> OlusturAsync(
        string ad,
        string soyad,
        PersonelRol rol,
        string? istenenKullaniciAdi = null,
        string? sifre = null)
    {
        //Hesap her zaman mevcut (ya da varsayılan) müşteriye bağlanır.
        var musteriId = await MusteriIdGetirAsync();

        var istenenVarMi = !string.IsNullOrWhiteSpace(istenenKullaniciAdi);
        var taban = istenenVarMi
            ? KullaniciAdiUretici.Duzelt(istenenKullaniciAdi!)
            : KullaniciAdiUretici.Uret(ad, soyad);
        // A requested name gets exactly one try, so a taken name gives null instead of a changed
        // name; a generated base gets up to 50 tries.
        var denemeSayisi = istenenVarMi ? 1 : 50;

        for (var deneme = 1; deneme <= denemeSayisi; deneme++)
        {
            // The first try uses the base as is and later tries append the try number. For a base
            // "ayse" the candidates are "ayse", "ayse2", "ayse3" up to "ayse50".
            var kullaniciAdi = deneme == 1 ? taban : $"{taban}{deneme}";
            var sonuc = await KullaniciYaratAsync(kullaniciAdi, ad, soyad, musteriId, sifre);
            if (sonuc.Succeeded)
            {
                // The role is assigned only once the account exists, using the id returned by the
                // successful create call.
                await RolAtaAsync(sonuc.UserId, rol);
                return new AuthKullaniciRes { AuthUserId = sonuc.UserId, KullaniciAdi = kullaniciAdi };
            }

            //Yinelenen kullanıcı adı dışındaki hatalarda başka ad denenmez.
            if (!YinelenenKullaniciAdiMi(sonuc.Message))
            {
                return null;
            }
        }

        // Reached when all 50 generated candidates, or the single requested name, were rejected as
        // duplicates.
        return null;
    }

    /// <summary>
    /// The display name is built the same way as at creation. With ad "Ali" and an empty soyad it
    /// becomes "Ali", because Trim drops the trailing space.
    /// </summary>
    public Task<bool> KullaniciAdiGuncelleAsync(Guid authUserId, string ad, string soyad, string kullaniciAdi)
        => _kimlikDuzenleyici.KullaniciAdiDegistirAsync(
            authUserId,
            KullaniciAdiUretici.Duzelt(kullaniciAdi),
            (ad + " " + soyad).Trim());

    public Task<bool> SifreGuncelleAsync(Guid authUserId, string sifre)
        => _kimlikDuzenleyici.SifreDegistirAsync(authUserId, sifre);

    public async Task RolAtaAsync(Guid authUserId, PersonelRol rol)
    {
        // A role with no entry in the AuthSabitleri.RolAdlari map is skipped silently, and the
        // account is left without a role.
        if (!AuthSabitleri.RolAdlari.TryGetValue(rol, out var rolAdi))
        {
            return;
        }

        // Role creation is requested on every call before assignment, and the assignment follows
        // whatever CreateRole returns.
        await _roleService.CreateRole(new RoleDto { Name = rolAdi });
        await _userService.AssignRoleToUserAsnyc(authUserId.ToString(), new[] { rolAdi });
    }

    private Task<CreateUserResponse> KullaniciYaratAsync(
        string kullaniciAdi,
        string ad,
        string soyad,
        string musteriId,
        string? sifre)
    {
        // With a null or blank password, the same fixed value fills both Password and
        // PasswordConfirm, so the confirmation always matches.
        var gecerliSifre = string.IsNullOrWhiteSpace(sifre) ? "<VARSAYILAN_SIFRE>" : sifre;
        return _userService.CreateAsync(new CreateUser
        {
            CustomerId = musteriId,
            NameSurname = (ad + " " + soyad).Trim(),
            Username = kullaniciAdi,
            Password = gecerliSifre,
            PasswordConfirm = gecerliSifre
        });
    }

    private async Task<string> MusteriIdGetirAsync()
    {
        // The customer id comes from the current user, so a request carrying one keeps its own
        // customer.
        var musteriId = _currentUserService.GetCustomerId();
        if (!string.IsNullOrWhiteSpace(musteriId))
        {
            return musteriId;
        }

        //Token olmadan gelen yazma isteklerinde veritabanındaki tek/varsayılan müşteri kullanılır.
        var musteri = await _customerReadRepository.GetAll(false)
            .Select(s => s.Id)
            .FirstOrDefaultAsync();

        // When the query finds no customer id, the preparer supplies the default customer instead.
        if (musteri != Guid.Empty)
        {
            return musteri.ToString();
        }

        return (await _musteriHazirlayici.VarsayilanMusteriIdGetirAsync()).ToString();
    }

    /// <summary>
    /// A duplicate name is recognised only by this text inside the error message. A null message
    /// counts as some other failure, which ends OlusturAsync.
    /// </summary>
    private static bool YinelenenKullaniciAdiMi(string? mesaj)
        => mesaj != null && mesaj.Contains("DuplicateUserName");
}
