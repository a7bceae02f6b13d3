/*
 * Starts an in-memory web app with the library's exception handlers and an endpoint that always
 * throws. The test expects a 500 response whose body is problem details. Its title carries the
 * exception message and its detail names the exception type.
 */
using System.Net;
using System.Net.Http.Json;
using Mellanex.Global.Error.Handling;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.TestHost;

namespace Mellanex.Tests.Kutuphane;

public class HataYakalayiciTestleri
{
    [Fact]
    public async Task Yakalanmamis_hata_problem_yaniti_olur()
    {
        var builder = WebApplication.CreateBuilder();
        // UseTestServer swaps Kestrel for the in-memory TestServer that GetTestClient talks to.
        builder.WebHost.UseTestServer();
        builder.Services.AddMellanexExceptionHandlers();
        await using var app = builder.Build();
        // The parameterless overload relies on the handlers registered above to write the
        // response.
        app.UseExceptionHandler();
        // The explicit string return type lets a lambda whose body only throws still be mapped as
        // a GET endpoint.
        app.MapGet("/patla", string () => throw new InvalidOperationException("Beklenmeyen durum"));
        await app.StartAsync();

        var yanit = await app.GetTestClient().GetAsync("/patla");

        Assert.Equal(HttpStatusCode.InternalServerError, yanit.StatusCode);
        var problem = await yanit.Content.ReadFromJsonAsync<ProblemDetails>();
        Assert.Equal((500, "Beklenmeyen durum"), (problem!.Status, problem.Title));
        // The detail is only checked to contain the exception type name, not to match it exactly.
        Assert.Contains("InvalidOperationException", problem.Detail);
    }
}
