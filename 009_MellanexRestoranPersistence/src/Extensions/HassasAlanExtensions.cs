/*
 * Binds one value converter and a 512 length limit to nine sensitive string columns across six
 * entity types. Every write passes the value through the protector's Koru, and every read passes
 * it through Coz. GocSorgulari queries the same column list, so a column added here also needs an
 * entry there, or rows already stored as plain text will not be picked up.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Mellanex.Restoran.Application.Abstractions.Guvenlik;
using Mellanex.Restoran.Domain.Entities;

namespace Mellanex.Restoran.Persistence.Extensions;

/// <summary>
/// Hassas alanlara yazarken sifreleyen, okurken cozen donusumu baglar.
/// </summary>
public static class HassasAlanExtensions
{
    /// <summary>
    /// Hassas alanlarin her birine koruyucu uzerinden calisan donusumu ve 512 uzunluk sinirini verir.
    /// </summary>
    public static void HassasAlanlariSifrele(this ModelBuilder modelBuilder, IHassasVeriKoruyucu koruyucu)
    {
        // A single converter instance serves all nine properties. By default EF Core does not hand
        // null to a converter, so null columns stay null in both directions.
        var donusum = new ValueConverter<string?, string?>(
            deger => koruyucu.Koru(deger),
            deger => koruyucu.Coz(deger));

        modelBuilder.Entity<OdemeTipiParametresi>().Property(p => p.Deger)
            .HasConversion(donusum)
            .HasMaxLength(512);

        modelBuilder.Entity<PazarYeriAyar>().Property(p => p.ApiAnahtari)
            .HasConversion(donusum)
            .HasMaxLength(512);

        modelBuilder.Entity<PazarYeriAyar>().Property(p => p.ApiSifresi)
            .HasConversion(donusum)
            .HasMaxLength(512);

        modelBuilder.Entity<PazarYeriAyar>().Property(p => p.WebhookGizliAnahtari)
            .HasConversion(donusum)
            .HasMaxLength(512);

        modelBuilder.Entity<QrMenuAyar>().Property(p => p.GizliAnahtar)
            .HasConversion(donusum)
            .HasMaxLength(512);

        modelBuilder.Entity<MobilKopruAyar>().Property(p => p.GizliAnahtar)
            .HasConversion(donusum)
            .HasMaxLength(512);

        modelBuilder.Entity<Sube>().Property(p => p.LisansAnahtari)
            .HasConversion(donusum)
            .HasMaxLength(512);

        modelBuilder.Entity<EBelgeAyar>().Property(p => p.ApiAnahtari)
            .HasConversion(donusum)
            .HasMaxLength(512);

        modelBuilder.Entity<EBelgeAyar>().Property(p => p.ApiSifresi)
            .HasConversion(donusum)
            .HasMaxLength(512);
    }
}
