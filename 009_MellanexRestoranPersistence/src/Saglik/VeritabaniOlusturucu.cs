/*
 * Opens a non-pooled connection to SemaSabitleri.YonetimVeritabani with otherwise the same
 * settings, queries pg_database for the target name, and issues CREATE DATABASE only when no row
 * comes back.
 */
using Mellanex.Restoran.Application.Constants;
using Npgsql;

namespace Mellanex.Restoran.Persistence.Saglik;

/// <summary>Bağlantı cümlesindeki veritabanı yoksa yönetim veritabanına bağlanıp oluşturur.</summary>
public static class VeritabaniOlusturucu
{
    public static async Task OlusturAsync(string baglantiCumlesi, CancellationToken iptalJetonu)
    {
        var hedef = new NpgsqlConnectionStringBuilder(baglantiCumlesi);
        string? ad = hedef.Database;
        // With no database name there is nothing to check, so no connection is opened.
        if (string.IsNullOrWhiteSpace(ad))
            return;
        // The target may not exist yet, so another database is used; turning Pooling off keeps
        // this connection out of the pool.
        var yonetim = new NpgsqlConnectionStringBuilder(baglantiCumlesi) { Database = SemaSabitleri.YonetimVeritabani, Pooling = false };
        await using var baglanti = new NpgsqlConnection(yonetim.ConnectionString);
        await baglanti.OpenAsync(iptalJetonu);
        await using var sorgu = new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = @ad", baglanti);
        sorgu.Parameters.AddWithValue("ad", ad);
        if (await sorgu.ExecuteScalarAsync(iptalJetonu) != null)
            return;
        // CREATE DATABASE takes no parameters; the name is quoted as an identifier.
        await using var olustur = new NpgsqlCommand($"CREATE DATABASE \"{ad.Replace("\"", "\"\"")}\"", baglanti);
        await olustur.ExecuteNonQueryAsync(iptalJetonu);
    }
}
