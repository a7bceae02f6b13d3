/*
 * Builds a fixed catalogue of desktop package feature entries, each tied to one module bit and
 * marked either as a sub-module or as an operation that names its parent sub-module code. The
 * static Tanimlar table is converted once, during type initialization, into the Hepsi list by
 * Olustur, which numbers entries per module bit in table order. Tumu, Bul and ModulBitSayisi only
 * read that prebuilt list, so nothing changes after initialization.
 */
using System.Collections.Generic;
using System.Linq;

namespace Mellanex.Lisans.Cekirdek
{
/// <summary>Masaüstü paketi özellik kayıtları.</summary>
public static class OzellikKayitlari
{
    /// <summary>
    /// Order matters: each entry's index is its position among earlier entries with the same module
    /// bit, so inserting, removing or moving an entry shifts the indices of every later entry of
    /// that module. Operations are listed right after their sub-module, but the builder does not
    /// depend on that.
    /// </summary>
    private static readonly Tanim[] Tanimlar =
    {
        AltModul("muhasebe.mizan", "Mizan", LisansAnahtarSabitleri.ModulMuhasebeBiti),
        Islem("muhasebe.mizan.disaaktar", "Mizan dışa aktarım", LisansAnahtarSabitleri.ModulMuhasebeBiti, "muhasebe.mizan"),
        AltModul("muhasebe.fis", "Muhasebe Fişleri", LisansAnahtarSabitleri.ModulMuhasebeBiti),
        Islem("muhasebe.fis.yaz", "Fiş oluşturma/düzenleme", LisansAnahtarSabitleri.ModulMuhasebeBiti, "muhasebe.fis"),
        Islem("muhasebe.fis.disaaktar", "Fiş dışa aktarım", LisansAnahtarSabitleri.ModulMuhasebeBiti, "muhasebe.fis"),
        AltModul("muhasebe.hesapplani", "Hesap Planları", LisansAnahtarSabitleri.ModulMuhasebeBiti),
        Islem("muhasebe.hesapplani.yaz", "Hesap planı düzenleme", LisansAnahtarSabitleri.ModulMuhasebeBiti, "muhasebe.hesapplani"),
        Islem("muhasebe.hesapplani.disaaktar", "Hesap planı dışa aktarım", LisansAnahtarSabitleri.ModulMuhasebeBiti, "muhasebe.hesapplani"),
        AltModul("muhasebe.giderturu", "Gider Türleri", LisansAnahtarSabitleri.ModulMuhasebeBiti),
        Islem("muhasebe.giderturu.yaz", "Gider türü düzenleme", LisansAnahtarSabitleri.ModulMuhasebeBiti, "muhasebe.giderturu"),
        AltModul("muhasebe.masrafmerkezi", "Masraf Merkezleri", LisansAnahtarSabitleri.ModulMuhasebeBiti),
        Islem("muhasebe.masrafmerkezi.yaz", "Masraf merkezi düzenleme", LisansAnahtarSabitleri.ModulMuhasebeBiti, "muhasebe.masrafmerkezi"),
        AltModul("muhasebe.demirbas", "Demirbaşlar", LisansAnahtarSabitleri.ModulMuhasebeBiti),
        Islem("muhasebe.demirbas.yaz", "Demirbaş düzenleme", LisansAnahtarSabitleri.ModulMuhasebeBiti, "muhasebe.demirbas"),
        Islem("muhasebe.demirbas.amortisman", "Amortisman çizelgesi", LisansAnahtarSabitleri.ModulMuhasebeBiti, "muhasebe.demirbas"),
        Islem("muhasebe.demirbas.disaaktar", "Demirbaş dışa aktarım", LisansAnahtarSabitleri.ModulMuhasebeBiti, "muhasebe.demirbas"),
        AltModul("muhasebe.demirbassayim", "Demirbaş Sayımları", LisansAnahtarSabitleri.ModulMuhasebeBiti),
        Islem("muhasebe.demirbassayim.yaz", "Sayım girişi", LisansAnahtarSabitleri.ModulMuhasebeBiti, "muhasebe.demirbassayim"),
        AltModul("muhasebe.giderfisi", "Gider Fişleri", LisansAnahtarSabitleri.ModulMuhasebeBiti),
        Islem("muhasebe.giderfisi.yaz", "Gider fişi düzenleme", LisansAnahtarSabitleri.ModulMuhasebeBiti, "muhasebe.giderfisi"),
        AltModul("muhasebe.gelirfisi", "Gelir Fişleri", LisansAnahtarSabitleri.ModulMuhasebeBiti),
        Islem("muhasebe.gelirfisi.yaz", "Gelir fişi düzenleme", LisansAnahtarSabitleri.ModulMuhasebeBiti, "muhasebe.gelirfisi"),
        AltModul("muhasebe.gelirgiderrapor", "Gelir/Gider Raporu", LisansAnahtarSabitleri.ModulMuhasebeBiti),
        Islem("muhasebe.gelirgiderrapor.disaaktar", "Gelir/gider rapor dışa aktarım", LisansAnahtarSabitleri.ModulMuhasebeBiti, "muhasebe.gelirgiderrapor"),
        AltModul("finans.ceksenet", "Çek/Senet Portföyü", LisansAnahtarSabitleri.ModulFinansBiti),
        Islem("finans.ceksenet.yaz", "Çek/senet düzenleme", LisansAnahtarSabitleri.ModulFinansBiti, "finans.ceksenet"),
        Islem("finans.ceksenet.durum", "Portföy durum işlemleri", LisansAnahtarSabitleri.ModulFinansBiti, "finans.ceksenet"),
        Islem("finans.ceksenet.disaaktar", "Çek/senet dışa aktarım", LisansAnahtarSabitleri.ModulFinansBiti, "finans.ceksenet"),
        AltModul("finans.bankahareket", "Banka Hareketleri", LisansAnahtarSabitleri.ModulFinansBiti),
        Islem("finans.bankahareket.yaz", "Banka hareketi düzenleme", LisansAnahtarSabitleri.ModulFinansBiti, "finans.bankahareket"),
        Islem("finans.bankahareket.disaaktar", "Banka hareketi dışa aktarım", LisansAnahtarSabitleri.ModulFinansBiti, "finans.bankahareket"),
        AltModul("finans.banka", "Bankalar", LisansAnahtarSabitleri.ModulFinansBiti),
        Islem("finans.banka.yaz", "Banka düzenleme", LisansAnahtarSabitleri.ModulFinansBiti, "finans.banka"),
        AltModul("finans.kasa", "Kasalar", LisansAnahtarSabitleri.ModulFinansBiti),
        Islem("finans.kasa.yaz", "Kasa düzenleme", LisansAnahtarSabitleri.ModulFinansBiti, "finans.kasa"),
        AltModul("finans.kasahareket", "Kasa Hareketleri", LisansAnahtarSabitleri.ModulFinansBiti),
        Islem("finans.kasahareket.yaz", "Kasa hareketi düzenleme", LisansAnahtarSabitleri.ModulFinansBiti, "finans.kasahareket"),
        AltModul("finans.virman", "Virman (Hesap Transferi)", LisansAnahtarSabitleri.ModulFinansBiti),
        Islem("finans.virman.yaz", "Virman düzenleme", LisansAnahtarSabitleri.ModulFinansBiti, "finans.virman"),
        AltModul("finans.personelavans", "Personel Avansları", LisansAnahtarSabitleri.ModulFinansBiti),
        Islem("finans.personelavans.yaz", "Personel avansı düzenleme", LisansAnahtarSabitleri.ModulFinansBiti, "finans.personelavans"),
        AltModul("finans.sozlesme", "Sözleşmeler", LisansAnahtarSabitleri.ModulFinansBiti),
        Islem("finans.sozlesme.yaz", "Sözleşme düzenleme", LisansAnahtarSabitleri.ModulFinansBiti, "finans.sozlesme"),
        AltModul("stok.satisfatura", "Satış Faturaları", LisansAnahtarSabitleri.ModulStokBiti),
        Islem("stok.satisfatura.yaz", "Satış faturası düzenleme", LisansAnahtarSabitleri.ModulStokBiti, "stok.satisfatura"),
        Islem("stok.satisfatura.onayla", "Satış faturası onaylama", LisansAnahtarSabitleri.ModulStokBiti, "stok.satisfatura"),
        Islem("stok.satisfatura.onizleme", "Fatura önizleme", LisansAnahtarSabitleri.ModulStokBiti, "stok.satisfatura"),
        Islem("stok.satisfatura.disaaktar", "Satış faturası dışa aktarım", LisansAnahtarSabitleri.ModulStokBiti, "stok.satisfatura"),
        AltModul("stok.alisfatura", "Alış Faturaları", LisansAnahtarSabitleri.ModulStokBiti),
        Islem("stok.alisfatura.yaz", "Alış faturası düzenleme", LisansAnahtarSabitleri.ModulStokBiti, "stok.alisfatura"),
        Islem("stok.alisfatura.onayla", "Alış faturası onaylama", LisansAnahtarSabitleri.ModulStokBiti, "stok.alisfatura"),
        AltModul("stok.teklif", "Teklifler", LisansAnahtarSabitleri.ModulStokBiti),
        Islem("stok.teklif.yaz", "Teklif düzenleme", LisansAnahtarSabitleri.ModulStokBiti, "stok.teklif"),
        AltModul("stok.siparis", "Siparişler", LisansAnahtarSabitleri.ModulStokBiti),
        Islem("stok.siparis.yaz", "Sipariş düzenleme", LisansAnahtarSabitleri.ModulStokBiti, "stok.siparis"),
        AltModul("stok.irsaliye", "İrsaliyeler", LisansAnahtarSabitleri.ModulStokBiti),
        Islem("stok.irsaliye.yaz", "İrsaliye düzenleme", LisansAnahtarSabitleri.ModulStokBiti, "stok.irsaliye"),
        AltModul("stok.ticaristok", "Ticari Stok Durumu", LisansAnahtarSabitleri.ModulStokBiti),
        Islem("stok.ticaristok.disaaktar", "Ticari stok dışa aktarım", LisansAnahtarSabitleri.ModulStokBiti, "stok.ticaristok"),
        AltModul("stok.servis", "Servis/Bakım Fişleri", LisansAnahtarSabitleri.ModulStokBiti),
        Islem("stok.servis.yaz", "Servis fişi düzenleme", LisansAnahtarSabitleri.ModulStokBiti, "stok.servis"),
        AltModul("stok.uretim", "Üretim Emirleri", LisansAnahtarSabitleri.ModulStokBiti),
        Islem("stok.uretim.yaz", "Üretim emri düzenleme", LisansAnahtarSabitleri.ModulStokBiti, "stok.uretim"),
        Islem("stok.uretim.tamamla", "Üretim tamamlama (stok uygula)", LisansAnahtarSabitleri.ModulStokBiti, "stok.uretim"),
        AltModul("stok.canlikur", "Canlı Kur", LisansAnahtarSabitleri.ModulStokBiti),
        AltModul("restoran.rapor", "Raporlar", LisansAnahtarSabitleri.ModulRestoranBiti),
        Islem("restoran.rapor.analiz", "Analiz raporu", LisansAnahtarSabitleri.ModulRestoranBiti, "restoran.rapor"),
        Islem("restoran.rapor.disaaktar", "Rapor dışa aktarım", LisansAnahtarSabitleri.ModulRestoranBiti, "restoran.rapor"),
        AltModul("hizlisatis.rapor", "Raporlar", LisansAnahtarSabitleri.ModulHizliSatisBiti),
        Islem("hizlisatis.rapor.disaaktar", "Rapor dışa aktarım", LisansAnahtarSabitleri.ModulHizliSatisBiti, "hizlisatis.rapor"),
    };

    /// <summary>
    /// Static initializers run in text order, so Tanimlar is already filled when Olustur runs here;
    /// putting this field above Tanimlar would hand Olustur a null array and fail type
    /// initialization. Tumu returns this same instance, Bul scans it linearly with ordinal string
    /// equality and returns the first match or null, and ModulBitSayisi compares whole bytes, so
    /// ModulRestoranBiti gives 3 while a combined mask such as 0x03 matches no entry and gives 0.
    /// </summary>
    private static readonly IReadOnlyList<OzellikKaydi> Hepsi = Olustur();

    /// <summary>Tüm kayıtlar (tanım sırasıyla).</summary>
    public static IReadOnlyList<OzellikKaydi> Tumu() => Hepsi;

    /// <summary>Koda göre kayıt; yoksa null.</summary>
    public static OzellikKaydi? Bul(string kod) => Hepsi.FirstOrDefault(o => o.Kod == kod);

    /// <summary>Bir modüle atanmış özellik (bit) sayısı.</summary>
    public static int ModulBitSayisi(byte modulBiti) => Hepsi.Count(o => o.ModulBiti == modulBiti);

    /// <summary>
    /// Sub-module entries have no parent, so Ust is null.
    /// </summary>
    private static Tanim AltModul(string kod, string ad, byte modulBiti) =>
        new(kod, ad, OzellikTuru.AltModul, modulBiti, null);

    /// <summary>
    /// The parent code is stored as given; nothing checks that it names an existing AltModul entry.
    /// </summary>
    private static Tanim Islem(string kod, string ad, byte modulBiti, string ust) =>
        new(kod, ad, OzellikTuru.Islem, modulBiti, ust);

    /// <summary>
    /// Walks Tanimlar once and turns each definition into an OzellikKaydi carrying its index within
    /// its module.
    /// </summary>
    private static IReadOnlyList<OzellikKaydi> Olustur()
    {
        // Maps each module bit to the next free index; a bit not yet in the map starts at 0.
        var sayac = new Dictionary<byte, int>();
        // Capacity equals the table length because exactly one record is produced per definition.
        var liste = new List<OzellikKaydi>(Tanimlar.Length);
        // Iteration follows array order, which is also the order Tumu exposes.
        foreach (var t in Tanimlar)
        {
            // Example for the restaurant bit: restoran.rapor gets 0, restoran.rapor.analiz 1 and
            // restoran.rapor.disaaktar 2; the hizlisatis entries start again at 0 because they
            // carry a different bit.
            int idx = sayac.TryGetValue(t.ModulBiti, out var o) ? o : 0;
            // Stored after reading, so the current entry keeps idx and the next entry with this
            // bit gets idx plus one.
            sayac[t.ModulBiti] = idx + 1;
            liste.Add(new OzellikKaydi(t.Kod, t.Ad, t.ModulBiti, t.Tur, idx, t.Ust));
        }
        // The List is returned typed as IReadOnlyList and becomes the single shared Hepsi
        // instance.
        return liste;
    }

    /// <summary>
    /// Build-time shape used only by the table and the two factory helpers; it never leaves this
    /// class.
    /// </summary>
    private sealed record Tanim(string Kod, string Ad, OzellikTuru Tur, byte ModulBiti, string? Ust);
}
}
