/*
 * Holds the key, notification titles and body templates for the stock-count workflow, along with
 * the roles that may approve a count, a list size cap, and the statuses in which a count is still
 * in progress.
 */
using System.Collections.Generic;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Constants;

public static class SayimAkisSabitleri
{
    public const string SayimAnahtari = "sayimId";

    public const string OnayBasligi = "Sayım onay bekliyor";

    public const string OnayGovdesi = "{0} sayımı bitirildi; kontrol ve onay bekliyor.";

    public const string EksikBasligi = "Sayılacak kalemler var";

    /// <summary>
    /// The placeholders are filled by position: string.Format(EksikGovdesi, "Depo", 4) yields "Depo
    /// sayımında 4 kalem sayılmadı; sayıma devam edin."
    /// </summary>
    public const string EksikGovdesi = "{0} sayımında {1} kalem sayılmadı; sayıma devam edin.";

    public const string TekrarBasligi = "Tekrar sayılacak kalemler var";

    public const string TekrarGovdesi = "{0} sayımında {1} kalemin yeniden sayılması istendi.";

    public const string OnaylandiBasligi = "Sayım onaylandı";

    public const string OnaylandiGovdesi = "{0} sayımı onaylandı ve stoklara işlendi.";

    public const string AdsizSayim = "Adsız";

    public static readonly IReadOnlyList<PersonelRol> OnaylayanRoller =
        new[] { PersonelRol.Yonetici, PersonelRol.SubeMuduru };

    public const int ListeSiniri = 200;

    public static readonly IReadOnlySet<StokSayimDurumu> SurenDurumlar = new HashSet<StokSayimDurumu>
    {
        StokSayimDurumu.Acik,
        StokSayimDurumu.OnayBekliyor,
    };
}
