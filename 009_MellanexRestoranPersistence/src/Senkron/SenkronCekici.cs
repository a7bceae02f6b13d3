/*
 * Pulls one branch's changed rows from each branch-owned table in catalogue order, passing alt and
 * ust to the query, and returns each non-empty table's rows as one JSON array text together with a
 * new stop time. Each table's pulled ids and dates are written as owned by the branch before the
 * next table is read. The stop starts one settle period behind ust, but not before alt, and only
 * moves back when a table returns a full page.
 */
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Senkron;
using System.Text.Json;

namespace Mellanex.Restoran.Persistence.Senkron;

/// <summary>
/// Şubeye ait tabloların değişen satırlarını tablo tablo çeker ve çekilen satırların
/// sahipliğini şubeye yazar.
/// </summary>
public sealed class SenkronCekici
    {
    private readonly SenkronVeritabani _veritabani;
    private readonly IReadOnlyList<SenkronTabloBilgisi> _katalog;
    private readonly Dictionary<string, SenkronTabloBilgisi> _sozluk;

    public SenkronCekici(
        SenkronVeritabani veritabani,
        IReadOnlyList<SenkronTabloBilgisi> katalog)
        {
        _veritabani = veritabani;
        _katalog = katalog;
        // Table-name lookup handed to the SQL builder; ToDictionary throws if the catalogue lists
        // a table name twice.
        _sozluk = _katalog.ToDictionary(k => k.Tablo);
        }

    public async Task<(List<SenkronTablosu> Tablolar, DateTime YeniDamga)> CekAsync(
        Guid sube,
        DateTime alt,
        DateTime ust)
        {
        List<SenkronTablosu> tablolar = new();
        /*
         * Durak en fazla bir oturma süresi geride kalır, ama alt sınırın gerisine düşmez.
         */
        var yeniDamga = alt > ust - SenkronSabitleri.OturmaSuresi
            ? alt
            : ust - SenkronSabitleri.OturmaSuresi;

        foreach (var tablo in _katalog.Where(w => w.SubeyeAit))
            {
            var satirlar = await _veritabani.OkuAsync(SenkronSql.CekilecekSatirlar(tablo, _sozluk),
            [
                    SenkronVeritabani.Tarih("tarih", alt),
                    SenkronVeritabani.Tarih("ust", ust),
                    SenkronVeritabani.Metin("tablo", tablo.Tablo),
                    SenkronVeritabani.Kimlik("sube", sube)
            ]);

            // Empty tables add nothing to the result and get no ownership write.
            if (satirlar.Count == 0)
                {
                continue;
                }

            // Column 0 of each row is already a JSON object text and column 1 its date; two rows
            // become "[{...},{...}]".
            tablolar.Add(new SenkronTablosu
                {
                Tablo = tablo.Tablo,
                Satirlar = "[" + string.Join(",", satirlar.Select(s => (string)s[0])) + "]"
                });

            /*
             * Çekilen satırların sahipliği şubeye yazılır.
             */
            await SahiplikleriYazAsync(tablo, sube, satirlar);

            /*
             * Sayfa dolduysa durak, son satırın tarihinin hemen gerisine çekilir.
             */
            if (satirlar.Count >= SenkronSabitleri.TabloBasinaEnCokSatir)
                {
                var son = satirlar[^1];

                // Ten ticks is one microsecond. For example, a last row at 10:04:00 with the stop
                // at 10:05 lowers the stop to 10:03:59.999999. The stop never goes below alt, and
                // the lowest value over all full tables wins.
                var sonunGerisi = ((DateTime)son[1]).AddTicks(-10);
                if (sonunGerisi < yeniDamga)
                    {
                    yeniDamga = sonunGerisi < alt ? alt : sonunGerisi;
                    }
                }
            }

        return (tablolar, yeniDamga);
        }

    private Task<int> SahiplikleriYazAsync(
        SenkronTabloBilgisi tablo,
        Guid sube,
        List<object[]> satirlar)
        {
        // Each row's JSON is parsed for an Id property read as a Guid; a missing or non-Guid Id
        // throws before the write is made.
        var kayitlar = satirlar
            .Select(s => new
                {
                Id = JsonDocument
                    .Parse((string)s[0])
                    .RootElement.GetProperty("Id")
                    .GetGuid(),
                Tarih = (DateTime)s[1]
                })
            .ToList();

        return _veritabani.CalistirAsync(SenkronSql.CekilenSahiplikYaz,
        [
                SenkronVeritabani.Metin("tablo", tablo.Tablo),
                SenkronVeritabani.Kimlik("sube", sube),
                SenkronVeritabani.Json("kayitlar", JsonSerializer.Serialize(kayitlar))
        ]);
        }
    }
