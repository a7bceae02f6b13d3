using Mellanex.Restoran.Domain.Enums;
using Cekirdek = Mellanex.Lisans.Cekirdek;

namespace Mellanex.Restoran.Application.Ozellik;

/// <summary>
/// Lisans çekirdeğindeki özellik kayıtlarının bu uygulamanın modül türüne çevrilmiş listesi.
/// </summary>
public static class OzellikKayitlari
{
    /// <summary>
    /// The list is built once when the type is first used. ModulBiti is cast through int, so the
    /// two enums must share numeric values.
    /// </summary>
    private static readonly IReadOnlyList<OzellikKaydi> Hepsi =
    [
        .. Cekirdek.OzellikKayitlari.Tumu()
            .Select(k => new OzellikKaydi(k.Kod, k.Ad, (LisansModulu)(int)k.ModulBiti, (OzellikTuru)(int)k.Tur, k.Bit, k.UstKod)),
    ];

    public static IReadOnlyList<OzellikKaydi> Tumu() => Hepsi;

    /// <summary>Verilen koda sahip özelliği döndürür; yoksa null.</summary>
    public static OzellikKaydi? Bul(string kod) => Hepsi.FirstOrDefault(o => o.Kod == kod);

    /// <summary>Bir modüle bağlı özellik sayısı.</summary>
    public static int ModulBitSayisi(LisansModulu modul) => Hepsi.Count(o => o.Modul == modul);
}
