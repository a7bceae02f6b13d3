/*
 * Registers the library's EF interceptors and a test context on a fresh PostgreSQL database and
 * checks what they write. Inserts get their dates and flags set, and every change produces an
 * audit row stamped with the fixed user's name, customer id and address. A delete becomes a soft
 * delete, so the row stays. xUnit builds a new class instance for each test, so each test gets its
 * own database, created in InitializeAsync and deleted in DisposeAsync.
 */
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Library.EFCore;
using Mellanex.Library.EFCore.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Kutuphane;

/// <summary>
/// Minimal entity on the library base class, so it picks up the date, flag and audit columns.
/// </summary>
public class DenemeKaydi : MellanexBaseEntity { public string Ad { get; set; } = ""; }

public class DenemeContext(DbContextOptions<DenemeContext> options) : MellanexContext<DenemeContext>(options)
{
    public DbSet<DenemeKaydi> Kayitlar { get; set; }
}

/// <summary>
/// Fixed user whose user name, customer id and address are expected verbatim in each audit row; the
/// user id is null.
/// </summary>
internal sealed class SabitKullanici : ICurrentUserService
{
    public Guid? GetUserId() => null;
    public string? GetUsername() => "kasiyer";
    public string? GetCustomerId() => "musteri-1";
    public string? GetIpAddress() => "127.0.0.5";
}

/// <summary>The 012 interceptors registered as the program does (AddZemellanexsoftEFCore + AddBelsatecDbContext), on PostgreSQL.</summary>
public sealed class InterceptorTestleri : IAsyncLifetime
{
    private readonly ServiceProvider _saglayici;

    public InterceptorTestleri()
    {
        // New database name per instance, which with one instance per test keeps each test's rows
        // and audits separate.
        var baglanti = $"Host=localhost;Database=kutuphane_{Guid.NewGuid():N};Username=postgres;Password=postgres";
        var servisler = new ServiceCollection();
        servisler.AddScoped<ICurrentUserService, SabitKullanici>();
        servisler.AddZemellanexsoftEFCore();
        servisler.AddBelsatecDbContext<DenemeContext>(o => o.UseNpgsql(baglanti));
        _saglayici = servisler.BuildServiceProvider();
    }

    /// <summary>
    /// Each call opens a new scope, so writing and reading contexts share no tracked entities and
    /// reads go to the database.
    /// </summary>
    private DenemeContext YeniContext() => _saglayici.CreateScope().ServiceProvider.GetRequiredService<DenemeContext>();

    public Task InitializeAsync() => YeniContext().Database.EnsureCreatedAsync();

    public async Task DisposeAsync()
    {
        await YeniContext().Database.EnsureDeletedAsync();
        await _saglayici.DisposeAsync();
    }

    [Fact]
    public async Task Ekleme_ve_guncelleme_tarihleri_ve_denetim_kaydini_yazar()
    {
        // The flags are set opposite to their expected values to show the interceptor overwrites
        // them on insert.
        var kayit = new DenemeKaydi { Ad = "Çay", RowIsActive = false, RowIsDeleted = true };
        await using (var context = YeniContext())
        {
            context.Kayitlar.Add(kayit);
            await context.SaveChangesAsync();
            // Changing the tracked entity and saving again in the same context produces the Update
            // audit.
            kayit.Ad = "Kahve";
            await context.SaveChangesAsync();
        }

        await using var okuma = YeniContext();
        var satir = await okuma.Kayitlar.SingleAsync();
        Assert.True(satir.RowIsActive);
        Assert.False(satir.RowIsDeleted);
        // Created date must be within a minute of now, so it is set in UTC at save time.
        Assert.True(DateTime.UtcNow - satir.RowCreatedDate < TimeSpan.FromMinutes(1));
        Assert.NotNull(satir.RowUpdatedDate);
        var denetim = await okuma.Audits.OrderBy(a => a.RowCreatedDate).ToListAsync();
        // Ordering by creation date puts the insert audit before the update.
        Assert.Equal(["Insert", "Update"], denetim.Select(a => a.Action));
        Assert.All(denetim, a => Assert.Equal((kayit.Id, "DenemeKaydi", "kasiyer", "musteri-1", "127.0.0.5"),
            (a.RecordId, a.TableName, a.Username, a.CustomerId, a.IpAddress)));
        // The update audit keeps the value before the change in OldValues and the value after it
        // in NewValues.
        Assert.Contains("Çay", denetim[1].OldValues);
        Assert.Contains("Kahve", denetim[1].NewValues);
    }

    [Fact]
    public async Task Silme_satiri_tutar_ve_silindi_isaretler()
    {
        var kayit = new DenemeKaydi { Ad = "Su" };
        await using (var context = YeniContext())
        {
            context.Kayitlar.Add(kayit);
            await context.SaveChangesAsync();
            // Remove followed by save; the row is expected to survive with its deleted flag set.
            context.Kayitlar.Remove(kayit);
            await context.SaveChangesAsync();
        }

        await using var okuma = YeniContext();
        var satir = await okuma.Kayitlar.SingleAsync();
        Assert.True(satir.RowIsDeleted);
        Assert.False(satir.RowIsActive);
        // The date interceptor runs first and turns the delete into an update, so the audit sees an update.
        Assert.Equal(["Insert", "Update"], await okuma.Audits.OrderBy(a => a.RowCreatedDate).Select(a => a.Action).ToListAsync());
    }
}
