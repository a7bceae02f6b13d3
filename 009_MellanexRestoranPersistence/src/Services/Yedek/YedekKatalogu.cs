/*
 * Builds the backup catalog from the EF Core model rather than from the database. Tablolar keeps
 * mapped, non-owned entity types that are not in HaricTablolar and turns each into a YedekTablosu:
 * schema, display name, group, filtered columns and two SubeId flags. Kolon attaches each column's
 * single-column foreign key target. Display names are looked up in dictionaries first and fall
 * back to Ayir, which splits the PascalCase name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Application.Constants;

namespace Mellanex.Restoran.Persistence.Services.Yedek;

// Modelden yedeklenecek tabloları ve sütunları okur.
//
// Tablo/sütun adı, tür ve boş olabilir bilgisi migration dosyasından değil, EF modelinden geliyor.
public partial class YedekKatalogu
{
    private readonly RestoranDbContext _context;

    public YedekKatalogu(RestoranDbContext context)
    {
        _context = context;
    }

    public List<YedekTablosu> Tablolar()
    {
        // When several entity types map to one table, GroupBy keeps only the first one. The result
        // is then ordered by group and then by display name.
        List<YedekTablosu> varliklar = _context.Model
            .GetEntityTypes()
            .Where(w => !w.IsOwned() &&
                        w.GetTableName() is {} tablo && !Mellanex.Restoran.Application.Constants.YedekKatalogSabitleri.HaricTablolar.Contains(tablo))
            // Yalnız hem Id hem RowIsDeleted özelliği olan varlıklar yedeklenir.
            .Where(w => w.FindProperty("Id") is not null &&
                        w.FindProperty("RowIsDeleted") is not null)
            .Select(Tablo)
            .GroupBy(g => g.Tablo)
            .Select(g => g.First())
            .OrderBy(o => o.Grup)
            .ThenBy(o => o.Ad)
            .ToList();

        return varliklar;
    }

    private YedekTablosu Tablo(
        IEntityType varlik)
    {
        // The null-forgiving operator holds only because Tablolar filters out entity types without
        // a table name before it calls this method.
        string tablo = varlik.GetTableName()!;

        // Yalnız tek kolonlu ilişkiler alınır: özellik adı -> hedef tablo.
        Dictionary<string, string> hedefler = varlik.GetForeignKeys()
            .Where(w => w.Properties.Count == 1)
            .ToDictionary(
                k => k.Properties[0].Name,
                v => v.PrincipalEntityType.GetTableName()!);

        // Columns keep the model's property order, minus those rejected by Aktarilir.
        List<YedekKolonu> kolonlar = varlik.GetProperties()
            .Where(Aktarilir)
            .Select(p => Kolon(p, hedefler))
            .ToList();

        // The last two constructor arguments come from this property: whether the table has SubeId
        // at all, and whether that SubeId can be null.
        var tenant = varlik.FindProperty("SubeId");

        return new YedekTablosu(
            tablo,
            varlik.GetSchema() ?? "public",
            TabloAdi(tablo),
            Grup(tablo),
            kolonlar,
            tenant is not null,
            tenant is not null && tenant.IsNullable);
    }

    private static YedekKolonu Kolon(
        IProperty ozellik,
        Dictionary<string, string> hedefler)
    {
        string sutun = ozellik.GetColumnName();
        // KimlikMi compares this string exactly, so it is true only when the column type is the
        // plain "uuid".
        string tur = ozellik.GetColumnType();
        string ad = ozellik.Name;

        return new YedekKolonu(
            Ozellik: ad,
            Sutun: sutun,
            Tur: tur,
            BosOlabilir: ozellik.IsNullable,
            // İlişkili (FK) alanlarda hedef tablo alınır (örn. KisiId -> Kisi); aksi halde null kalır.
            HedefTablo: hedefler.GetValueOrDefault(ad),
            KimlikMi: tur == "uuid");
    }

    private static bool Aktarilir(
        IProperty ozellik)
    {
        // Shadow properties have no CLR property behind them, so they are skipped.
        if (ozellik.IsShadowProperty())
        {
            return false;
        }

        if (YedekKatalogSabitleri.SistemSutunlari.Contains(ozellik.Name))
        {
            return false;
        }

        string tur = ozellik.GetColumnType();
        // Array column types such as "text[]" are not exported.
        if (tur.EndsWith("[]"))
        {
            return false;
        }

        // Veri tabanının hesapladığı sütunlar aktarılmaz.
        if (ozellik.GetComputedColumnSql() is not null)
        {
            return false;
        }

        if (OtomatikSayiMi(ozellik))
        {
            return false;
        }

        return true;
    }

    // Eklemede değeri üretilen int/long sütunlar.
    private static bool OtomatikSayiMi(
        IProperty ozellik)
    {
        // Only insert-generated int and long columns are excluded, so an OnAdd Guid key is still
        // exported.
        if (ozellik.ValueGenerated != ValueGenerated.OnAdd)
        {
            return false;
        }

        Type type = ozellik.ClrType;

        return type == typeof(long) || type == typeof(int);
    }

    private static string Grup(
        string tablo)
    {
        // The first prefix that matches, in Gruplar order, wins; when nothing matches, the name
        // falls back to "Diğer".
        return YedekKatalogSabitleri.Gruplar
            .FirstOrDefault(g => tablo.StartsWith(g.Item1, StringComparison.Ordinal))
            .Item2 ?? "Diğer";
    }

    private static string TabloAdi(
        string tablo)
    {
        // Önce yedeğe özel adlar, sonra yetki grubu adları; yoksa ad kelimelere bölünür.
        return YedekKelimeleri.Tablolar.TryGetValue(tablo, out string? ad)
            ? ad
            : YetkiGrupAdlari.Adlar.TryGetValue(tablo, out string? grup)
                ? grup
                : Ayir(tablo);
    }

    /// <summary>
    /// Uses the same lookup chain as TabloAdi, but with the column dictionaries.
    /// </summary>
    public static string SutunAdi(
        string sutun)
    {
        return YedekKelimeleri.Sutunlar.TryGetValue(sutun, out string? ad)
            ? ad
            : PaylasimKatalogSabitleri.SutunEtiketleri.TryGetValue(sutun, out string? etiket)
                ? etiket
                : Ayir(sutun);
    }

    // PascalCase adı kelimelere böler; ilk kelime dışında tamamı büyük harf olmayanlar
    // Türkçe kurala göre küçük harfe çevrilir.
    private static string Ayir(
        string ad)
    {
        string cevrilen = string.Join(" ", Kelime().Matches(ad)
            .Select(m => YedekKelimeleri.Kelimeler.GetValueOrDefault(m.Value, m.Value))
            .Where(k => k.Length > 0)
            .Select((k, i) => i > 0 && !k.All(char.IsUpper) ? k.ToLower(new System.Globalization.CultureInfo("tr-TR")) : k));

        // With no match at all, for example a name starting in lowercase like "kisi", the original
        // name is returned.
        return cevrilen.Length > 0
            ? cevrilen
            : ad;
    }

    /// <summary>
    /// Every capital starts a new word, so "SKU" splits into "S", "K" and "U". Underscores and a
    /// lowercase prefix are dropped.
    /// </summary>
    [GeneratedRegex("[A-ZÇĞİÖŞÜ][a-zçğıöşü0-9]*")]
    private static partial Regex Kelime();
}
