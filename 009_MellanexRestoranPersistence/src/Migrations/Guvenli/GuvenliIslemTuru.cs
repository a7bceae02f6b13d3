using Microsoft.EntityFrameworkCore.Migrations.Operations;

namespace Mellanex.Restoran.Persistence.Migrations.Guvenli;

/// <summary>Migration islemini ekleme yonlu ya da silme yonlu diye ayirir; SQL onunla sarilir.</summary>
public static class GuvenliIslemTuru
{
    /// <summary>Nesne zaten varsa atlanir. 42701 sutun,42P07 tablo,42710 indeks/anahtar,42P06 sema.</summary>
    private const string EklemeHatalari =
        "duplicate_column OR duplicate_table OR duplicate_object OR duplicate_schema";

    /// <summary>Nesne zaten yoksa atlanir. 42703 sutun,42P01 tablo,42704 indeks/anahtar.</summary>
    private const string SilmeHatalari =
        "undefined_column OR undefined_table OR undefined_object";

    /// <summary>
    /// Islemin yonunu verir. Bilinmeyen islem null.
    /// </summary>
    public static Tur? Coz(MigrationOperation islem)
    {
        // Only these operation kinds get a direction; anything else returns null and is emitted by
        // the base generator unchanged.
        if (islem is AddColumnOperation or CreateTableOperation or CreateIndexOperation
            or AddForeignKeyOperation or AddPrimaryKeyOperation or AddUniqueConstraintOperation
            or AddCheckConstraintOperation)
        {
            return Tur.Ekleme;
        }

        if (islem is DropColumnOperation or DropTableOperation or DropIndexOperation
            or DropForeignKeyOperation or DropPrimaryKeyOperation or DropUniqueConstraintOperation
            or DropCheckConstraintOperation)
        {
            return Tur.Silme;
        }

        // Renames, alters and raw SQL operations fall here and stay unwrapped, so a rerun of them
        // can still fail.
        return null;
    }

    /// <summary>
    /// Uretilen komutu bir PostgreSQL DO bloguna alir; islemin yonune gore beklenen
    /// hata olursa komut atlanir.
    /// </summary>
    public static string Sar(string sql, Tur tur)
    {
        // The trailing semicolon is stripped because the body is placed before "; EXCEPTION" and a
        // doubled semicolon would be an empty statement.
        var govde = sql.Trim().TrimEnd(';');
        var hatalar = tur == Tur.Ekleme ? EklemeHatalari : SilmeHatalari;
        // The dollar-quote tag must not appear inside the generated SQL, or the DO block would end
        // early.
        return $"DO $rbx_guvenli$ BEGIN {govde}; EXCEPTION WHEN {hatalar} THEN NULL; END $rbx_guvenli$;";
    }

    public enum Tur
    {
        Ekleme,
        Silme,
    }
}
