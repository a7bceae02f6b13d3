/*
 * Builds the row filter and command used for backup export and soft delete. Komut binds the
 * filter's @sube placeholder, so the two must be used together.
 */
using Npgsql;

namespace Mellanex.Restoran.Persistence.Services.Yedek
{
    public static class YedekSuzgeci
    {
        public static string Kosul(YedekTablosu tablo, YedekBaglami baglam)
        {
            string kosul = $"\"{"RowIsDeleted"}\" = false";

            if (!tablo.SubeliMi) return kosul;

            // Head-office contexts also match rows without a branch, giving e.g. "RowIsDeleted" =
            // false AND ("SubeId" = @sube OR "SubeId" IS NULL).
            string bosSube = tablo.SubeBosOlabilir && baglam.MerkezMi
                ? $" OR \"{"SubeId"}\" IS NULL"
                : string.Empty;

            return $"{kosul} AND (\"{"SubeId"}\" = @sube{bosSube})";
        }

        public static NpgsqlCommand Komut(YedekBaglami baglam, string sql)
        {
            NpgsqlCommand komut = new(sql, baglam.Baglanti, baglam.Islem);
            komut.Parameters.AddWithValue("sube", baglam.SubeId);

            return komut;
        }
    }
}
