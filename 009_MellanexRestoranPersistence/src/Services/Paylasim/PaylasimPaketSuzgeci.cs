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
        var harita = ayarlar.ToDictionary(k => k.Tablo);
        KayitlariAyikla(paket, harita);
        // Id sets are taken after KayitlariAyikla, so they reflect the filtered package; building
        // them earlier would let references to dropped records survive as kept links.
        var kimlikler = Listeler(paket).ToDictionary(k => k.Tablo, v => v.Liste.Select(s => s.Id).ToHashSet());
        foreach (var (tablo, liste) in Listeler(paket))
        {
            // Only columns that are both marked excluded and listed by serbestSutunlar for this
            // table are blanked; other names in HaricSutunlar are ignored.
            var haric = harita.TryGetValue(tablo, out var ayar)
                ? ayar.HaricSutunlar.Intersect(serbestSutunlar(tablo)).ToHashSet()
                : new HashSet<string>();
            var baglar = PaylasimKatalogSabitleri.Baglar.Where(w => w.Tablo == tablo).ToList();
            foreach (var kayit in liste)
            {
                SutunlariTemizle(kayit, haric, KorunanBaglar(kayit, baglar, kimlikler));
            }
        }
    }
    private static void KayitlariAyikla(MenuPaylasimPaketi paket, Dictionary<PaylasimTablosu, PaylasimTabloAyari> harita)
    {
        // Returns an empty set for tables without settings, so no record is excluded by id.
        HashSet<Guid> HaricKayitlar(PaylasimTablosu tablo)
        {
            return harita.TryGetValue(tablo, out var ayar) ? ayar.HaricKayitlar.ToHashSet() : new HashSet<Guid>();
        }

        // A table with no settings entry counts as included; only an explicit entry with Dahil
        // false empties it.
        bool Dahil(PaylasimTablosu tablo) => !harita.TryGetValue(tablo, out var ayar) || ayar.Dahil;
        // Order matters: each child list is filtered against the ids of its already-filtered
        // parent, so a dropped category removes its products, then their option groups, then their
        // options.
        paket.Kategoriler = paket.Kategoriler
            .Where(w => !HaricKayitlar(PaylasimTablosu.MenuKategorisi).Contains(w.Id)).ToList();
        var kategoriler = paket.Kategoriler.Select(s => s.Id).ToHashSet();
        paket.Urunler = paket.Urunler
            .Where(w => kategoriler.Contains(w.KategoriId) && !HaricKayitlar(PaylasimTablosu.Urun).Contains(w.Id))
            .ToList();
        var urunler = paket.Urunler.Select(s => s.Id).ToHashSet();
        // Categories and products have no Dahil check here, so they are only thinned by excluded
        // record ids, never emptied wholesale.
        paket.SecenekGruplari = Dahil(PaylasimTablosu.SecenekGrubu)
            ? paket.SecenekGruplari.Where(w => urunler.Contains(w.UrunId)
                && !HaricKayitlar(PaylasimTablosu.SecenekGrubu).Contains(w.Id)).ToList() : [];
        var gruplar = paket.SecenekGruplari.Select(s => s.Id).ToHashSet();
        paket.Secenekler = Dahil(PaylasimTablosu.Secenek)
            ? paket.Secenekler.Where(w => gruplar.Contains(w.GrupId)
                && !HaricKayitlar(PaylasimTablosu.Secenek).Contains(w.Id)).ToList() : [];
        // A combo row needs both the combo product and the component product to remain; losing
        // either drops the row.
        paket.KomboBilesenleri = Dahil(PaylasimTablosu.Kombo)
            ? paket.KomboBilesenleri.Where(w => urunler.Contains(w.KomboUrunId)
                && urunler.Contains(w.BilesenUrunId)
                && !HaricKayitlar(PaylasimTablosu.Kombo).Contains(w.Id)).ToList() : [];
        var stokAktarilir = Dahil(PaylasimTablosu.StokKalemi);
        paket.StokKalemleri = stokAktarilir
            ? paket.StokKalemleri.Where(w => !HaricKayitlar(PaylasimTablosu.StokKalemi).Contains(w.Id)).ToList() : [];
        var kalemler = paket.StokKalemleri.Select(s => s.Id).ToHashSet();
        // A recipe survives only if both its product and its stock item survived, so excluding
        // stock items removes every recipe too.
        paket.Receteler = Dahil(PaylasimTablosu.Recete)
            ? paket.Receteler.Where(w => urunler.Contains(w.UrunId) && kalemler.Contains(w.StokKalemId)
                && !HaricKayitlar(PaylasimTablosu.Recete).Contains(w.Id)).ToList() : [];
        paket.Salonlar = Dahil(PaylasimTablosu.Salon)
            ? paket.Salonlar.Where(w => !HaricKayitlar(PaylasimTablosu.Salon).Contains(w.Id)).ToList() : [];
        var salonlar = paket.Salonlar.Select(s => s.Id).ToHashSet();
        paket.Masalar = Dahil(PaylasimTablosu.Masa)
            ? paket.Masalar.Where(w => salonlar.Contains(w.SalonId)
                && !HaricKayitlar(PaylasimTablosu.Masa).Contains(w.Id)).ToList() : [];
        List<T> Filtrele<T>(List<T> liste, PaylasimTablosu tablo) where T : MellanexBaseEntity
        {
            if (!Dahil(tablo)) return [];
            return liste.Where(w => !HaricKayitlar(tablo).Contains(w.Id)).ToList();
        }
        paket.KdsIstasyonlari = Filtrele(paket.KdsIstasyonlari, PaylasimTablosu.KdsIstasyonu);
        paket.OlcuBirimleri = Filtrele(paket.OlcuBirimleri, PaylasimTablosu.OlcuBirimi);
        paket.Tedarikciler = Filtrele(paket.Tedarikciler, PaylasimTablosu.Tedarikci);
        paket.OdemeTipleri = Filtrele(paket.OdemeTipleri, PaylasimTablosu.OdemeTipi);
        paket.GiderTurleri = Filtrele(paket.GiderTurleri, PaylasimTablosu.GiderTuru);
        paket.CariGruplari = Filtrele(paket.CariGruplari, PaylasimTablosu.CariGrup);
        paket.SecenekSablonlari = Filtrele(paket.SecenekSablonlari, PaylasimTablosu.SecenekSablonu);
    }

    /// <summary>
    /// The list order here does not affect filtering; it only fixes the order in which id sets are
    /// built and columns are cleared.
    /// </summary>
    private static IEnumerable<(PaylasimTablosu Tablo, IEnumerable<MellanexBaseEntity> Liste)> Listeler(
        MenuPaylasimPaketi paket)
    {
        yield return (PaylasimTablosu.MenuKategorisi, paket.Kategoriler);
        yield return (PaylasimTablosu.Urun, paket.Urunler);
        yield return (PaylasimTablosu.SecenekGrubu, paket.SecenekGruplari);
        yield return (PaylasimTablosu.Secenek, paket.Secenekler);
        yield return (PaylasimTablosu.Recete, paket.Receteler);
        yield return (PaylasimTablosu.StokKalemi, paket.StokKalemleri);
        yield return (PaylasimTablosu.Kombo, paket.KomboBilesenleri);
        yield return (PaylasimTablosu.Salon, paket.Salonlar);
        yield return (PaylasimTablosu.Masa, paket.Masalar);
        yield return (PaylasimTablosu.KdsIstasyonu, paket.KdsIstasyonlari);
        yield return (PaylasimTablosu.OlcuBirimi, paket.OlcuBirimleri);
        yield return (PaylasimTablosu.Tedarikci, paket.Tedarikciler);
        yield return (PaylasimTablosu.OdemeTipi, paket.OdemeTipleri);
        yield return (PaylasimTablosu.GiderTuru, paket.GiderTurleri);
        yield return (PaylasimTablosu.CariGrup, paket.CariGruplari);
        yield return (PaylasimTablosu.SecenekSablonu, paket.SecenekSablonlari);
    }

    private static HashSet<string> KorunanBaglar(
        MellanexBaseEntity kayit,
        List<(PaylasimTablosu Tablo, string HedefSutun, PaylasimTablosu HedefTablo)> baglar,
        Dictionary<PaylasimTablosu, HashSet<Guid>> kimlikler)
    {
        var sonuc = new HashSet<string>(StringComparer.Ordinal);
        foreach (var bag in baglar)
        {
            // Only Guid-valued columns whose target id is still in the filtered package are kept;
            // a reference to a dropped or never-shipped record is treated like any other system
            // column and blanked.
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
            // Read-only properties are skipped because SetValue would throw on them.
            if (!ozellik.CanWrite) continue;
            var kodSutunu = PaylasimKatalogSabitleri.KodDegerleri.Contains(ozellik.Name);
            // A system column is blanked only if its name ends in "Id" and is not the record's own
            // Id, so the primary key is never cleared.
            var sistemSutunu = PaylasimKatalogSabitleri.SistemSutunlari.Contains(ozellik.Name)
                && ozellik.Name.EndsWith("Id", StringComparison.Ordinal) && ozellik.Name != "Id";
            // A kept reference wins over every blanking rule, including the code-value,
            // system-column and excluded lists.
            if (korunan.Contains(ozellik.Name)) continue;
            if (kodSutunu || sistemSutunu || haric.Contains(ozellik.Name))
            {
                ozellik.SetValue(kayit, VarsayilanDeger(ozellik));
            }
        }
    }
    private static object? VarsayilanDeger(System.Reflection.PropertyInfo ozellik)
    {
        var tip = ozellik.PropertyType;
        // Nullable value types get null; the check must come before the value-type branch, which
        // would otherwise create a default underlying value.
        if (System.Nullable.GetUnderlyingType(tip) is not null) return null;
        if (tip == typeof(string))
        {
            // Non-nullable strings get an empty string instead of null so the annotated contract
            // of the property is not broken.
            var context = new System.Reflection.NullabilityInfoContext();
            return context.Create(ozellik).WriteState == System.Reflection.NullabilityState.Nullable
                ? null : string.Empty;
        }

        // This counter is reset to 1 rather than 0; it is checked by name before the general
        // value-type default.
        if (ozellik.Name == "SonrakiKodDegeri") return 1;
        return !tip.IsValueType ? null : Activator.CreateInstance(tip);
    }
}
