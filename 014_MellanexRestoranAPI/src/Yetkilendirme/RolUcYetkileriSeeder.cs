/*
 * Runs at startup to sync role endpoint permissions. Controller actions in the Program assembly
 * are scanned once by reflection into records holding a menu, a code and the allowed roles. Each
 * configured role is created if it is missing and then given its own menu list. That list holds
 * the unrestricted and role-matching endpoints grouped by menu, plus a fixed Users menu. The write
 * is skipped when RolUcYetkiDurumu reports the stored codes as current.
 */
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.DTOs.Roles;
using Mellanex.Auth.Persistence.Contexts;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Yetkilendirme;

/// <summary>
/// Kimlik modülü uç noktalarını rollere seedler. Uç nokta listesi
/// <see cref="Program"/> sınıfının derlemesinden taranır.
/// </summary>
public static class RolUcYetkileriSeeder
{
    private const string KodAyiraci = ".";

    public static async Task RolUcYetkileriniSeedle(this WebApplication app)
    {
        // The scan runs once before the loop, and the same record list is filtered for each role,
        // so the reflection cost does not grow with the number of roles.
        var menuler = UcNoktalariTopla();

        // The scope lives until the method ends, so every role in the loop shares the role
        // service, the endpoint service and the DbContext behind the status helper.
        using var kapsam = app.Services.CreateScope();
        var rolServisi = kapsam.ServiceProvider.GetRequiredService<IRoleService>();
        var yetkiServisi = kapsam.ServiceProvider.GetRequiredService<IAuthorizationEndpointService>();

        // Rolün güncel olup olmadığı tek yardımcıda: güncelse yeniden yazılmaz.
        var durum = new RolUcYetkiDurumu(kapsam.ServiceProvider.GetRequiredService<AuthDbContext>());
        var gunluk = kapsam.ServiceProvider.GetRequiredService<ILoggerFactory>()
            .CreateLogger("Baslangic");

        // Each entry pairs a PersonelRol value with a name: the value filters the endpoint
        // records, and the name is what gets stored in and looked up from the identity store.
        foreach (var (rol, rolAdi) in AuthSabitleri.RolAdlari)
        {
            // Rol yoksa önce oluşturulur.
            if (!await durum.RolVarMiAsync(rolAdi))
            {
                await rolServisi.CreateRole(new RoleDto
                {
                    Name = rolAdi
                });
            }

            // Each role gets the scanned endpoints with no role restriction plus those whose
            // collected Roller include it.
            await GerekirseAtaAsync(yetkiServisi, durum, gunluk, rolAdi,
                RolMenuleri(menuler, rol));
        }
    }

    private static async Task GerekirseAtaAsync
    (
        IAuthorizationEndpointService yetkiServisi,
        RolUcYetkiDurumu durum,
        ILogger gunluk,
        string rolAdi,
        List<AssignEndpointsTotRoleMenuDTO> menuler
    )
    {
        // Codes from all menus, the fixed Users menu included, are flattened into one list, so
        // menu grouping plays no part in the up-to-date check.
        var kodlar = menuler.SelectMany(m => m.Codes).ToList();
        if (await durum.GuncelMiAsync(rolAdi, kodlar))
        {
            gunluk.LogInformation("Rol uç yetkileri güncel, yeniden yazılmadı: {Rol}", rolAdi);
            return;
        }

        await RoleAtaAsync(yetkiServisi, rolAdi, menuler);
    }

    private static async Task RoleAtaAsync
    (
        IAuthorizationEndpointService yetkiServisi,
        string rolAdi,
        List<AssignEndpointsTotRoleMenuDTO> menuler
    )
    {
        if (menuler.Count == 0)
        {
            return;
        }

        await yetkiServisi.AssignEndpointsToRoleAsync(new AssignEndpointsToRoleDTO
        {
            Role = rolAdi,
            Menus = menuler
        });
    }

    /// <summary>
    /// Bir rolün uç menülerini kurar: uçlar menüye göre gruplanır, ardından
    /// her role açık kimlik uçları "Users" menüsüyle eklenir.
    /// </summary>
    private static List<AssignEndpointsTotRoleMenuDTO> RolMenuleri
    (
        IEnumerable<UcNoktaKaydi> uclar,
        PersonelRol rol
    )
    {
        // An empty Roller list means the action had no RolKisiti attribute, so such endpoints go
        // to every role. Distinct matters because the code has no parameter part: two overloads
        // named List, both GET with the same action type and menu, yield one code.
        var menuler = uclar
            .Where(uc => uc.Roller.Count == 0 || uc.Roller.Contains(rol))
            .GroupBy(uc => uc.Menu)
            .Select(grup => new AssignEndpointsTotRoleMenuDTO
            {
                Menu = grup.Key,
                Codes = grup.Select(uc => uc.Kod).Distinct().ToList()
            })
            .ToList();

        menuler.Add(new AssignEndpointsTotRoleMenuDTO
        {
            // Her role açık kimlik uçları.
            Menu = "Users",
            Codes = [.. AuthSabitleri.TumRollereAcikAuthUclari]
        });

        return menuler;
    }

    /// <summary>
    /// Controller'ları <see cref="Program"/> derlemesinden tarar; soyut olmayan her
    /// <see cref="ControllerBase"/> türünün kendi tanımladığı public eylemleri bir uç nokta
    /// kaydı olabilir. Menü, eylemin <see cref="AuthorizeDefinitionAttribute"/>'ündendir.
    /// </summary>
    private static List<UcNoktaKaydi> UcNoktalariTopla()
    {
        // DeclaredOnly keeps public actions inherited from a base controller out, so only methods
        // declared on each concrete controller are scanned.
        return typeof(Program).Assembly
            .GetTypes()
            .Where(tip => typeof(ControllerBase).IsAssignableFrom(tip) && !tip.IsAbstract)
            .SelectMany(tip => tip.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            .Select(UcNoktaKaydiOlustur)
            .Where(kayit => kayit is not null)
            .Select(kayit => kayit!)
            .ToList();
    }

    private static UcNoktaKaydi? UcNoktaKaydiOlustur(MethodInfo metot)
    {
        var tanim = metot.GetCustomAttribute<AuthorizeDefinitionAttribute>();
        if (tanim is null)
        {
            return null;
        }

        // Actions without an HTTP method attribute such as HttpGet are dropped even when they
        // carry AuthorizeDefinition.
        var httpMetodu = HttpMetodu(metot);
        if (httpMetodu is null)
        {
            return null;
        }

        // Rol kısıtı yoksa rol listesi boş kalır.
        var roller = metot.GetCustomAttribute<RolKisitiAttribute>()?.Roller.ToList()
            ?? [];

        // For example, an HttpPost action named Create with an ActionType numeric value of 2 and
        // menu Orders gives "POST.2.Orders.Create", so renaming the method changes the stored
        // code.
        var kod = string.Join(KodAyiraci, httpMetodu, (int)tanim.ActionType, tanim.Menu, metot.Name);
        return new UcNoktaKaydi(tanim.Menu, kod, roller);
    }

    private static string? HttpMetodu(MethodInfo metot)
    {
        // Only the first verb of the first provider is taken, so an action that accepts several
        // verbs contributes a single code.
        return metot.GetCustomAttributes().OfType<IActionHttpMethodProvider>()
            .SelectMany(saglayici => saglayici.HttpMethods)
            .FirstOrDefault();
    }

    private sealed record UcNoktaKaydi(string Menu, string Kod, IReadOnlyCollection<PersonelRol> Roller);
}
