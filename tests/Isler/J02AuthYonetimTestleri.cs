/*
 * Exercises the Auth administration controllers end to end in one DI scope. It creates a customer,
 * a user under that customer, a role, a role assignment and endpoint permissions, then reads them
 * back through user, endpoint and customer queries. An eight-character GUID suffix keeps names
 * unique, so the test can run again against the shared database. Results are unwrapped by casting
 * to OkObjectResult, so any other result type fails the test at the cast.
 */
using System.Text.Json;
using Mellanex.Auth.Application.DTOs.Roles;
using Mellanex.Auth.Application.Enums;
using Mellanex.Auth.Application.Features.Commands.AppUser.AssignRoleToUser;
using Mellanex.Auth.Application.Features.Commands.AppUser.CreateUser;
using Mellanex.Auth.Application.Features.Commands.AuthorizationEndpoint.AssignEndpointsToRole;
using Mellanex.Auth.Application.Features.Commands.Customer.CreateCustomer;
using Mellanex.Auth.Application.Features.Commands.Role.CreateRole;
using Mellanex.Auth.Application.Features.Queries.AuthorizationEndpoint.GetRolesToEndpoints;
using Mellanex.Auth.Application.Features.Queries.Customer.GetAllUsersByCustomerId;
using Mellanex.Restoran.API.Controllers;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J02AuthYonetimTestleri(ApiFabrikasi api)
{
    /// <summary>
    /// Throws InvalidCastException if the result is not an OkObjectResult or its value is not a T.
    /// </summary>
    private static T Deger<T>(ActionResult r) => (T)((OkObjectResult)r).Value!;

    [Fact]
    public async Task Musteride_kullanici_rol_ve_uc_yetkileri_kurulur_sifre_uyusmazligi_reddedilir()
    {
        using var k = api.Kapsam();
        // Takes the first 8 hex digits of a hyphen-free GUID, for example "3f2a9c1b".
        var ek = Guid.NewGuid().ToString("N")[..8];
        var musteri = Deger<CreateCustomerCommandResponse>(await api.Denetleyici<MusterilerController>(k).CreateCustomer(new CreateCustomerCommandRequest { Name = "Musteri " + ek }));
        var kullanicilar = api.Denetleyici<KullanicilarController>(k);
        var kullanici = Deger<CreateUserCommandResponse>(await kullanicilar.CreateUser(new CreateUserCommandRequest { CustomerId = musteri.Id.ToString(), NameSurname = "Ali " + ek, Username = "j2" + ek, Email = $"j2{ek}@mellanex.local", Password = "gizli1", PasswordConfirm = "gizli1" }));
        Assert.True(kullanici.Succeeded, kullanici.Message);
        // Password and PasswordConfirm differ. The response is still an Ok result, with Succeeded
        // false, and this user has no CustomerId.
        var hatali = Deger<CreateUserCommandResponse>(await kullanicilar.CreateUser(new CreateUserCommandRequest { NameSurname = "Veli", Username = "j2x" + ek, Email = $"j2x{ek}@mellanex.local", Password = "a", PasswordConfirm = "b" }));
        Assert.False(hatali.Succeeded);

        var rol = "J2Rol" + ek;
        Assert.True(Deger<CreateRoleCommandResponse>(await api.Denetleyici<RollerController>(k).CreateRole(new CreateRoleCommandRequest { Name = rol })).Succeeded);
        await kullanicilar.AssignRoleToUser(new AssignRoleToUserCommandRequest { UserId = kullanici.UserId.ToString(), Roles = [rol] });
        // Codes embed the ActionType as its integer value, the same form as the seeded
        // GET.1.TestMenu.Listele.
        string[] kodlar = [$"GET.{(int)ActionType.Reading}.Users.GetAllUsers", $"POST.{(int)ActionType.Writing}.Users.CreateUser"];
        var uclar = api.Denetleyici<YetkiUclariController>(k);
        await uclar.AssignEndpointsToRole(new AssignEndpointsToRoleCommandRequest { Role = rol, Menus = [new AssignEndpointsTotRoleMenuDTO { Menu = "Users", Codes = [.. kodlar] }] });

        // The response is serialized to JSON and searched as text, so the role name only has to
        // appear somewhere in it.
        Assert.Contains(rol, JsonSerializer.Serialize(((OkObjectResult)await kullanicilar.GetRolesToUser(kullanici.UserId.ToString())).Value));
        var yetkiler = JsonSerializer.Serialize(((OkObjectResult)await kullanicilar.GetUserPermissions(kullanici.UserId.ToString())).Value);
        // Every assigned code must appear in the user's permissions, which are reached only
        // through the role.
        Assert.All(kodlar, kod => Assert.Contains(kod, yetkiler));
        // Asks which roles hold the first code in the Users menu. The new role must be among them;
        // other roles may hold it too.
        var roller = (GetRolesToEndpointQueryResponse)((OkObjectResult)await uclar.GetRolesToEndpoint(new GetRolesToEndpointQueryRequest { Code = kodlar[0], Menu = "Users" })).Value!;
        Assert.Contains(rol, roller.Roles);
        var musteriKullanicilari = Deger<GetAllUsersByCustomerIdQueryResponse>(await api.Denetleyici<MusterilerController>(k).GetAllUsersByCustomerId(musteri.Id.ToString()));
        // The mismatched-password user had no CustomerId, so exactly one user, the first, is
        // expected under this customer.
        Assert.Equal("j2" + ek, Assert.Single(musteriKullanicilari.Users).UserName);
    }
}
