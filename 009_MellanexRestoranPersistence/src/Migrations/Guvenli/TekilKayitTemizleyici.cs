/*
 * Produces a PostgreSQL DO block that deletes duplicate rows before a unique index is created, so
 * that index creation succeeds. Duplicates are ranked with row_number over the index columns. The
 * sort order is chosen inside the database, based on which columns the table actually has.
 */
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Storage;

namespace Mellanex.Restoran.Persistence.Migrations.Guvenli;

/// <summary>
/// Tekil indeks eklenmeden önce çoğaltılmış kayıtları temizler. İndeks sütunlarından
/// biri NULL olan kayıtlara dokunulmaz.
/// <para>
/// Her grupta en yeni kayıt kalır. Diğerleri, tabloda RowIsDeleted sütunu varsa önce
/// soft-silinir, sonra fiziksel olarak silinir; yabancı anahtar silmeyi engellerse
/// kayıt soft-silinmiş olarak kalır.
/// </para>
/// </summary>
public static class TekilKayitTemizleyici
{
    public static string? Uret(MigrationOperation islem, ISqlGenerationHelper yardimci)
    {
        // Other operations and non-unique indexes return null, which means no cleanup is needed.
        if (islem is not CreateIndexOperation indeks || !indeks.IsUnique)
        {
            return null;
        }

        var tablo = yardimci.DelimitIdentifier(indeks.Table, indeks.Schema);
        var sutunlar = string.Join(", ", indeks.Columns.Select(s => yardimci.DelimitIdentifier(s)));
        // Rows with a NULL in any index column are excluded, since they do not clash under a
        // default unique index. A partial index's filter is ANDed in.
        var kosul = string.Join(" AND ", indeks.Columns
            .Select(s => yardimci.DelimitIdentifier(s) + " IS NOT NULL"));
        if (!string.IsNullOrWhiteSpace(indeks.Filter))
        {
            kosul += " AND (" + indeks.Filter + ")";
        }

        // The unquoted schema, defaulting to public, and the table name are used for the
        // information_schema lookups.
        return Govde(tablo, sutunlar, kosul, indeks.Schema ?? "public", indeks.Table);
    }

    private static string Govde(string tablo, string sutunlar, string kosul, string sema, string tabloAdi)
    {
        // %s is left for format() to fill with the runtime order. Ranking newest first makes
        // sira_no 1 the kept row and marks every higher number as a duplicate.
        var segment = $"SELECT ctid FROM (SELECT ctid, " +
            $"row_number() OVER (PARTITION BY {sutunlar} ORDER BY %s) AS sira_no FROM {tablo} WHERE {kosul}) x WHERE sira_no > 1";
        // Single quotes are doubled because both statements are embedded inside quoted format()
        // literals.
        var silindi = Kacir($"UPDATE {tablo} SET \"RowIsDeleted\" = true WHERE ctid IN ({segment})");
        // The delete runs in an inner block: a foreign key violation undoes only the delete, so
        // the soft-deleted rows stay. The outer handler ignores a missing table or column.
        var fizikselSilme = Kacir($"DELETE FROM {tablo} WHERE ctid IN ({segment})");

        // Siralama: varsa RowCreatedDate, varsa Id, en son ctid; en yeni kayit kalir.
        return $"DO $rbx_tekil$\nDECLARE sira text;\nBEGIN\n" +
               $"    sira := concat_ws(', ',\n" +
               $"        CASE WHEN EXISTS (SELECT 1 FROM information_schema.columns WHERE table_schema = '{sema}' AND table_name = '{tabloAdi}' AND column_name = 'RowCreatedDate') THEN '\"RowCreatedDate\" DESC NULLS LAST' END,\n" +
               $"        CASE WHEN EXISTS (SELECT 1 FROM information_schema.columns WHERE table_schema = '{sema}' AND table_name = '{tabloAdi}' AND column_name = 'Id') THEN '\"Id\" DESC' END,\n" +
               $"        'ctid DESC');\n" +
               $"    IF EXISTS (SELECT 1 FROM information_schema.columns WHERE table_schema = '{sema}' AND table_name = '{tabloAdi}' AND column_name = 'RowIsDeleted') THEN\n" +
               $"        EXECUTE format('{silindi}', sira);\n" +
               $"    END IF;\n" +
               $"    BEGIN\n" +
               $"        EXECUTE format('{fizikselSilme}', sira);\n" +
               $"    EXCEPTION WHEN foreign_key_violation THEN NULL;\n" +
               $"    END;\n" +
               $"EXCEPTION WHEN undefined_table OR undefined_column THEN NULL;\n" +
               $"END $rbx_tekil$;";
    }

    private static string Kacir(string sql) => sql.Replace("'", "''");
}
