/*
 * Exports tables to JSON without database ids. KimlikleriOkuAsync must first run for every table,
 * numbering each table's live rows 0, 1, 2… in Id order. TabloyuYazAsync then writes each row with
 * its number and writes Guid values as (number, table) pairs, or as the raw Guid when no exported
 * row has that id.
 */
using System.Data.Common;
using System.Text.Json;
using Npgsql;

namespace Mellanex.Restoran.Persistence.Services.Yedek
{
    public class YedekYazici
    {
        private YedekBaglami baglam;
        /// <summary>
        /// Maps each exported row's Guid to its table and per-table number. It is filled across
        /// tables, so it also resolves references between them.
        /// </summary>
        private readonly Dictionary<Guid, (string Tablo, int No)> _kimlikler;

        public YedekYazici(YedekBaglami baglam)
        {
            this.baglam = baglam;
            _kimlikler = new();
        }

        public async Task KimlikleriOkuAsync(YedekTablosu tablo, CancellationToken iptal)
        {
            string sql = $"SELECT \"{"Id"}\" FROM {tablo.TamAd} " +
                         $"WHERE {YedekSuzgeci.Kosul(tablo, baglam)} ORDER BY \"{"Id"}\"";

            await using NpgsqlCommand komut = YedekSuzgeci.Komut(baglam, sql);
            await using DbDataReader okuyucu = await komut.ExecuteReaderAsync(iptal);

            // Uses the same filter and ORDER BY as Sorgu, so each number matches the row's
            // position when the table is written; e.g. three rows get 0, 1, 2.
            int no = 0;
            while (await okuyucu.ReadAsync(iptal))
                _kimlikler[okuyucu.GetGuid(0)] = (tablo.Tablo, no++);
        }

        public async Task TabloyuYazAsync(Utf8JsonWriter yazici,
                                          YedekTablosu tablo,
                                          List<YedekKolonu> kolonlar,
                                          CancellationToken iptal)
        {
            yazici.WriteStartObject();
            yazici.WriteString("tablo", tablo.Tablo);
            yazici.WriteStartArray("satirlar");

            await using NpgsqlCommand komut = YedekSuzgeci.Komut(baglam, Sorgu(tablo, kolonlar));
            await using NpgsqlDataReader okuyucu = await komut.ExecuteReaderAsync(iptal);

            while (await okuyucu.ReadAsync(iptal))
                SatirYaz(yazici, tablo, kolonlar, okuyucu);

            yazici.WriteEndArray();
            yazici.WriteEndObject();
        }

        private string Sorgu(YedekTablosu tablo, List<YedekKolonu> kolonlar)
        {
            // Column 0 is Id and column 1 is the branch, or a NULL literal when the table has
            // none, so exported columns start at index 2; e.g. columns Ad and Fiyat give SELECT
            // "Id", "SubeId", "Ad", "Fiyat".
            string sube = tablo.SubeliMi ? $"\"{"SubeId"}\"" : "NULL";
            string secim = string.Join(", ", kolonlar.Select(k => $"\"{k.Sutun}\""));

            return $"SELECT \"{"Id"}\", {sube}" +
                   $"{(secim.Length > 0 ? ", " + secim : string.Empty)} FROM {tablo.TamAd} " +
                   $"WHERE {YedekSuzgeci.Kosul(tablo, baglam)} ORDER BY \"{"Id"}\"";
        }

        private void SatirYaz(Utf8JsonWriter yazici, YedekTablosu tablo, List<YedekKolonu> kolonlar, NpgsqlDataReader okuyucu)
        {
            yazici.WriteStartObject();
            // Throws if KimlikleriOkuAsync did not read this table's ids first.
            yazici.WriteNumber("_k", _kimlikler[okuyucu.GetGuid(0)].No);

            // _m flags a row without a branch so that the loader inserts it with a null SubeId.
            if (tablo.SubeBosOlabilir && okuyucu.IsDBNull(1))
                yazici.WriteBoolean("_m", true);

            for (int i = 0; i < kolonlar.Count; i++)
                DegerYaz(yazici, kolonlar[i], okuyucu.GetValue(i + 2));

            yazici.WriteEndObject();
        }

        private void DegerYaz(Utf8JsonWriter yazici, YedekKolonu kolon, object deger)
        {
            yazici.WritePropertyName(kolon.Ozellik);

            if (deger is DBNull)
            {
                yazici.WriteNullValue();
                return;
            }

            // Every Guid value is written as a reference object, whether or not its column is a
            // foreign key.
            if (deger is Guid kimlik)
            {
                ReferansYaz(yazici, kimlik);
                return;
            }

            YedekDegerCevirici.Yaz(yazici, deger);
        }

        private void ReferansYaz(Utf8JsonWriter yazici, Guid kimlik)
        {
            yazici.WriteStartObject();

            if (_kimlikler.TryGetValue(kimlik, out (string Tablo, int No) hedef))
            {
                yazici.WriteNumber("_r", hedef.No);
                yazici.WriteString("_t", hedef.Tablo);
            }
            else
            {
                yazici.WriteString("_d", kimlik);
            }

            yazici.WriteEndObject();
        }
    }
}
