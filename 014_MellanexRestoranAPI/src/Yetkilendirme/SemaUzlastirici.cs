using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Storage;

namespace Mellanex.Restoran.API.Yetkilendirme;

/// <summary>
/// Şema denetçisi: EF Core modeli ile veritabanındaki fiili sütun kümesi karşılaştırılır;
/// modelde olup veritabanında olmayan tablo/sütunlar artımlı olarak eklenir. Mevcut
/// tablo/sütunlar değiştirilmez. Eklenecek sütun NOT NULL ise mevcut satırlar için
/// varsayılan verilir (metin: boş, byte dizisi: boş, diğer: türün varsayılanı).
/// </summary>
public static class SemaUzlastirici
{
    /// <summary>
    /// Veritabanındaki fiili sütun satırı; sorgu sütunları bu adlarla eşlenir.
    /// </summary>
    public sealed class SemaSatiri
    {
        public string Sema { get; set; } = string.Empty;
        public string Tablo { get; set; } = string.Empty;
        public string Sutun { get; set; } = string.Empty;
    }

    /// <summary>
    /// Modelde olup veritabanında olmayan tablo/sütunları ekler; eksik yoksa
    /// dokunmaz. Dönüş: eklenen işlem sayısı.
    /// </summary>
    public static async Task<int> EksikleriEkleAsync(DbContext baglam, CancellationToken iptal)
    {
        // The design-time model is diffed against a null source, so every table in the model comes
        // back as a create operation to be filtered.
        var model = baglam.GetService<IDesignTimeModel>().Model;
        var islemler = baglam.GetService<IMigrationsModelDiffer>()
            .GetDifferences(null, model.GetRelationalModel());

        var mevcut = await MevcutSutunlarAsync(baglam, iptal);
        var eklenecek = EklenecekIslemler(islemler, mevcut).ToList();
        if (eklenecek.Count == 0)
        {
            return 0;
        }

        // SQL is generated only for the filtered operations, so existing tables and columns are
        // never altered or dropped.
        var komutlar = baglam.GetService<IMigrationsSqlGenerator>().Generate(eklenecek, model);
        // All commands run in one transaction; a failure rolls back the whole batch and no partial
        // schema is committed.
        await using var islem = await baglam.Database.BeginTransactionAsync(iptal);
        foreach (var komut in komutlar)
        {
            await baglam.Database.ExecuteSqlRawAsync(komut.CommandText, iptal);
        }

        await islem.CommitAsync(iptal);
        return eklenecek.Count;
    }

    /// <summary>
    /// Yalnız fiilen eksik olan işlemleri seçer: şema işlemleri, olmayan tablolar ve
    /// bu tabloların indeksleri, mevcut tablolarda eksik sütunlar.
    /// </summary>
    public static IEnumerable<MigrationOperation> EklenecekIslemler(
        IEnumerable<MigrationOperation> islemler, ISet<string> mevcut)
    {
        // Records tables created in this pass; only their indexes are emitted, indexes of existing
        // tables are left untouched.
        var yeniTablolar = new HashSet<string>();
        foreach (var islem in islemler)
        {
            // Schema operations always pass through, before any table that may need the schema.
            if (islem is EnsureSchemaOperation sema)
            {
                yield return sema;
                continue;
            }

            if (islem is CreateTableOperation tablo)
            {
                if (!mevcut.Contains(Anahtar(tablo.Schema, tablo.Name)))
                {
                    yeniTablolar.Add(Anahtar(tablo.Schema, tablo.Name));
                    yield return tablo;
                    continue;
                }

                // For an existing table each missing column becomes its own add-column operation.
                foreach (var sutun in tablo.Columns
                    .Where(w => !mevcut.Contains(Anahtar(tablo.Schema, tablo.Name, w.Name))))
                {
                    yield return SutunEkle(tablo, sutun);
                }
            }

            // Relies on the create-table operation coming before its indexes in the diff; an index
            // seen earlier would be dropped.
            if (islem is CreateIndexOperation indeks && yeniTablolar.Contains(Anahtar(indeks.Schema, indeks.Table)))
            {
                yield return indeks;
            }
        }
    }

    /// <summary>
    /// NOT NULL sütun eklerken mevcut satırlar için varsayılan verir: metin için
    /// string.Empty, byte dizisi için boş dizi, diğer türler için türün varsayılanı.
    /// </summary>
    private static AddColumnOperation SutunEkle(
        CreateTableOperation tablo, AddColumnOperation sutun)
    {
        sutun.Schema = tablo.Schema;
        sutun.Table = tablo.Name;
        // A column that is nullable or already has a value or SQL default is left as is.
        if (sutun.IsNullable || sutun.DefaultValue is not null || sutun.DefaultValueSql is not null)
        {
            return sutun;
        }

        sutun.DefaultValue = sutun.ClrType == typeof(string)
            ? string.Empty
            : sutun.ClrType == typeof(byte[])
                ? Array.Empty<byte>()
                : Activator.CreateInstance(sutun.ClrType);
        return sutun;
    }

    private static async Task<ISet<string>> MevcutSutunlarAsync(DbContext baglam, CancellationToken iptal)
    {
        // Reads information_schema for every schema; a table key is added for each of its column
        // rows, so a table with no columns would be seen as missing.
        var satirlar = await baglam.Database.SqlQueryRaw<SemaSatiri>(
"SELECT table_schema AS \"Sema\", table_name AS \"Tablo\", column_name AS \"Sutun\" FROM information_schema.columns").ToListAsync(iptal);
        var mevcut = new HashSet<string>();
        foreach (var satir in satirlar)
        {
            mevcut.Add(Anahtar(satir.Sema, satir.Tablo));
            mevcut.Add(Anahtar(satir.Sema, satir.Tablo, satir.Sutun));
        }
        return mevcut;
    }

    public static string Anahtar(string sema, string tablo, string? sutun = null)
    {
        // A null schema maps to "public", so keys from the model match rows read from the
        // database, e.g. "public.Siparis.Tutar".
        return (sema ?? "public") + "." + tablo + (sutun is null ? string.Empty : "." + sutun);
    }
}
