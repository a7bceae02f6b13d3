/*
 * Thin command layer over a connection and transaction supplied by the caller, and every command
 * joins that transaction. Komut clones the given parameters, so the same parameter objects can be
 * reused across commands, as in the row-by-row loop. KorumaliCalistirAsync wraps a command in a
 * numbered savepoint, so an integrity violation undoes only that command and the transaction stays
 * usable.
 */
using Npgsql;

namespace Mellanex.Restoran.Persistence.Senkron;

/// <summary>
/// Aktarım için ince veri erişimi: parametreli komut, satır okuyucu ve
/// bütünlük hatasını savepoint ile sınırlayan koruma. Değerler hep parametre.
/// </summary>
public sealed class SenkronVeritabani(NpgsqlConnection baglanti, NpgsqlTransaction islem)
{
    /// <summary>
    /// SQLSTATE class 23 covers integrity constraint violations such as unique, foreign key,
    /// not-null and check.
    /// </summary>
    private const string ButunlukHatasiOneki = "23";
    /// <summary>
    /// The counter gives each savepoint on this instance a unique name: senkron_1, senkron_2, and
    /// so on.
    /// </summary>
    private int _kayitNoktasi;

    public static NpgsqlParameter Metin(string ad, string deger) =>
        new(ad, NpgsqlTypes.NpgsqlDbType.Text) { Value = deger };

    /// <summary>
    /// Bound as Text; the SQL casts it with ::json.
    /// </summary>
    public static NpgsqlParameter Json(string ad, string deger) =>
        new(ad, NpgsqlTypes.NpgsqlDbType.Text) { Value = deger };

    public static NpgsqlParameter Kimlik(string ad, Guid? deger) =>
        new(ad, NpgsqlTypes.NpgsqlDbType.Uuid) { Value = (object?)deger ?? DBNull.Value };

    public static NpgsqlParameter Tarih(string ad, DateTime deger) =>
        new(ad, NpgsqlTypes.NpgsqlDbType.Timestamp) { Value = deger };

    public async Task<int> CalistirAsync(string sql, params NpgsqlParameter[] parametreler)
    {
        await using var komut = Komut(sql, parametreler);
        return await komut.ExecuteNonQueryAsync();
    }

    /// <summary>
    /// Sorgunun bütün satırlarını değer dizileri olarak okur.
    /// </summary>
    public async Task<List<object[]>> OkuAsync(string sql, params NpgsqlParameter[] parametreler)
    {
        await using var komut = Komut(sql, parametreler);
        await using var okuyucu = await komut.ExecuteReaderAsync();
        var satirlar = new List<object[]>();
        while (await okuyucu.ReadAsync())
        {
            var deger = new object[okuyucu.FieldCount];
            // A database NULL arrives here as DBNull.Value.
            okuyucu.GetValues(deger);
            satirlar.Add(deger);
        }

        return satirlar;
    }

    /// <summary>
    /// Reads the first column of the first row; SimdiyiOku yields exactly one row.
    /// </summary>
    public async Task<DateTime> SimdiAsync() =>
        (DateTime)(await OkuAsync(SenkronSql.SimdiyiOku))[0][0];

    /// <summary>
    /// Komutu bir savepoint içinde çalıştırır; bütünlük hatasında yalnızca
    /// savepoint'e geri döner ve <c>null</c> verir, işlem sürer.
    /// </summary>
    public async Task<int?> KorumaliCalistirAsync(string sql, params NpgsqlParameter[] parametreler)
    {
        var nokta = "senkron_" + ++_kayitNoktasi;
        await islem.SaveAsync(nokta);
        try
        {
            var sonuc = await CalistirAsync(sql, parametreler);
            // Releasing on success stops savepoints from piling up across many guarded calls.
            await islem.ReleaseAsync(nokta);
            return sonuc;
        }
        catch (PostgresException hata) when (hata.SqlState.StartsWith(ButunlukHatasiOneki, StringComparison.Ordinal))
        {
            await islem.RollbackAsync(nokta);
            return null;
        }
    }

    private NpgsqlCommand Komut(string sql, NpgsqlParameter[] parametreler)
    {
        var komut = new NpgsqlCommand(sql, baglanti, islem);
        // Cloning lets callers pass the same parameter instances to several commands.
        komut.Parameters.AddRange(parametreler.Select(s => s.Clone()).ToArray());
        return komut;
    }
}
