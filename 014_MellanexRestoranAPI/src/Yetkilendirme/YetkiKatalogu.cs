/*
 * Builds an in-memory permission catalog once, in the constructor. Fixed module, action and scope
 * codes come from constants. Then every public instance method declared on a non-abstract
 * controller with [AuthorizeDefinition] adds a "Menu.Action" code, unless its menu is excluded.
 * Each role collects a set of default codes along the way. The finished list is sorted once into
 * Tanimlar, and KodCoz afterwards only checks membership.
 */
using System.Globalization;
using System.Reflection;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Restoran.Application.Abstractions.Yetki;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Yetki;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Restoran.API.Yetkilendirme;

// Soyut olmayan controller'ların [AuthorizeDefinition] taşıyan her ucunu tarar. Menü ve işlem
// çiftinden bir yetki kodu, menü adından bir grup ve açıklayıcı bir ad çıkarır. Modül erişimleri,
// işlem yetkileri ve kapsamlar sabitlerden eklenir. Katalog bellekte kurulur.
public sealed class YetkiKatalogu : IYetkiKatalogu
{
    /// <summary>
    /// Keyed by code. Constant entries are written first and endpoint scanning uses TryAdd, so a
    /// scanned code never replaces a constant entry with the same key. Two endpoints with the same
    /// menu and action produce a single entry.
    /// </summary>
    private readonly Dictionary<string, YetkiTanimRes> _tanimlar = [];
    private readonly Dictionary<PersonelRol, HashSet<string>> _varsayilanlar = [];
    /// <summary>
    /// Order values recorded for scanned codes; a code without one sorts as 9 in the constructor.
    /// </summary>
    private readonly Dictionary<string, int> _siralar = [];

    public YetkiKatalogu()
    {
        // Constants must be added before scanning so that TryAdd keeps their names and groups.
        ModulleriEkle();
        UclariTara();

        // Önce modül erişimi grubu, sonra gruplar alfabetik; grup içinde işlem sırası ve ad.
        var karsilastirici = StringComparer.Create(new CultureInfo("tr-TR"), ignoreCase: true);
        // Example: a module-access entry sorts before every other group regardless of its name.
        // Two codes in the same group with orders 1 and 9 are ordered by that value before their
        // names are compared.
        IEnumerable<YetkiTanimRes> siralanmis = _tanimlar.Values
            .OrderBy(t => t.Grup == "Modül erişimi" ? 0 : 1)
            .ThenBy(t => t.Grup, karsilastirici)
            .ThenBy(t => _siralar.TryGetValue(t.Kod, out var sira) ? sira : 9)
            .ThenBy(t => t.Ad, karsilastirici);

        Tanimlar = [.. siralanmis];
    }

    public IReadOnlyList<YetkiTanimRes> Tanimlar { get; }

    /// <summary>
    /// A new dictionary with array copies is built on every read, so callers cannot change the
    /// internal sets.
    /// </summary>
    public IReadOnlyDictionary<PersonelRol, string[]> Varsayilanlar =>
        _varsayilanlar.ToDictionary(k => k.Key, v => v.Value.ToArray());

    public string? KodCoz(string menu, string islem)
    {
        var kod = Kod(menu, islem);
        // Returns null for a pair not in the catalog, such as an endpoint under an excluded menu.
        return _tanimlar.ContainsKey(kod) ? kod : null;
    }

    private static string Kod(string menu, string islem) => $"{menu}.{islem}";

    // Modül erişimi yetkileri ve rollerin varsayılan modülleri; ardından işlem yetkileri ve kapsamlar.
    private void ModulleriEkle()
    {
        foreach (var (kod, ad) in YetkiSabitleri.ModulAdlari)
            _tanimlar[kod] = new YetkiTanimRes { Kod = kod, Ad = ad, Grup = "Modül erişimi" };

        foreach (var (rol, kodlar) in YetkiSabitleri.VarsayilanModuller)
            VarsayilaniEkle(rol, kodlar);

        IslemleriEkle();
        KapsamlariEkle();
    }

    // İşlem yetkileri ve rollerin varsayılanları.
    private void IslemleriEkle()
    {
        foreach (var (kod, ad) in YetkiSabitleri.IslemAdlari)
            _tanimlar[kod] = new YetkiTanimRes { Kod = kod, Ad = ad, Grup = "İşlem yetkileri" };

        foreach (var (rol, kodlar) in YetkiSabitleri.VarsayilanIslemler)
            VarsayilaniEkle(rol, kodlar);
    }

    private void KapsamlariEkle()
    {
        foreach (var (kod, ad) in YetkiSabitleri.KapsamAdlari)
            _tanimlar[kod] = new YetkiTanimRes { Kod = kod, Ad = ad, Grup = "Kapsam" };

        foreach (var (rol, kodlar) in YetkiSabitleri.VarsayilanKapsamlar)
            VarsayilaniEkle(rol, kodlar);
    }

    private void UclariTara()
    {
        var denetleyiciler = typeof(Program).Assembly.GetTypes()
            .Where(tip => typeof(ControllerBase).IsAssignableFrom(tip) && !tip.IsAbstract);

        foreach (var metot in denetleyiciler.SelectMany(tip =>
            tip.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
            UcuIsle(metot);
    }

    private void UcuIsle(MethodInfo metot)
    {
        var tanim = metot.GetCustomAttribute<AuthorizeDefinitionAttribute>();
        if (tanim is null) return;

        // Katalog dışı menülerin uçları kataloğa alınmaz.
        if (YetkiSabitleri.KatalogDisiMenuler.Contains(tanim.Menu)) return;

        var islem = tanim.ActionType.ToString();
        var kod = Kod(tanim.Menu, islem);
        var grup = YetkiGrupAdlari.Ad(tanim.Menu);
        // When several endpoints share a code, the last one scanned sets its order.
        _siralar[kod] = YetkiIslemAdlari.Sira(islem);
        _tanimlar.TryAdd(kod, new YetkiTanimRes
        {
            Kod = kod,
            Ad = $"{grup} - {YetkiIslemAdlari.Ad(islem)}",
            Grup = grup,
            Modul = YetkiSabitleri.MenuModulleri.TryGetValue(tanim.Menu, out var modul) ? modul : null
        });

        var rolKisiti = metot.GetCustomAttribute<RolKisitiAttribute>();
        // Without a role restriction, every role gets the code by default; with one, only the
        // listed roles do.
        var roller = rolKisiti is null ? Enum.GetValues<PersonelRol>() : [.. rolKisiti.Roller];
        foreach (var rol in roller)
            VarsayilaniEkle(rol, new[] { kod });
    }

    // Rolün varsayılan kümesine kodları ekler; küme yoksa oluşturur.
    private void VarsayilaniEkle(PersonelRol rol, IEnumerable<string> kodlar)
    {
        // Sets drop duplicate codes coming from the constants and from several endpoints.
        if (!_varsayilanlar.TryGetValue(rol, out var mevcut))
            _varsayilanlar[rol] = mevcut = [];

        foreach (var kod in kodlar)
            mevcut.Add(kod);
    }
}
