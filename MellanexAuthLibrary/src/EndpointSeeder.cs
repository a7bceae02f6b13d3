/*
 * Scans the host program's controllers for actions marked with AuthorizeDefinition and an HTTP
 * method attribute. It stores a Menu for each distinct menu name and an Endpoint for each built
 * code. Existing menus and endpoints are loaded into memory first. New rows go into both those
 * lists and the context, so later actions in the same run reuse them. Everything is written in one
 * SaveChangesAsync.
 */
using System.Reflection;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Domain.Entities;
using Mellanex.Auth.Library.Extensions;
using Mellanex.Auth.Persistence.Contexts;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Endpoint = Mellanex.Auth.Domain.Entities.Endpoint;

namespace Mellanex.Auth.Library;

public static class EndpointSeeder
{
    /// <summary>
    /// Records every controller action of the program's assembly that carries [AuthorizeDefinition] as a Menu and
    /// an Endpoint. The code is "{HTTP}.{(int)ActionType}.{Menu}.{Action}", as RolUcYetkileriSeeder builds it.
    /// Idempotent: existing menus and codes are kept, only their definition is refreshed.
    /// </summary>
    public static async Task SeedEndpoints(this WebApplication app)
    {
        // ProgramType comes from the options singleton that AddMellanexAuthServices registers, so
        // that call must come first or GetRequiredService throws.
        Type programType = app.Services.GetRequiredService<MellanexAuthOptions>().ProgramType;
        using IServiceScope scope = app.Services.CreateScope();
        // AuthDbContext is registered as scoped, so it is resolved from a scope that is disposed
        // when the method returns.
        AuthDbContext context = scope.ServiceProvider.GetRequiredService<AuthDbContext>();

        List<Menu> menus = await context.Menus.ToListAsync();
        List<Endpoint> endpoints = await context.Endpoints.ToListAsync();
        // DeclaredOnly limits the scan to methods each concrete controller declares, so actions
        // inherited from a base controller are not seen. Only an action's first HTTP method
        // counts. Actions lacking either attribute are dropped.
        var actions = programType.Assembly.GetTypes()
            .Where(t => typeof(ControllerBase).IsAssignableFrom(t) && !t.IsAbstract)
            .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            .Select(m => (Method: m, Definition: m.GetCustomAttribute<AuthorizeDefinitionAttribute>(),
                Http: m.GetCustomAttributes().OfType<IActionHttpMethodProvider>().SelectMany(p => p.HttpMethods).FirstOrDefault()))
            .Where(a => a.Definition is not null && a.Http is not null);

        foreach (var (method, definition, http) in actions)
        {
            // Menu names are matched exactly, so differently cased names would create separate
            // menus.
            Menu? menu = menus.FirstOrDefault(m => m.Name == definition.Menu);
            if (menu is null)
            {
                menus.Add(menu = new Menu { Id = Guid.NewGuid(), Name = definition.Menu });
                context.Menus.Add(menu);
            }

            // Example: [HttpPost] on Create, with Menu "Users" and an ActionType whose value is 1,
            // yields "POST.1.Users.Create".
            string code = string.Join(".", http, (int)definition.ActionType, definition.Menu, method.Name);
            Endpoint? endpoint = endpoints.FirstOrDefault(e => e.Code == code);
            // For a known code only Definition is refreshed; its menu, action type and HTTP method
            // stay as stored. Stored codes with no matching action are left in place.
            if (endpoint is not null)
            {
                endpoint.Definition = definition.Definition;
                continue;
            }

            endpoints.Add(endpoint = new Endpoint
            {
                Id = Guid.NewGuid(),
                Code = code,
                ActionType = definition.ActionType.ToString(),
                HttpType = http,
                Definition = definition.Definition,
                Menu = menu
            });
            context.Endpoints.Add(endpoint);
        }

        await context.SaveChangesAsync();
    }
}
