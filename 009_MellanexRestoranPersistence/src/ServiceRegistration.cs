/*
 * Registers persistence: RestoranDbContext through AddBelsatecDbContext on Npgsql with the
 * PostgreSQL connection string, then fifteen chained module registrations on the same collection,
 * which is then returned.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Library.EFCore;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Moduller;

namespace Mellanex.Restoran.Persistence;

public static class ServiceRegistration
{
    /// <summary>RestoranDbContext'i Npgsql ile ve modül kayıtlarını ekler.</summary>
    public static IServiceCollection AddPersistenceServices(this IServiceCollection services, IConfiguration configuration)
    {
        string? baglanti = configuration.GetConnectionString("PostgreSQL");
        // ReplaceService swaps the EF Core migrations SQL generator for GuvenliMigrationSqlUretici
        // in this context.
        services.AddBelsatecDbContext<RestoranDbContext>(o => o.UseNpgsql(baglanti)
            .ReplaceService<IMigrationsSqlGenerator, Migrations.Guvenli.GuvenliMigrationSqlUretici>());
        // The result of each call is the receiver of the next, so the registrations run in the
        // order written.
        services.AddCekirdekModulu().AddSatisModulu().AddTanimlarModulu().AddCariModulu().AddKampanyaModulu()
            .AddPazarYeriModulu().AddQrMenuModulu().AddMutfakModulu().AddStokModulu().AddOtelModulu().AddKopruModulu()
            .AddRaporModulu().AddTicariModulu().AddKuryeModulu().AddYetkiModulu();
        return services;
    }
}
