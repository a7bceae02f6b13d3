namespace Mellanex.Lisans.Cekirdek;

/// <summary>
/// Lisans denetiminin cozdugu yetki sonucu.
/// </summary>
public record LisansCozumu(
    bool GecerliMi,
    DateTime? BitisTarihi,
    string Neden,
    byte ModulMaskesi = 0,
    bool ModullerBelirtilmemis = false,
    int CihazSayisi = 0,
    int KullaniciSayisi = 0,
    int SubeSayisi = 0,
    int GarsonSayisi = 0,
    string? IsletmeSlug = null,
    IReadOnlyList<string>? SubeSluglari = null,
    string? IsletmeNo = null,
    IReadOnlyDictionary<byte, int>? CihazKotalari = null,
    IReadOnlyDictionary<byte, byte>? ModulSeviyeleri = null,
    IReadOnlyDictionary<byte, byte[]>? ModulOzellikleri = null,
    string? MerkezIsletmeNo = null,
    bool SubeYonetimiIzni = false,
    byte Surum = 0)
{
    /// <summary>Merkez isletmeNo'su tanimliysa lisans bir alt isletmeye aittir.</summary>
    public bool SubeMi => MerkezIsletmeNo is not null;

    /// <summary>Null ile gelen dizi icin bos liste — cagirana NRE sigortasi.</summary>
    public IReadOnlyList<string> SubeListesi => SubeSluglari ?? Array.Empty<string>();

    /// <summary>
    /// Returns a new empty dictionary on each access when no quotas are given, so callers never
    /// receive null.
    /// </summary>
    public IReadOnlyDictionary<byte, int> CihazKotaListesi =>
        CihazKotalari ?? new Dictionary<byte, int>();

    /// <summary>
    /// Same null guard as the quota list: absent levels become an empty dictionary.
    /// </summary>
    public IReadOnlyDictionary<byte, byte> ModulSeviyeListesi =>
        ModulSeviyeleri ?? new Dictionary<byte, byte>();

    /// <summary>
    /// Belirtilen cihaz turunden kac tane baglanabilir. Liste dondurmemis lisanslar icin 0 doner.
    /// </summary>
    public int CihazTuruKotasi(byte tur) =>
        CihazKotalari is not null && CihazKotalari.TryGetValue(tur, out var n) ? n : 0;

    /// <summary>
    /// Modulun seviyesi; paket tanimlamamissa verilen varsayilan — varsayilan 1.
    /// </summary>
    public byte ModulSeviyesi(byte bit, byte varsayilan = 1) =>
        ModulSeviyeleri is not null && ModulSeviyeleri.TryGetValue(bit, out var s) ? s : varsayilan;

    /// <summary>
    /// Modulun ozellik baytlari icinde verilen bit konumu acik mi.
    /// </summary>
    public bool OzellikBitiAcikMi(byte modulBiti, int bitKonumu)
    {
        // Negative positions are rejected here so the division and modulo below never see them.
        if (ModulOzellikleri is null || bitKonumu < 0) return false;
        if (!ModulOzellikleri.TryGetValue(modulBiti, out var bolum)) return false;
        var baytIndisi = bitKonumu / 8;
        // A feature array shorter than the requested position counts as the bit being off, not as
        // an error.
        if (baytIndisi >= bolum.Length) return false;
        // Bit positions run little-endian within each byte. For example, bitKonumu 10 reads byte 1
        // and mask 1<<2.
        return (bolum[baytIndisi] & (1 << (bitKonumu % 8))) != 0;
    }

    /// <summary>
    /// When modules are unspecified, every module counts as open whatever the mask holds.
    /// </summary>
    public bool ModulAcikMi(byte bit) =>
        ModullerBelirtilmemis || (ModulMaskesi & bit) != 0;

    /// <summary>
    /// QR menu, Boss and Kurye also need a business slug; a set mask bit alone is not enough.
    /// </summary>
    public bool QrMenuAcikMi => ModulAcikMi(4) && IsletmeSlug is not null;

    public bool BossAcikMi => ModulAcikMi(8) && IsletmeSlug is not null;

    public bool KuryeAcikMi => ModulAcikMi(16) && IsletmeSlug is not null;

    /// <summary>Boss veya Kurye herhangi biri acik mi.</summary>
    public bool MobilKopruAcikMi => BossAcikMi || KuryeAcikMi;

    /// <summary>
    /// Lisansin verilen sube slug'unu tasiyip tasimadigini soyler.
    /// </summary>
    public bool SubeTanimliMi(string subeSlug) =>
        SubeListesi.Any(s => string.Equals(s, subeSlug, StringComparison.Ordinal));
}
