using System;
using System.Collections.Generic;
using System.Linq;

namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>
/// Muhasebe defter raporları için hesaplamalar (dönem kapanış,
/// kademeli mizan, yürüyen bakiye).
/// </summary>
/// <remarks>
/// Saf fonksiyonlar: veritabanı veya saat bağımlılığı yoktur. Hesap kodları
/// çağıran tarafça verilir. Dönem kapanış yalnızca önizleme için fiş taslağı üretir.
/// </remarks>
public static class MuhasebeDefterHesaplayici
{
    /// <summary>
    /// Dönem kapanış taslağı: gelir/gider toplamları, net sonuç ve iki fiş taslağı.
    /// </summary>
    public record DonemKapanisTaslak(
        decimal GelirToplam,
        decimal GiderToplam,
        decimal Sonuc,
        bool KarMi,
        List<KapanisSatiri> SonucDevirFisi,
        List<KapanisSatiri> KarZararFisi);

    /// <summary>
    /// Kapanış fişi taslağındaki tek bir hesabın borç-alacak satırı.
    /// </summary>
    public record KapanisSatiri(string HesapKodu, decimal Borc, decimal Alacak);

    /// <summary>
    /// Taslak dönem kapanışı. <paramref name="sonucHesaplari"/>:
    /// (hesap_kodu, borc_toplam, alacak_toplam) — sonuç hesaplarının toplamları.
    /// <paramref name="hesap690"/>/<paramref name="hesap590"/>/<paramref name="hesap591"/>:
    /// çağıran tarafın seçtiği hesaplar (690 dönem kapanış, 590 dönem kârı, 591 dönem zararı).
    /// </summary>
    public static DonemKapanisTaslak DonemKapanis(
        IEnumerable<(string hesap_kodu, decimal borc_toplam, decimal alacak_toplam)> sonucHesaplari,
        string hesap690,
        string hesap590,
        string hesap591)
    {
        decimal gelirToplam = 0m;   // alacak bakiyeli hesapların net toplamı
        decimal giderToplam = 0m;   // borç bakiyeli hesapların net toplamı

        var satirlar = new List<KapanisSatiri>();

        // Ordinal sort keeps the line order the same whatever the culture is, so the same input
        // always gives the same draft.
        foreach (var (hesapKodu, borcToplam, alacakToplam) in sonucHesaplari.OrderBy(x => x.hesap_kodu, StringComparer.Ordinal))
        {
            var net = borcToplam - alacakToplam;
            // Each account is reversed against its own balance: a net debit (expense) is closed
            // with a credit, a net credit (revenue) with a debit. Zero-net accounts add no line.
            // Example: borc 300, alacak 1000 gives net -700, so the line is debit 700 and revenue
            // grows by 700.
            if (net > 0) { giderToplam += net; satirlar.Add(new KapanisSatiri(hesapKodu, 0m, net)); }
            else if (net < 0) { gelirToplam += -net; satirlar.Add(new KapanisSatiri(hesapKodu, -net, 0m)); }
        }

        if (gelirToplam > 0m || giderToplam > 0m)
        {
            // 690 karşı satırı: gelir tarafı alacak, gider tarafı borç.
            if (gelirToplam > 0m) satirlar.Add(new KapanisSatiri(hesap690, 0m, gelirToplam));
            // Revenue and expense stay as two separate 690 lines rather than one net line, so the
            // draft voucher shows both totals.
            if (giderToplam > 0m) satirlar.Add(new KapanisSatiri(hesap690, giderToplam, 0m));
        }

        // Example: revenue 1000 and expense 700 give 300, which is debited to 690 and credited to
        // 590. If expense is 1200 instead, -200 debits 591 and credits 690.
        var sonuc = gelirToplam - giderToplam;
        var karZarar = new List<KapanisSatiri>();
        if (sonuc > 0m)
        {
            karZarar.Add(new KapanisSatiri(hesap690, sonuc, 0m));
            karZarar.Add(new KapanisSatiri(hesap590, 0m, sonuc));
        }
        else if (sonuc < 0m)
        {
            karZarar.Add(new KapanisSatiri(hesap591, -sonuc, 0m));
            karZarar.Add(new KapanisSatiri(hesap690, 0m, -sonuc));
        }

        // A zero result counts as profit (KarMi true) but produces an empty profit-and-loss
        // voucher.
        return new DonemKapanisTaslak(gelirToplam, giderToplam, sonuc, sonuc >= 0, satirlar, karZarar);
    }

    /// <summary>
    /// Hesap kodunu '.' ile ayrılmış ilk <paramref name="kademe"/> segmente kırpar.
    /// Kademe 0 veya altıysa ya da kod zaten yeterince kısaysa kod aynen döner.
    /// </summary>
    public static string KodKademesi(string kod, int kademe)
    {
        if (kademe <= 0) return kod;
        var parcalar = kod.Split('.');
        // Codes with the same prefix merge after trimming. With kademe 2, "600.01.003" becomes
        // "600.01".
        return parcalar.Length <= kademe ? kod : string.Join('.', parcalar.Take(kademe));
    }

    /// <summary>
    /// Mizan toplam satırı — kırpılmış kod, seviyesi ve borç/alacak toplamları.
    /// </summary>
    public record MizanToplami(string Kod, int Seviye, decimal Borc, decimal Alacak);

    /// <summary>
    /// Kademeli mizan — <paramref name="hareketler"/>'i <paramref name="kademe"/>
    /// derinliğe kırpıp ilgili satırların borç/alacak toplamlarını verir.
    /// Bakiye (borçtan alacak düşümü) hesaplanmaz.
    /// </summary>
    public static List<MizanToplami> KademeliMizan(IEnumerable<DefterHareketi> hareketler, int kademe)
    {
        // Seviye comes from the segment count of the trimmed key, so a code shorter than kademe
        // reports its own depth, not kademe.
        return hareketler.GroupBy(h => KodKademesi(h.HesapKodu, kademe))
            .Select(g => new MizanToplami(
                g.Key,
                g.Key.Split('.').Length,
                g.Sum(x => x.Borc),
                g.Sum(x => x.Alacak)))
            .OrderBy(x => x.Kod, StringComparer.Ordinal)
            .ToList();
    }

    /// <summary>Tek defter hareket girdisi — kebir/yevmiye/yürüyen bakiye ortak.</summary>
    public record DefterHareketi(string HesapKodu, DateTime Tarih, string FisNo, decimal Borc, decimal Alacak);

    /// <summary>Yürüyen bakiyeli kebir satırı; bakiye tarih, ardından fiş no (ordinal)
    /// sırasıyla borç − alacak birikimidir.
    /// </summary>
    public record KebirHareketi(DateTime Tarih, string FisNo, decimal Borc, decimal Alacak, decimal YuruyenBakiye);

    public static List<KebirHareketi> YuruyenBakiye(IEnumerable<DefterHareketi> hareketler)
    {
        var sonuc = new List<KebirHareketi>();
        decimal calisan = 0m;
        // OrderBy is a stable sort, so rows with the same date and voucher number keep their input
        // order.
        foreach (var h in hareketler.OrderBy(x => x.Tarih).ThenBy(x => x.FisNo, StringComparer.Ordinal))
        {
            // The running balance starts at zero for each call. Only the movements passed in
            // count, with no opening balance.
            calisan += h.Borc - h.Alacak;
            sonuc.Add(new KebirHareketi(h.Tarih, h.FisNo, h.Borc, h.Alacak, calisan));
        }
        return sonuc;
    }
}
