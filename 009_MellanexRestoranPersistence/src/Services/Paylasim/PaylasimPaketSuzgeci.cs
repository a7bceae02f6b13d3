/*
 * Trims a menu sharing package in place before it is shared. Records are first dropped by
 * per-table settings and by parent links, then columns on the surviving records are reset to
 * defaults. Uygula runs KayitlariAyikla first, so the id sets it then takes through Listeler hold
 * only surviving records. For each table, it clears excluded columns, code columns and system id
 * columns. A link column is kept when its target record is still in the package. Properties are
 * reached by reflection, so column names are matched against property names as plain strings.
 */
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Paylasim;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Persistence.Services.Paylasim;

public static class PaylasimPaketSuzgeci
{
    public static void Uygula(
        MenuPaylasimPaketi paket,
        IReadOnlyList<PaylasimTabloAyari> ayarlar,
        Func<PaylasimTablosu, IEnumerable<string>> serbestSutunlar)
    {
        // ToDictionary throws if two settings name the same table. A table with no setting counts
        // as included, with nothing excluded.
        var harita = ayarlar.ToDictionary(k => k.Tablo);
        KayitlariAyikla(paket, harita);
        // Built after filtering, so a link column is kept only when the record it points to
        // survived. Each of the sixteen tables from Listeler gets an entry, even when its list is
        // empty.
        var kimlikler = Listeler(paket).ToDictionary(k => k.Tablo, v => v.Liste.Select(s => s.Id).ToHashSet());
        foreach (var (tablo, liste) in Listeler(paket))
        {
            // Only columns the callback reports for this table can be excluded. A setting naming
            // any other column has no effect.
            var haric = harita.TryGetValue(tablo, out var ayar)
                ? ayar.HaricSutunlar.Intersect(serbestSutunlar(tablo)).ToHashSet()
                : new HashSet<string>();
            // These are the links where this table is the child side. Each one is checked against
            // its target table's id set in KorunanBaglar.
            var baglar = PaylasimKatalogSabitleri.Baglar.Where(w => w.Alt == tablo).ToList();
            foreach (var kayit in liste)
            {
                SutunlariTemizle(kayit, haric, KorunanBaglar(kayit, baglar, kimlikler));
            }
        }
    }
    /// <summary>
    /// Filters the lists in parent-before-child order, so each id set is taken after its parent
    /// list has shrunk. For example, excluding one category drops its products, which drops their
    /// option groups, options, combo components and recipes. Categories and products are filtered
    /// only by excluded ids. Every other table is emptied when its setting is not included.
    /// </summary>
    private static void KayitlariAyikla(MenuPaylasimPaketi paket, Dictionary<PaylasimTablosu, PaylasimTabloAyari> harita)
    {
        HashSet<Guid> HaricKayitlar(PaylasimTablosu tablo)
        {
            return harita.TryGetValue(tablo, out var ayar) ? ayar.HaricKayitlar.ToHashSet() : new HashSet<Guid>();
        }

        // A table with no setting counts as included.
        bool Dahil(PaylasimTablosu tablo) => !harita.TryGetValue(tablo, out var ayar) || ayar.Dahil;
        paket.Kategoriler = paket.Kategoriler
            .Where(w => !HaricKayitlar(PaylasimTablosu.Kategoriler).Contains(w.Id)).ToList();
        var kategoriler = paket.Kategoriler.Select(s => s.Id).ToHashSet();
        paket.Urunler = paket.Urunler
            .Where(w => kategoriler.Contains(w.KategoriId) && !HaricKayitlar(PaylasimTablosu.Urunler).Contains(w.Id))
            .ToList();
        var urunler = paket.Urunler.Select(s => s.Id).ToHashSet();
        paket.SecenekGruplari = Dahil(PaylasimTablosu.SecenekGruplari)
            ? paket.SecenekGruplari.Where(w => urunler.Contains(w.UrunId)
                && !HaricKayitlar(PaylasimTablosu.SecenekGruplari).Contains(w.Id)).ToList() : [];
        var gruplar = paket.SecenekGruplari.Select(s => s.Id).ToHashSet();
        paket.Secenekler = Dahil(PaylasimTablosu.Secenekler)
            ? paket.Secenekler.Where(w => gruplar.Contains(w.GrupId)
                && !HaricKayitlar(PaylasimTablosu.Secenekler).Contains(w.Id)).ToList() : [];
        // A combo component stays only when both the combo product and the component product
        // survived.
        paket.KomboBilesenleri = Dahil(PaylasimTablosu.KomboBilesenleri)
            ? paket.KomboBilesenleri.Where(w => urunler.Contains(w.KomboUrunId)
                && urunler.Contains(w.BilesenUrunId)
                && !HaricKayitlar(PaylasimTablosu.KomboBilesenleri).Contains(w.Id)).ToList() : [];
        var stokAktarilir = Dahil(PaylasimTablosu.StokKalemleri);
        paket.StokKalemleri = stokAktarilir
            ? paket.StokKalemleri.Where(w => !HaricKayitlar(PaylasimTablosu.StokKalemleri).Contains(w.Id)).ToList() : [];
        var kalemler = paket.StokKalemleri.Select(s => s.Id).ToHashSet();
        // A recipe needs both its product and its stock item. When stock items are not included,
        // kalemler is empty and every recipe is dropped.
        paket.Receteler = Dahil(PaylasimTablosu.Receteler)
            ? paket.Receteler.Where(w => urunler.Contains(w.UrunId) && kalemler.Contains(w.StokKalemId)
                && !HaricKayitlar(PaylasimTablosu.Receteler).Contains(w.Id)).ToList() : [];
        paket.Salonlar = Dahil(PaylasimTablosu.Salonlar)
            ? paket.Salonlar.Where(w => !HaricKayitlar(PaylasimTablosu.Salonlar).Contains(w.Id)).ToList() : [];
        var salonlar = paket.Salonlar.Select(s => s.Id).ToHashSet();
        paket.Masalar = Dahil(PaylasimTablosu.Masalar)
            ? paket.Masalar.Where(w => salonlar.Contains(w.SalonId)
                && !HaricKayitlar(PaylasimTablosu.Masalar).Contains(w.Id)).ToList() : [];
        // Used for tables with no parent link. The list is emptied when the table is not included;
        // otherwise only excluded ids are removed.
        List<T> Filtrele<T>(List<T> liste, PaylasimTablosu tablo) where T : MellanexBaseEntity
        {
            if (!Dahil(tablo)) return [];
            return liste.Where(w => !HaricKayitlar(tablo).Contains(w.Id)).ToList();
        }
        paket.KdsIstasyonlari = Filtrele(paket.KdsIstasyonlari, PaylasimTablosu.KdsIstasyonlari);
        paket.OlcuBirimleri = Filtrele(paket.OlcuBirimleri, PaylasimTablosu.OlcuBirimleri);
        paket.Tedarikciler = Filtrele(paket.Tedarikciler, PaylasimTablosu.Tedarikciler);
        paket.OdemeTipleri = Filtrele(paket.OdemeTipleri, PaylasimTablosu.OdemeTipleri);
        paket.GiderTurleri = Filtrele(paket.GiderTurleri, PaylasimTablosu.GiderTurleri);
        paket.CariGruplari = Filtrele(paket.CariGruplari, PaylasimTablosu.CariGruplari);
        paket.SecenekSablonlari = Filtrele(paket.SecenekSablonlari, PaylasimTablosu.SecenekSablonlari);
    }

    /// <summary>
    /// Yields the sixteen tables with their current lists. Uygula enumerates it twice after
    /// filtering, so both passes see the reassigned lists. A table missing here gets neither an id
    /// set nor column clearing.
    /// </summary>
    private static IEnumerable<(PaylasimTablosu Tablo, IEnumerable<MellanexBaseEntity> Liste)> Listeler(
        MenuPaylasimPaketi paket)
    {
        yield return (PaylasimTablosu.Kategoriler, paket.Kategoriler);
        yield return (PaylasimTablosu.Urunler, paket.Urunler);
        yield return (PaylasimTablosu.SecenekGruplari, paket.SecenekGruplari);
        yield return (PaylasimTablosu.Secenekler, paket.Secenekler);
        yield return (PaylasimTablosu.Receteler, paket.Receteler);
        yield return (PaylasimTablosu.StokKalemleri, paket.StokKalemleri);
        yield return (PaylasimTablosu.KomboBilesenleri, paket.KomboBilesenleri);
        yield return (PaylasimTablosu.Salonlar, paket.Salonlar);
        yield return (PaylasimTablosu.Masalar, paket.Masalar);
        yield return (PaylasimTablosu.KdsIstasyonlari, paket.KdsIstasyonlari);
        yield return (PaylasimTablosu.OlcuBirimleri, paket.OlcuBirimleri);
        yield return (PaylasimTablosu.Tedarikciler, paket.Tedarikciler);
        yield return (PaylasimTablosu.OdemeTipleri, paket.OdemeTipleri);
        yield return (PaylasimTablosu.GiderTurleri, paket.GiderTurleri);
        yield return (PaylasimTablosu.CariGruplari, paket.CariGruplari);
        yield return (PaylasimTablosu.SecenekSablonlari, paket.SecenekSablonlari);
    }

    /// <summary>
    /// Collects the names of link columns whose Guid value is an id still present in the target
    /// table. A property that is missing, null or not a Guid is not protected. Each link's target
    /// table must have an entry in kimlikler, or the indexer throws KeyNotFoundException.
    /// </summary>
    private static HashSet<string> KorunanBaglar(
        MellanexBaseEntity kayit,
        List<(PaylasimTablosu Tablo, string HedefSutun, PaylasimTablosu HedefTablo)> baglar,
        Dictionary<PaylasimTablosu, HashSet<Guid>> kimlikler)
    {
        var sonuc = new HashSet<string>(StringComparer.Ordinal);
        foreach (var bag in baglar)
        {
            if (kayit.GetType().GetProperty(bag.HedefSutun)?.GetValue(kayit) is Guid deger
                && kimlikler[bag.HedefTablo].Contains(deger))
            {
                sonuc.Add(bag.HedefSutun);
            }
        }
        return sonuc;
    }
    private static void SutunlariTemizle(MellanexBaseEntity kayit, IReadOnlySet<string> haric, IReadOnlySet<string> korunan)
    {
        foreach (var ozellik in kayit.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
        {
            // Read-only properties are skipped, since SetValue would fail on them.
            if (!ozellik.CanWrite) continue;
            var kodSutunu = PaylasimKatalogSabitleri.KodDegerleri.Contains(ozellik.Name);
            // A system column is cleared only when its name ends in Id. The record's own Id is
            // never cleared by this rule.
            var sistemSutunu = PaylasimKatalogSabitleri.SistemSutunlari.Contains(ozellik.Name)
                && ozellik.Name.EndsWith("Id", StringComparison.Ordinal) && ozellik.Name != "Id";
            // Protection wins over every clearing rule, so a kept link stays even if it is also
            // listed as excluded or as a system column.
            if (korunan.Contains(ozellik.Name)) continue;
            if (kodSutunu || sistemSutunu || haric.Contains(ozellik.Name))
            {
                ozellik.SetValue(kayit, VarsayilanDeger(ozellik));
            }
        }
    }
    /// <summary>
    /// Picks the value a cleared column is set to. The order of checks matters: a nullable value
    /// type returns null before the name check, so a SonrakiKodDegeri declared as int? gets null,
    /// not 1.
    /// </summary>
    private static object? VarsayilanDeger(System.Reflection.PropertyInfo ozellik)
    {
        var tip = ozellik.PropertyType;
        if (System.Nullable.GetUnderlyingType(tip) is not null) return null;
        if (tip == typeof(string))
        {
            var context = new System.Reflection.NullabilityInfoContext();
            // Uses the declared nullability annotation: a string? property gets null, and a
            // non-nullable string gets an empty string.
            return context.Create(ozellik).WriteState == System.Reflection.NullabilityState.Nullable
                ? null : string.Empty;
        }

        if (ozellik.Name == "SonrakiKodDegeri") return 1;
        // Other reference types get null. Value types get their default, such as 0 for int or
        // Guid.Empty for Guid.
        return !tip.IsValueType ? null : Activator.CreateInstance(tip);
    }
}
