/*
 * Applies one package part to one table inside the caller's transaction. Incoming JSON rows are
 * staged in a temporary table shaped like the target, duplicate Ids are removed, and the branch id
 * is stamped when the table has a SubeId column. Then a single bulk upsert is attempted. If that
 * hits an integrity error, each staged row is retried alone and failures go to AtlananSatirlar. On
 * the central side, branch-owned rows then get ownership records. Counters accumulate across calls
 * on one instance.
 */
using Npgsql;

namespace Mellanex.Restoran.Persistence.Senkron;

/// <summary>
/// Bir paket parçasını tek tabloya uygular: satırları geçici tabloya koyar,
/// hedefe toplu yazar; toplu yazım bütünlük hatası verirse satır satır dener
/// ve yazılamayanları atlananlara ekler.
/// </summary>
public sealed class SenkronUygulayici(SenkronVeritabani veritabani, bool merkezMi)
{
    public int Uygulanan { get; private set; }

    public async Task TabloyuUygulaAsync(SenkronTabloBilgisi tablo, string satirlar, Guid? sube)
    {
        await veritabani.CalistirAsync(SenkronSql.KaynakKur(tablo), SenkronVeritabani.Json("satirlar", satirlar));
        // Without this step, two staged rows with the same Id would make the bulk ON CONFLICT DO
        // UPDATE fail, because it would affect one row twice.
        await veritabani.CalistirAsync(SenkronSql.KaynakTekillestir);
        if (tablo.SubeKolonuVar)
        {
            // A null sube is bound as DBNull, so every staged SubeId becomes NULL.
            await veritabani.CalistirAsync(SenkronSql.KaynakSubeyiYaz, SenkronVeritabani.Kimlik("sube", sube));
        }

        var parametreler = AktarimParametreleri(tablo, sube);
        var aktarilan = await veritabani.KorumaliCalistirAsync(SenkronSql.Aktar(tablo, merkezMi, false), parametreler);
        // Null means the savepoint was rolled back after an integrity error, so nothing from the
        // bulk write remains and every staged row is retried.
        if (aktarilan is null)
        {
            await SatirSatirUygulaAsync(tablo, parametreler);
        }
        else
        {
            // This is the affected-row count, so conflicting rows whose WHERE predicate is false
            // are not counted.
            Uygulanan += aktarilan.Value;
        }

        // SahiplikYaz records only staged rows whose target version now equals the staged version.
        if (merkezMi && tablo.SubeyeAit)
        {
            await veritabani.CalistirAsync(SenkronSql.SahiplikYaz(tablo),
                SenkronVeritabani.Metin("tablo", tablo.Tablo), SenkronVeritabani.Kimlik("sube", sube));
        }
    }

    private async Task SatirSatirUygulaAsync(SenkronTabloBilgisi tablo, NpgsqlParameter[] parametreler)
    {
        var sql = SenkronSql.Aktar(tablo, merkezMi, true);
        foreach (var satir in await veritabani.OkuAsync(SenkronSql.KaynakIdleri))
        {
            var satirParametreleri = parametreler.Append(SenkronVeritabani.Kimlik("satirId", (Guid)satir[0])).ToArray();
            var sonuc = await veritabani.KorumaliCalistirAsync(sql, satirParametreleri);
            if (sonuc is null)
            {
                // A skipped row is recorded as "table/id".
                AtlananSatirlar.Add($"{tablo.Tablo}/{satir[0]}");
            }
            else
            {
                Uygulanan += sonuc.Value;
            }
        }
    }

    private NpgsqlParameter[] AktarimParametreleri(SenkronTabloBilgisi tablo, Guid? sube)
    {
        if (!merkezMi || !tablo.SubeyeAit)
        {
            return [];
        }

        if (tablo.SubeKolonuVar)
        {
            return [SenkronVeritabani.Kimlik("sube", sube)];
        }

        return [SenkronVeritabani.Metin("tablo", tablo.Tablo), SenkronVeritabani.Kimlik("sube", sube)];
    }

    public List<string> AtlananSatirlar { get; } = [];
    public int Atlanan => AtlananSatirlar.Count;
}
