namespace Mellanex.Restoran.Persistence.Saglik;

/// <summary>Modeller "timestamp without time zone" kullandığından Npgsql'in eski zaman damgası davranışını açar.</summary>
public static class NpgsqlZamanDamgasiAyari
{
    public static void Uygula() => AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
}
