namespace Mellanex.Restoran.Persistence.Senkron
{
    /// <summary>
    /// Senkron aktarımında PostgreSQL'e gönderilen sorgu şablonları.
    ///
    /// Değerler her zaman parametre olarak bağlanır. Satırlar JSON olarak
    /// bağlanıp <c>json_populate_recordset</c> ile geri kurulur; kolon isimleri
    /// tablo bilgisinden okunup çift tırnakla üretilir.
    /// </summary>
    public static class SenkronSql
    {
        public const string KaynakTablo = "senkron_kaynak";     // Kur'un ürettiği geçici tablo
        public const string SimdiUtc = "(now() at time zone 'utc')";

        /// <summary>
        /// İşlem sonuna kadar FK denetimini ve tetikleyicileri kapatır.
        /// </summary>
        public const string FkDenetiminiKapat = "SET LOCAL session_replication_role = replica";

        /// <summary>
        /// Every ownership and applied-version record for all tables goes into this one table,
        /// keyed by (Tablo, KayitId).
        /// </summary>
        private static readonly string KayitTablosu = Tablo("SenkronKayitlari");
        private const int EnFazlaSahiplikDerinligi = 4;

        // ---- Ortak ---------------------------------------------------------

        /// <summary>restoran şemasındaki tablonun tırnaklı adı.</summary>
        public static string Tablo(string ad) => $"restoran.\"{ad}\"";

        /// <summary>Bir satırın değiştiğini anlatan alan: güncelleme tarihi, yoksa oluşturma.</summary>
        public static string Degisim(string takma) =>
            $"COALESCE({takma}.\"RowUpdatedDate\", {takma}.\"RowCreatedDate\")";

        // ---- Çekirdek sütunları (merkez) -----------------------------------

        public static readonly string SubeDurumunuYaz =
            "UPDATE " + Tablo("Subeler") + @" SET ""SonSenkronTarihi"" = @simdi, " +
            @"""SenkronBaslangici"" = COALESCE(""SenkronBaslangici"", @simdi), " +
            @"""OzelUrunMenusu"" = true, ""RowUpdatedDate"" = @simdi WHERE ""Id"" = @sube";

        /// <summary>
        /// Merkezin verdiği kodu şubeye yazar; kod başka bir etkin şubede
        /// kullanılıyorsa yazmaz.
        /// </summary>
        public static readonly string SubeKodunuYaz =
            "UPDATE " + Tablo("Subeler") + @" SET ""Kod"" = @kod " +
            @"WHERE ""Id"" = @sube AND ""Kod"" <> @kod " +
            @"AND NOT EXISTS (SELECT 1 FROM " + Tablo("Subeler") + @" WHERE ""Kod"" = @kod AND ""Id"" <> @sube AND NOT ""RowIsDeleted"")";

        public static readonly string AyarYaz =
            "INSERT INTO " + Tablo("SistemAyarlari") + @" (""Id"", ""Anahtar"", ""Deger"", ""RowCreatedDate"", ""RowIsActive"", ""RowIsDeleted"") " +
            @"VALUES (gen_random_uuid(), @anahtar, @deger, " + SimdiUtc + @", true, false) " +
            @"ON CONFLICT (""Anahtar"") DO UPDATE SET ""Deger"" = EXCLUDED.""Deger"", ""RowUpdatedDate"" = " + SimdiUtc;

        public const string KaynakIdleri = "SELECT \"Id\" FROM " + KaynakTablo;

        // ---- Gönderme -------------------------------------------------------

        /// <summary>
        /// Verilen (tarih, Id) noktasından sonra değişen satırlar, sayfa sayfa.
        /// </summary>
        public static string DegisenSatirlar(SenkronTabloBilgisi tablo) =>
            $"SELECT row_to_json(t)::text, {Degisim("t")}, t.\"Id\" FROM {Tablo(tablo.Tablo)} t " +
            $"WHERE ({Degisim("t")}, t.\"Id\") > (@tarih, @id) " +
            "ORDER BY 2, 3 LIMIT 1000";

        public static string IdIleSatirlar(SenkronTabloBilgisi tablo) =>
            "SELECT row_to_json(t)::text FROM " + Tablo(tablo.Tablo) + " t WHERE t.\"Id\" = ANY(@idler)";

        // ---- Uygulama --------------------------------------------------------

        /// <summary>
        /// Gelen JSON satırlarını hedef tablonun yapısıyla geçici tabloya kurar.
        /// </summary>
        public static string KaynakKur(SenkronTabloBilgisi tablo) =>
            $"DROP TABLE IF EXISTS pg_temp.{KaynakTablo}; " +
            $"CREATE TEMP TABLE {KaynakTablo} ON COMMIT DROP AS SELECT * FROM json_populate_recordset(NULL::{Tablo(tablo.Tablo)}, @satirlar::json)";

        /// <summary>Geçici tablodaki aynı Id'li satırlardan yalnızca birini bırakır.</summary>
        public const string KaynakTekillestir =
            "DELETE FROM " + KaynakTablo + @" a USING " + KaynakTablo + @" b " +
            @"WHERE a.ctid < b.ctid AND a.""Id"" = b.""Id""";

        /// <summary>Kaynak satırların şubesini yazar.</summary>
        public const string KaynakSubeyiYaz =
            "UPDATE " + KaynakTablo + @" SET ""SubeId"" = @sube";

        /// <summary>Sunucunun UTC zamanı.</summary>
        public const string SimdiyiOku = "SELECT " + SimdiUtc;

        /// <summary>
        /// Çekilen satırların şubedeki uygulanmış sürümünü kaydeder.
        /// </summary>
        public static string CekilenSahiplikYaz =>
            "INSERT INTO " + KayitTablosu + @" (""Id"", ""Tablo"", ""KayitId"", ""SubeId"", ""UygulananDegisim"", ""RowCreatedDate"", ""RowIsActive"", ""RowIsDeleted"") " +
            @"SELECT gen_random_uuid(), @tablo, x.""Id"", @sube, x.""Degisim"", " + SimdiUtc + @", true, false " +
            @"FROM json_to_recordset(@kayitlar::json) AS x(""Id"" uuid, ""Degisim"" timestamp) " +
            @"ON CONFLICT (""Tablo"", ""KayitId"") DO UPDATE SET ""UygulananDegisim"" = EXCLUDED.""UygulananDegisim"", ""RowUpdatedDate"" = " + SimdiUtc;

        /// <summary>
        /// Aktarılan ve hedefte aynı sürümle duran satırların sahiplik kaydını yazar.
        /// </summary>
        public static string SahiplikYaz(SenkronTabloBilgisi tablo) =>
            $"INSERT INTO {KayitTablosu} (\"Id\", \"Tablo\", \"KayitId\", \"SubeId\", \"UygulananDegisim\", \"RowCreatedDate\", \"RowIsActive\", \"RowIsDeleted\") " +
            $"SELECT gen_random_uuid(), @tablo, s.\"Id\", @sube, {Degisim("s")}, {SimdiUtc}, true, false FROM {KaynakTablo} s " +
            $"JOIN {Tablo(tablo.Tablo)} h ON h.\"Id\" = s.\"Id\" AND {Degisim("h")} = {Degisim("s")}" +
            (tablo.SubeKolonuVar ? " AND h.\"SubeId\" = @sube " : " ") +
            $"ON CONFLICT (\"Tablo\", \"KayitId\") DO UPDATE SET \"UygulananDegisim\" = EXCLUDED.\"UygulananDegisim\", \"RowUpdatedDate\" = {SimdiUtc} WHERE " +
            KayitTablosu + ".\"SubeId\" = EXCLUDED.\"SubeId\"";

        /// <summary>
        /// Şubeye ait, verilen aralıkta değişmiş ve henüz o sürümle
        /// uygulanmamış satırlar.
        /// </summary>
        public static string CekilecekSatirlar(SenkronTabloBilgisi tablo, IReadOnlyDictionary<string, SenkronTabloBilgisi> katalog) =>
            $"SELECT row_to_json(t)::text, {Degisim("t")} FROM {Tablo(tablo.Tablo)} t " +
            $"WHERE {Degisim("t")} > @tarih AND {Degisim("t")} <= @ust AND {Sahiplik(tablo, "t", katalog, 0)} " +
            $"AND NOT EXISTS (SELECT 1 FROM {KayitTablosu} k WHERE k.\"Tablo\" = @tablo AND k.\"KayitId\" = t.\"Id\" AND k.\"UygulananDegisim\" >= {Degisim("t")}) " +
            "ORDER BY 2 LIMIT 1000";

        /// <summary>
        /// İlk bağlantıda şubenin bu tablodaki etkin satırlarını silinmiş işaretler.
        /// </summary>
        public static string IlkBaglantiTemizligi(SenkronTabloBilgisi tablo) =>
            $"UPDATE {Tablo(tablo.Tablo)} SET \"RowIsDeleted\" = true, \"RowUpdatedDate\" = {SimdiUtc} " +
            $"WHERE \"SubeId\" = @sube AND NOT \"RowIsDeleted\"";

        /// <summary>
        /// Geçici tablodaki satırları hedefe yazar. Merkezde şubeye ait olmayan
        /// tablolarda var olan satıra dokunulmaz; diğerlerinde daha yeni (merkezde
        /// eşit de) sürüm, merkezde yalnızca şubenin kendi satırına yazılır.
        /// </summary>
        public static string Aktar(SenkronTabloBilgisi tablo, bool merkezMi, bool tekSatir)
        {
            // Column names come from the table description and are quoted as-is, so the insert
            // list and the select list stay in the same order.
            var kolonlar = string.Join(", ", tablo.Kolonlar.Select(Kolon));
            var sql = $"INSERT INTO {Tablo(tablo.Tablo)} AS h ({kolonlar}) SELECT {kolonlar} FROM {KaynakTablo}" +
                      (tekSatir ? " WHERE \"Id\" = @satirId" : string.Empty);

            if (merkezMi && !tablo.SubeyeAit)
            {
                // On the centre, rows of tables not owned by branches are only inserted when new;
                // an existing row keeps the centre's version.
                return sql + " ON CONFLICT DO NOTHING";
            }

            var yazimlar = string.Join(", ", tablo.Kolonlar
                .Where(s => s != "Id").Select(s => Kolon(s) + " = EXCLUDED." + Kolon(s)));
            // On the centre an equal version still overwrites, so a branch resending the same
            // timestamp wins the tie; on a branch the incoming row must be strictly newer.
            var karsilastirma = merkezMi ? ">=" : ">";
            var predicate = $"{Degisim("EXCLUDED")} {karsilastirma} {Degisim("h")}";
            if (merkezMi)
            {
                // On the centre a conflicting row is overwritten only when it belongs to this
                // branch, so one branch can never overwrite another branch's row through a shared
                // Id.
                predicate += " AND " + MerkezSahipligi(tablo, "h");
            }

            // The conflict target is "Id", so a unique violation on any other column surfaces as
            // an integrity error instead of becoming an update.
            return $"{sql} ON CONFLICT (\"Id\") DO UPDATE SET {yazimlar} WHERE {predicate}";
        }

        // ---- Çekirdek kolonu ("SubeId") olmayan tablolarda sahiplik ------

        /// <summary>
        /// Merkezdeki satırın şubeye ait olup olmadığı: kolonu olanda düz filtre,
        /// olmayanda sahiplik kaydı.
        /// </summary>
        private static string MerkezSahipligi(SenkronTabloBilgisi tablo, string takma) =>
            tablo.SubeKolonuVar
                ? $"{takma}.\"SubeId\" = @sube"
                : $"EXISTS (SELECT 1 FROM {KayitTablosu} k WHERE k.\"Tablo\" = @tablo AND k.\"KayitId\" = {takma}.\"Id\" AND k.\"SubeId\" = @sube)";

        /// <summary>
        /// "Bu satır şubeye ait mi?" — kolonu olanda düz filtre, olmayanda
        /// sahiplik kaydı ya da şubeye ait ebeveyn zinciri (en fazla
        /// <see cref="EnFazlaSahiplikDerinligi"/> seviye).
        /// </summary>
        private static string Sahiplik(SenkronTabloBilgisi tablo, string takma, IReadOnlyDictionary<string, SenkronTabloBilgisi> katalog, int derinlik)
        {
            if (tablo.SubeKolonuVar)
            {
                return $"{takma}.\"SubeId\" = @sube";
            }

            // The ownership record is always one of the choices; parent chains are only extra ways
            // to prove ownership, joined with OR.
            var secenekler = new List<string>
            {
                $"EXISTS (SELECT 1 FROM {KayitTablosu} k{derinlik} WHERE k{derinlik}.\"Tablo\" = '{tablo.Tablo}' AND k{derinlik}.\"KayitId\" = {takma}.\"Id\" AND k{derinlik}.\"SubeId\" = @sube)",
            };

            // Recursion stops at four levels, so a cyclic or deep parent graph still yields finite
            // SQL. At depth 4 only the record check remains.
            if (derinlik < EnFazlaSahiplikDerinligi)
            {
                var sira = 0;
                foreach (var ebeveyn in tablo.Ebeveynler)
                {
                    // Parents missing from the catalog, or not owned by branches, cannot prove
                    // ownership and are skipped.
                    if (!katalog.TryGetValue(ebeveyn.Tablo, out var ebeveynTablo) || !ebeveynTablo.SubeyeAit)
                    {
                        continue;
                    }

                    // The alias holds both depth and sibling index, for example p1_0 and p1_1, so
                    // nested subqueries never clash.
                    var takmaEbeveyn = $"p{derinlik}_{sira++}";
                    secenekler.Add($"EXISTS (SELECT 1 FROM {Tablo(ebeveynTablo.Tablo)} {takmaEbeveyn} WHERE {takmaEbeveyn}.\"Id\" = {takma}.{Kolon(ebeveyn.Kolon)} AND {Sahiplik(ebeveynTablo, takmaEbeveyn, katalog, derinlik + 1)})");
                }
            }

            return "(" + string.Join(" OR ", secenekler) + ")";
        }

        private static string Kolon(string ad) => "\"" + ad + "\"";
    }
}
