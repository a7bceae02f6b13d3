// Stand-in for the central bank's (TCMB) daily rates file kurlar/today.xml (not reachable here): the XML is built,
// dated today, from the rates file named by the setting Kurlar:Dosya, read again on every request.
using System.Globalization;
using System.Text;
using System.Xml.Linq;

namespace DisSunucular;

internal static class KurUclari
{
    private static readonly CultureInfo Degismez = CultureInfo.InvariantCulture;

    public static void Esle(WebApplication app) => app.MapGet("/kurlar/today.xml", (IConfiguration ayar) =>
    {
        var dosya = ayar["Kurlar:Dosya"];
        if (string.IsNullOrWhiteSpace(dosya) || !File.Exists(dosya))
        {
            return Results.Text("Kur dosyasi yok (Kurlar:Dosya).", statusCode: 404);
        }

        var kok = new XElement("Tarih_Date", new XAttribute("Tarih", DateTime.Today.ToString("dd.MM.yyyy", Degismez)));
        var satirNo = 0;
        // One currency a line: KOD;UNIT;ALIS;SATIS;ISIM. Blank lines and '#' comments are skipped.
        foreach (var ham in File.ReadLines(dosya))
        {
            satirNo++;
            var satir = ham.Trim();
            if (satir.Length == 0 || satir.StartsWith('#'))
            {
                continue;
            }

            var p = satir.Split(';', 5);
            if (p.Length < 4 || p[0].Trim().Length == 0
                || !Sayi(p[1], out var birim) || !Sayi(p[2], out var alis) || !Sayi(p[3], out var satis))
            {
                return Results.Text($"Kur dosyasi {satirNo}. satir hatali: {satir}", statusCode: 500);
            }

            kok.Add(new XElement("Currency", new XAttribute("Kod", p[0].Trim().ToUpperInvariant()),
                new XElement("Unit", birim.ToString(Degismez)),
                new XElement("Isim", p.Length > 4 ? p[4].Trim() : string.Empty),
                new XElement("ForexBuying", alis.ToString(Degismez)),
                new XElement("ForexSelling", satis.ToString(Degismez))));
        }

        return Results.Text("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" + kok, "application/xml", Encoding.UTF8);
    });

    private static bool Sayi(string metin, out decimal deger) =>
        decimal.TryParse(metin.Trim(), NumberStyles.Number, Degismez, out deger);
}
