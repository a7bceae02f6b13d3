/*
 * Restores exported tables under new ids. TabloyuYukleAsync inserts each JSON row with a fresh
 * Guid and records it under the row's table and number, so rows loaded later can turn _r/_t
 * references into the new Guids. References therefore resolve only to tables loaded earlier. A raw
 * _d reference is kept only if its target row exists. A self-reference to a row that is not yet
 * inserted starts as null and is patched once the whole table is loaded.
 */
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using Npgsql;
using NpgsqlTypes;
using Mellanex.Restoran.Application.Dtos.Yedek;

namespace Mellanex.Restoran.Persistence.Services.Yedek
{
    public class YedekYukleyici
    {
        private YedekBaglami baglam;
        /// <summary>
        /// Maps (exported table, number) to the Guid given at insert. It is kept across tables so
        /// that later tables can resolve references to earlier ones.
        /// </summary>
        private readonly Dictionary<(string Tablo, int No), Guid> _yeniler;
        /// <summary>
        /// Caches existence checks for external references per target table and Guid, so each pair
        /// is queried only once.
        /// </summary>
        private readonly Dictionary<(string Tablo, Guid Kimlik), bool> _varlar;
        /// <summary>
        /// Self-references waiting for their target row; the list is cleared at the start of each
        /// table.
        /// </summary>
        private readonly List<Erteleme> _ertelenenler;

        public YedekYukleyici(YedekBaglami baglam)
        {
            this.baglam = baglam;
            _yeniler = new();
            _varlar = new();
            _ertelenenler = new();
            // Schema used only for external-reference existence checks; an init assignment can
            // replace this default.
            Sema = "restoran";
        }

        public async Task KaldirAsync(YedekTablosu tablo, CancellationToken iptal)
        {
            // Flags rows as deleted instead of removing them, using the same branch scope as
            // export.
            string sql = $"UPDATE {tablo.TamAd} SET \"{"RowIsDeleted"}\" = true " +
                         $"WHERE {YedekSuzgeci.Kosul(tablo, baglam)}";

            await using NpgsqlCommand komut = YedekSuzgeci.Komut(baglam, sql);
            await komut.ExecuteNonQueryAsync(iptal);
        }

        public async Task<YedekTabloOzeti> TabloyuYukleAsync(YedekTablosu tablo,
                                                             JsonElement satirlar,
                                                             CancellationToken iptal)
        {
            YedekTabloOzeti ozet = new() { Tablo = tablo.Tablo, Ad = tablo.Ad };
            _ertelenenler.Clear();

            foreach (JsonElement oge in satirlar.EnumerateArray())
            {
                // A false result means nothing was inserted for the row.
                if (await SatirEkleAsync(tablo, oge, iptal))
                    ozet.KayitSayisi++;
                else
                    ozet.AtlananSayisi++;
            }

            // Runs after all rows are inserted, so every self-referenced target that loaded now
            // exists.
            await ErtelenenleriYazAsync(tablo, iptal);
            return ozet;
        }

        private async Task<bool> SatirEkleAsync(YedekTablosu tablo,
                                                JsonElement satir,
                                                CancellationToken iptal)
        {
            // Exported rows carry only their number, so each restored row gets a new Guid.
            Guid kimlik = Guid.NewGuid();

            Dictionary<string, (object Deger, NpgsqlDbType? Tur)> degerler = TemelDegerler(tablo, satir, kimlik);

            foreach (YedekKolonu kolon in tablo.Kolonlar)
            {
                // Properties missing from the JSON are left out of the INSERT, so the column's
                // database default applies.
                if (!satir.TryGetProperty(kolon.Ozellik, out JsonElement oge)) continue;

                (bool tamam, (object deger, NpgsqlDbType? tur) cozum) = await DegerCozAsync(tablo, kolon, oge, kimlik, iptal);
                // An unresolvable required reference drops the whole row before anything is
                // written.
                if (!tamam) return false;

                degerler[kolon.Sutun] = cozum;
            }

            await EkleAsync(tablo, degerler, iptal);

            // The row is recorded only after a successful insert, so references to skipped rows
            // never resolve.
            _yeniler[(tablo.Tablo, satir.GetProperty("_k").GetInt32())] = kimlik;
            return true;
        }

        private Dictionary<string, (object Deger, NpgsqlDbType? Tur)> TemelDegerler(YedekTablosu tablo, JsonElement satir, Guid kimlik)
        {
            DateTime simdi = DateTime.UtcNow;

            Dictionary<string, (object Deger, NpgsqlDbType? Tur)> degerler = new()
            {
                ["Id"] = (kimlik, null),
                ["RowCreatedDate"] = (simdi, null),
                ["RowUpdatedDate"] = (simdi, null),
                ["RowIsDeleted"] = (false, null),
            };

            if (!tablo.SubeliMi) return degerler;

            // Rows marked _m get a null SubeId; all other rows take the loading context's branch.
            degerler["SubeId"] = (MerkeziMi(satir) ? DBNull.Value : baglam.SubeId, null);
            return degerler;
        }

        private static bool MerkeziMi(JsonElement satir)
        {
            return satir.TryGetProperty("_m", out JsonElement m) && m.GetBoolean();
        }

        private async Task<(bool Tamam, (object Deger, NpgsqlDbType? Tur))> DegerCozAsync(YedekTablosu tablo,
                                                                                          YedekKolonu kolon,
                                                                                          JsonElement oge,
                                                                                          Guid kimlik,
                                                                                          CancellationToken iptal)
        {
            if (oge.ValueKind == JsonValueKind.Null)
                return (true, (DBNull.Value, null));

            // Scalars are converted by column type; only JSON objects are treated as references.
            if (oge.ValueKind != JsonValueKind.Object)
                return (true, YedekDegerCevirici.Oku(oge, kolon.Tur));

            Guid? hedef = await ReferansCozAsync(tablo, kolon, oge, kimlik, iptal);

            // An unresolved reference gives null for a nullable column and fails the row for a
            // required one.
            if (hedef == null && !kolon.BosOlabilir)
                return (false, (DBNull.Value, null));

            return (true, (hedef == null ? (object)DBNull.Value : hedef.Value, null));
        }

        private async Task<Guid?> ReferansCozAsync(YedekTablosu tablo,
                                                   YedekKolonu kolon,
                                                   JsonElement oge,
                                                   Guid kimlik,
                                                   CancellationToken iptal)
        {
            if (oge.TryGetProperty("_d", out JsonElement disKimlik))
                return await DisReferansAsync(kolon, disKimlik.GetGuid(), iptal);

            // E.g. {"_r":3,"_t":"Urun"} resolves to the Guid recorded when the Urun row with _k 3
            // was inserted.
            int no = oge.GetProperty("_r").GetInt32();
            string hedefTablo = oge.GetProperty("_t").GetString()!;

            if (_yeniler.TryGetValue((hedefTablo, no), out Guid yeni))
                return yeni;

            // Kendine referans: önce ana kaydı eklemek, sonra geri yazmak.
            if (hedefTablo == tablo.Tablo && kolon.BosOlabilir)
                _ertelenenler.Add(new Erteleme(kimlik, kolon, no));

            // A target that is not yet loaded, or was skipped, gives null; only nullable
            // self-references are patched later.
            return null;
        }

        private async Task<Guid?> DisReferansAsync(YedekKolonu kolon, Guid kimlik, CancellationToken iptal)
        {
            // A Guid in a column with no target table is a plain value and is kept as it is.
            if (kolon.HedefTablo == null) return kimlik;

            if (!_varlar.TryGetValue((kolon.HedefTablo, kimlik), out bool var))
            {
                // Matches any row with that Id, whatever its RowIsDeleted value.
                string sql = $"SELECT EXISTS (SELECT 1 FROM {SemaliAd(kolon.HedefTablo)} " +
                             $"WHERE \"{"Id"}\" = @k)";

                await using NpgsqlCommand komut = new(sql, baglam.Baglanti, baglam.Islem);
                komut.Parameters.AddWithValue("k", kimlik);

                var = (bool)(await komut.ExecuteScalarAsync(iptal))!;
                _varlar[(kolon.HedefTablo, kimlik)] = var;
            }

            // A missing target gives null, which skips the row when the column is required.
            return var ? kimlik : null;
        }

        public string Sema { get; init; }

        private string SemaliAd(string tablo) => $"\"{Sema}\".\"{tablo}\"";

        private async Task EkleAsync(YedekTablosu tablo,
                                     Dictionary<string, (object Deger, NpgsqlDbType? Tur)> degerler,
                                     CancellationToken iptal)
        {
            // Column names and @p0, @p1… come from the same list, so each parameter lines up with
            // its column.
            List<string> sutunlar = degerler.Keys.ToList();
            string sql = $"INSERT INTO {tablo.TamAd} ({string.Join(", ", sutunlar.Select(s => $"\"{s}\""))}) " +
                         $"VALUES ({string.Join(", ", sutunlar.Select((_, i) => $"@p{i}"))})";

            await using NpgsqlCommand komut = new(sql, baglam.Baglanti, baglam.Islem);

            for (int i = 0; i < sutunlar.Count; i++)
            {
                (object deger, NpgsqlDbType? tur) = degerler[sutunlar[i]];

                // Uses the converter's explicit type when one was given; otherwise Npgsql infers
                // the type from the value.
                NpgsqlParameter parametre = tur is { } t
                    ? new NpgsqlParameter($"p{i}", t) { Value = deger }
                    : new NpgsqlParameter($"p{i}", deger);

                komut.Parameters.Add(parametre);
            }

            await komut.ExecuteNonQueryAsync(iptal);
        }

        private async Task ErtelenenleriYazAsync(YedekTablosu tablo, CancellationToken iptal)
        {
            // Deferrals whose target row was never inserted are dropped, so their column stays
            // null.
            foreach (Erteleme e in _ertelenenler.Where(e => _yeniler.ContainsKey((tablo.Tablo, e.No))))
            {
                // Sets the column on the row already inserted (Kimlik) to the new id of its target
                // (No).
                string sql = $"UPDATE {tablo.TamAd} SET \"{e.Kolon.Sutun}\" = @h " +
                             $"WHERE \"{"Id"}\" = @k";

                await using NpgsqlCommand komut = new(sql, baglam.Baglanti, baglam.Islem);
                komut.Parameters.AddWithValue("h", _yeniler[(tablo.Tablo, e.No)]);
                komut.Parameters.AddWithValue("k", e.Kimlik);

                await komut.ExecuteNonQueryAsync(iptal);
            }
        }

        /// <summary>
        /// Kimlik is the new id of the row to patch, Kolon is the self-referencing column, and No
        /// is the target's exported number.
        /// </summary>
        [SuppressMessage("Critical Code Smell", "S4487:Unread \"private\" fields should be removed", Justification = "Record ToString() derleyici tarafından üretilir; Kimlik/Kolon/No alanları üretilen PrintMembers üzerinden okunur ama Roslyn ilgili kullanımı görmüyor.")]
        private sealed record Erteleme(Guid Kimlik, YedekKolonu Kolon, int No);
    }
}
