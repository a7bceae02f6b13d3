/*
 * Builds raw SQL once per sensitive table, returning the Id of each row where any listed column is
 * non-null and lacks the enc1: prefix. HassasVeriGocServisi runs these queries to find rows still
 * stored unprotected.
 */
namespace Mellanex.Restoran.Persistence.Guvenlik;

/// <summary>
/// Korunmamis hassas alan tasiyan kayitlarin Id'lerini bulan SQL sorgulari.
/// </summary>
internal static class GocSorgulari
{
    /// <summary>Dolu olup enc1: ile baslamayan, yani korunmamis alan kosulu.</summary>
    private const string KorunmamisKosulKalibi = "(\"{0}\" IS NOT NULL AND \"{0}\" NOT LIKE '{1}%')";

    private static string Sorgu(string tablo, params string[] alanlar)
    {
        var kosul = alanlar.Select(alan => string.Format(KorunmamisKosulKalibi, alan,
            "enc1:"));
        // Id is aliased as Value because a scalar SqlQueryRaw<Guid> reads that column name. The
        // column conditions are joined with OR, so one unprotected column is enough to return the
        // row. For example, two columns give two bracketed conditions joined by OR.
        return $"SELECT \"Id\" AS \"Value\" FROM {"restoran"}.\"{tablo}\" " +
               $"WHERE {string.Join(" OR ", kosul)}";
    }

    internal static readonly string OdemeTipiParametreleri =
        Sorgu("OdemeTipiParametreleri", "Deger");

    internal static readonly string PazarYeriAyarlari = Sorgu("PazarYeriAyarlari",
        "ApiAnahtari", "ApiSifresi",
        "WebhookGizliAnahtari");

    internal static readonly string QrMenuAyarlari =
        Sorgu("QrMenuAyarlari", "GizliAnahtar");

    internal static readonly string MobilKopruAyarlari =
        Sorgu("MobilKopruAyarlari", "GizliAnahtar");

    internal static readonly string Subeler =
        Sorgu("Subeler", "LisansAnahtari");

    internal static readonly string EBelgeAyarlari =
        Sorgu("EBelgeAyarlari", "ApiAnahtari", "ApiSifresi");
}
