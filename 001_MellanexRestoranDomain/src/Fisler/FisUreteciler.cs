/*
 * Turns a receipt model into fixed-width text lines and then into ESC/POS bytes. FisMetinUreteci
 * lazily yields lines in a fixed order, from header and title through items, totals and payments
 * to notes and footers, using helpers that cut, centre or split a line. The byte generators pass
 * those lines to EscPosYazici, which adds an optional barcode and a cut. Kodlama and EscTablo
 * should get the same character set so bytes and table agree.
 */
using System.Text;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Fisler;

/// <summary>Fişi yazıcı genişliğinde düz metin satırlarına döker (önizleme ve ESC/POS gövdesi).</summary>
public static class FisMetinUreteci
{
    public static IEnumerable<string> Uret(FisBelgesi b)
    {
        // Width floor of 16: a width of 0 or 10 still gives 16-character lines.
        int g = Math.Max((int)b.KarakterGenisligi, 16);
        string cizgi = new('-', g);
        foreach (var s in Parcala(b.UstBilgi)) yield return Ortala(s, g);
        yield return Ortala(b.Baslik, g);
        yield return cizgi;
        foreach (var s in b.BilgiSatirlari) yield return IkiYana(s.Etiket, s.Deger, g);
        yield return cizgi;
        foreach (var k in b.Kalemler)
        {
            // Trailing zeros drop and the comma is the decimal mark: 1.5 gives "1,5" and 2 gives
            // "2".
            string miktar = k.Miktar.ToString("0.###", FisKulturu.Kultur);
            if (b.FiyatsizMi) yield return Kes($"{miktar} x {k.Ad}", g);
            else
            {
                yield return Kes(k.Ad, g);
                string tutar = k.IkramMi ? "IKRAM" : k.Tutar.ToString("N2", FisKulturu.Kultur);
                yield return IkiYana($"  {miktar} x {k.BirimFiyat.ToString("N2", FisKulturu.Kultur)}", tutar, g);
            }
            if (!string.IsNullOrWhiteSpace(k.Aciklama)) yield return Kes("  " + k.Aciklama, g);
        }
        // Drawn only when totals follow, while the info section always gets both separators, even
        // with no rows.
        if (b.ToplamSatirlari.Count > 0 || b.GenelToplamMetni is not null) yield return cizgi;
        foreach (var s in b.ToplamSatirlari) yield return IkiYana(s.Etiket, s.Deger, g);
        if (b.GenelToplamMetni is not null) yield return IkiYana("TOPLAM", b.GenelToplamMetni, g);
        if (b.OdemeSatirlari.Count > 0) yield return cizgi;
        foreach (var s in b.OdemeSatirlari) yield return IkiYana(s.Etiket, s.Deger, g);
        foreach (var metin in new[] { b.Not, b.AltBilgi, b.KurumsalAltBilgi })
            foreach (var s in Parcala(metin)) yield return Ortala(s, g);
    }

    /// <summary>
    /// Blank text yields nothing; CR is dropped and LF splits, so "a\r\nb" gives two lines and an
    /// empty middle line survives.
    /// </summary>
    internal static IEnumerable<string> Parcala(string? metin) =>
        string.IsNullOrWhiteSpace(metin) ? [] : metin.Replace("\r", "").Split('\n');

    internal static string Kes(string s, int g) => s.Length <= g ? s : s[..g];

    internal static string Ortala(string s, int g)
    {
        s = Kes(s.Trim(), g);
        // Pads on the left only: "TOPLAM" at width 32 gets (32-6)/2 = 13 spaces and no trailing
        // ones.
        return new string(' ', (g - s.Length) / 2) + s;
    }

    internal static string IkiYana(string sol, string sag, int g)
    {
        sag = Kes(sag, g);
        // The right text keeps its room: at width 16 with "10,00" the left text may use 10
        // characters, leaving at least one space; a right text filling the width empties the left.
        sol = Kes(sol, Math.Max(g - sag.Length - 1, 0));
        return sol + new string(' ', g - sol.Length - sag.Length) + sag;
    }
}

/// <summary>Fişi ESC/POS komutlarıyla yazıcıya gönderilecek baytlara çevirir.</summary>
public static class EscPosBelgeUreteci
{
    public static byte[] Uret(FisBelgesi belge, Encoding kodlama, byte escTablo)
    {
        var y = new EscPosYazici(kodlama, escTablo);
        foreach (var satir in FisMetinUreteci.Uret(belge)) y.Satir(satir);
        y.Barkod(belge.Barkod);
        return y.KesVeBitir();
    }
}

/// <summary>Ürün etiketini (ad, fiyat, barkod) istenen adet kadar basar.</summary>
public static class EtiketBelgeUreteci
{
    public static byte[] Uret(EtiketBelgesi e, Encoding kodlama, byte escTablo)
    {
        int g = Math.Max((int)e.KarakterGenisligi, 16);
        var y = new EscPosYazici(kodlama, escTablo);
        // Adet of 0 or below still prints one copy; each copy ends with its own cut, so Bitir is
        // used instead of KesVeBitir.
        for (int i = 0; i < Math.Max(e.Adet, 1); i++)
        {
            y.Satir(FisMetinUreteci.Ortala(e.Ad, g));
            y.Satir(FisMetinUreteci.Ortala(e.Fiyat.ToString("N2", FisKulturu.Kultur) + " TL", g));
            y.Barkod(e.Barkod);
            y.Kes();
        }
        return y.Bitir();
    }
}

/// <summary>Yazıcıya bağlı para çekmecesini açan ESC p darbesi.</summary>
public static class ParaCekmecesiKomutu
{
    public static byte[] Uret() => [0x1B, 0x70, 0x00, 0x19, 0xFA];
}

/// <summary>Yazıcı karakter kümesinin .NET kodlaması ve ESC t tablo numarası.</summary>
public static class YaziciKodSayfasi
{
    /// <summary>
    /// Runs before any Kodlama call; .NET Core lacks code pages 850, 852 and 857 until this
    /// provider is registered, and GetEncoding would fail.
    /// </summary>
    static YaziciKodSayfasi() => Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

    public static Encoding Kodlama(YaziciKarakterKumesi kume) => Encoding.GetEncoding(kume switch
    {
        YaziciKarakterKumesi.Pc850 => 850,
        YaziciKarakterKumesi.Pc852 => 852,
        _ => 857
    });

    public static byte EscTablo(YaziciKarakterKumesi kume) => kume switch
    {
        YaziciKarakterKumesi.Pc850 => 2,
        YaziciKarakterKumesi.Pc852 => 18,
        _ => 13
    };
}

internal sealed class EscPosYazici
{
    /// <summary>
    /// The buffer starts with the ESC @ reset; the constructor then adds ESC t with the table
    /// number.
    /// </summary>
    private readonly List<byte> _b = [0x1B, 0x40];
    private readonly Encoding _kodlama;

    public EscPosYazici(Encoding kodlama, byte escTablo)
    {
        _kodlama = kodlama;
        _b.AddRange([0x1B, 0x74, escTablo]);
    }

    public void Satir(string s)
    {
        _b.AddRange(_kodlama.GetBytes(s));
        _b.Add(0x0A);
    }

    /// <summary>CODE128 barkod (GS k 73) ve altında okunur metin.</summary>
    public void Barkod(string? kod)
    {
        if (string.IsNullOrWhiteSpace(kod)) return;
        var veri = Encoding.ASCII.GetBytes("{B" + kod);
        // Centres the barcode and caps the length byte at 255 to match the data cut to 255 bytes
        // on the next line.
        _b.AddRange([0x1B, 0x61, 0x01, 0x1D, 0x48, 0x02, 0x1D, 0x6B, 0x49, (byte)Math.Min(veri.Length, 255)]);
        _b.AddRange(veri.Take(255));
        _b.AddRange([0x0A, 0x1B, 0x61, 0x00]);
    }

    public void Kes() => _b.AddRange([0x1B, 0x64, 0x04, 0x1D, 0x56, 0x01]);

    /// <summary>
    /// Copies without clearing, so later writes append to the same bytes.
    /// </summary>
    public byte[] Bitir() => [.. _b];

    public byte[] KesVeBitir()
    {
        Kes();
        return Bitir();
    }
}
