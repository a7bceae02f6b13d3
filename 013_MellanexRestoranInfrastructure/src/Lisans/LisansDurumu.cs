using Mellanex.Restoran.Application.Ozellik;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>
/// Lisansın etkin olup olmadığını, bitiş tarihini ve verdiği hakları (moduller, seviyeleri,
/// cihaz/kullanıcı/şube/garson sayıları, işletmeye bağlı olup olmadığı) taşır.
/// </summary>
public record LisansDurumu(
    bool GecerliMi,
    DateTime? BitisTarihi,
    string Neden,
    IReadOnlyList<LisansModulu>? Moduller = null,
    int CihazSayisi = 0,
    int KullaniciSayisi = 0,
    int SubeSayisi = 0,
    int GarsonSayisi = 0,
    string? IsletmeSlug = null,
    IReadOnlyList<string>? SubeSluglari = null,
    string? IsletmeNo = null,
    IReadOnlyDictionary<CihazUygulamasi, int>? CihazTuruKotalari = null,
    IReadOnlyDictionary<LisansModulu, ModulSeviye>? ModulSeviyeleri = null,
    IReadOnlyDictionary<LisansModulu, byte[]>? ModulOzellikleri = null,
    LisansDurumKodu? ZorunluKod = null,
    byte Surum = 0,
    string? MerkezIsletmeNo = null)
{
    /// <summary>Anahtarın verdiği kurulum türü — merkez mi, bir merkeze bağlı şube mi (V9+)?</summary>
    public KurulumTuru? AnahtardakiTur => Surum >= 9
        ? MerkezIsletmeNo == null ? KurulumTuru.Merkez : KurulumTuru.Sube
        : null;

    /// <summary>Zorunlu kod yoksa geçerliliğe göre durum kodunu verir.</summary>
    public LisansDurumKodu Kod
        => ZorunluKod ?? (GecerliMi ? LisansDurumKodu.Gecerli : LisansDurumKodu.Gecersiz);

    /// <summary>V9 ve sonrası anahtarlar etkinleştirme gerektirir.</summary>
    public bool EtkinlestirmeGerekliMi => Surum >= 9;

    /// <summary>Cihaz sınırı her zaman cihaz türü bazında geçerlidir.</summary>
    public IReadOnlyDictionary<CihazUygulamasi, int> CihazTuruKotaListesi =>
        CihazTuruKotalari ?? new Dictionary<CihazUygulamasi, int>();

    /// <summary>
    /// Returns 0 when no quotas are set or the device type has no entry, so an unlisted device type
    /// gets no allowance.
    /// </summary>
    public int CihazTuruSiniri(CihazUygulamasi uygulama)
        => CihazTuruKotalari != null && CihazTuruKotalari.TryGetValue(uygulama, out var sinir)
            ? sinir
            : 0;

    /// <summary>Lisansın verdiği modüller; modül bazlı sınırlama olmayan geçerli lisanslarda tüm modüller, geçersiz durumda hiçbiri.</summary>
    public IReadOnlyList<LisansModulu> ModulListesi =>
        Moduller ?? (GecerliMi ? Enum.GetValues<LisansModulu>() : []);

    /// <summary>Şube bazında sınırlama varken yalnızca bu şubelerin varlıkları çoğaltılır;
    /// sınırlama yoksa boş liste döner ve çağıranlar bunu "kısıt yok" diye okur.</summary>
    public IReadOnlyList<string> SubeSlugListesi => SubeSluglari ?? [];

    /// <summary>
    /// Empty when the license carries no per-module levels; SeviyeGetir then falls back to Temel
    /// for every module.
    /// </summary>
    public IReadOnlyDictionary<LisansModulu, ModulSeviye> ModulSeviyeListesi =>
        ModulSeviyeleri ?? new Dictionary<LisansModulu, ModulSeviye>();

    public bool ModulAcikMi(LisansModulu modul) => ModulListesi.Contains(modul);

    public ModulSeviye SeviyeGetir(LisansModulu modul) =>
        ModulSeviyeleri != null && ModulSeviyeleri.TryGetValue(modul, out var d) ? d : ModulSeviye.Temel;

    /// <summary>
    /// Checks in order: known feature code, module granted, then the feature bit. With no
    /// per-module feature bytes at all, every feature of a granted module counts as on; with bytes
    /// present but none for this module, all its features are off.
    /// </summary>
    public bool OzellikAcikMi(string kod)
    {
        var kaydi = OzellikKayitlari.Bul(kod);
        if (kaydi is null) return false;
        if (!ModulAcikMi(kaydi.Modul)) return false;
        if (ModulOzellikleri is null) return true;
        if (!ModulOzellikleri.TryGetValue(kaydi.Modul, out var bayt)) return false;
        // Bit numbers run low-bit-first within each byte: bit 10 reads byte 1, mask 1 << 2. A bit
        // past the end of the array reads as off.
        var indeks = kaydi.Bit / 8;
        return indeks < bayt.Length && (bayt[indeks] & (1 << (kaydi.Bit % 8))) != 0;
    }
}
