using Mellanex.Restoran.Domain.Enums;
using Mellanex.Lisans.Cekirdek;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>
/// Turns a decoded licence key into a LisansDurumu; it reads no revocation, suspension or
/// activation records, which LisansDurumServisi applies afterwards.
/// </summary>
public static class LisansDogrulayici
{
    public static LisansDurumu Dogrula(string keyMetni) =>
        DurumOlustur(LisansAnahtarCozucu.Coz(keyMetni));

    public static LisansDurumu DurumOlustur(LisansCozumu cozum)
    {
        if (!cozum.GecerliMi)
            return new LisansDurumu(false, cozum.BitisTarihi, cozum.Neden);

        // A valid key that names no modules yields a valid status carrying only expiry and schema
        // version; no limits, levels or features are set.
        if (cozum.ModullerBelirtilmemis)
            return new LisansDurumu(true, cozum.BitisTarihi, null, Surum: cozum.Surum);

        // Geriye dönük uyum için eklenen modüller varsayılan açık kabul ediliyor.
        var etkinMaske = EtkinMaske(cozum);
        // ModulKosullari.Uygula runs on the mask after the backward-compatibility bits are added,
        // so its rules see modules that were forced on for older keys.
        var modullerAcik = ModulleriCoz(ModulKosullari.Uygula(etkinMaske));
        
        return new LisansDurumu(true, cozum.BitisTarihi, null,
            modullerAcik,
            cozum.CihazSayisi,
            cozum.KullaniciSayisi,
            cozum.SubeSayisi,
            cozum.GarsonSayisi,
            cozum.IsletmeSlug,
            cozum.SubeListesi,
            cozum.IsletmeNo,
            CihazKotalariniCoz(cozum),
            SeviyeleriCoz(cozum),
            OzellikleriCoz(cozum),
            Surum: cozum.Surum,
            MerkezIsletmeNo: cozum.MerkezIsletmeNo);
    }

    /// <summary>
    /// Lisanstaki (satıcı taraflı) tür no'ları bu ürünün karşılıklarına çevirir.
    /// Çözülemeyen türler (lisans daha yeni bir üründen gelmişse) sessizce atlanır.
    /// </summary>
    private static Dictionary<CihazUygulamasi, int> CihazKotalariniCoz(LisansCozumu cozum)
    {
        var kotalar = new Dictionary<CihazUygulamasi, int>();
        foreach (var kota in cozum.CihazKotaListesi)
        {
            // Unknown type numbers and quotas of zero or less are dropped, so a device type
            // missing from the result has no quota entry at all.
            if (CihazTuruEslemesi.TryGetValue(kota.Key, out var tur) && kota.Value > 0)
                kotalar[tur] = kota.Value;
        }
        return kotalar;
    }

    /// <summary>
    /// Lisanstaki (satıcı taraflı) tür no'ları bu ürünün karşılıklarına çevirir.
    /// </summary>
    private static readonly IReadOnlyDictionary<byte, CihazUygulamasi> CihazTuruEslemesi =
        new Dictionary<byte, CihazUygulamasi>
        {
            [1] = CihazUygulamasi.Yonetim,
            [2] = CihazUygulamasi.Pos,
            [3] = CihazUygulamasi.HizliSatis,
            [4] = CihazUygulamasi.Kds,
            [5] = CihazUygulamasi.Stok,
            [6] = CihazUygulamasi.GarsonMobil,
        };

    /// <summary>
    /// v8 ve önceki lisanslar (Raporlar lisans kavramı yokken imzalandı) üst 3 biti boş
    /// bıraktığı için yukarı taşınan modüller geriye dönük açık kabul edilir.
    /// </summary>
    private static byte EtkinMaske(LisansCozumu cozum) =>
        cozum.Surum > 8
            ? cozum.ModulMaskesi
            : (byte)(cozum.ModulMaskesi | 0xE0);

    /// <summary>
    /// Each bit maps to one module, from bit 0 (0x01, Restoran) to bit 7 (0x80, Stok);
    /// the list follows bit order.
    /// </summary>
    private static List<LisansModulu> ModulleriCoz(byte maske)
    {
        var liste = new List<LisansModulu>();
        if ((maske & 0x01) != 0) liste.Add(LisansModulu.Restoran);
        if ((maske & 0x02) != 0) liste.Add(LisansModulu.HizliSatis);
        if ((maske & 0x04) != 0) liste.Add(LisansModulu.QrMenu);
        if ((maske & 0x08) != 0) liste.Add(LisansModulu.Boss);
        if ((maske & 0x10) != 0) liste.Add(LisansModulu.Kurye);
        if ((maske & 0x20) != 0) liste.Add(LisansModulu.Muhasebe);
        if ((maske & 0x40) != 0) liste.Add(LisansModulu.Finans);
        if ((maske & 0x80) != 0) liste.Add(LisansModulu.Stok);
        return liste;
    }

    /// <summary>
    /// Lisanstaki bilinmeyen modül kodlarını ve geçersiz seviye değerlerini denetleyici
    /// tarafına taşımaz. Eski bir uygulama sürümü, daha yeni bir lisansta tanımadığı
    /// özellik için karar üretmemelidir.
    /// </summary>
    private static Dictionary<LisansModulu, ModulSeviye> SeviyeleriCoz(LisansCozumu cozum)
    {
        var cozulen = new Dictionary<LisansModulu, ModulSeviye>();
        foreach (var kayit in cozum.ModulSeviyeListesi)
        {
            // The key and the level must both be defined enum values; if either is unknown the
            // whole entry is skipped.
            if (Enum.IsDefined(typeof(LisansModulu), (int)kayit.Key) &&
                Enum.IsDefined(typeof(ModulSeviye), (int)kayit.Value))
            {
                cozulen[(LisansModulu)kayit.Key] = (ModulSeviye)kayit.Value;
            }
        }
        return cozulen;
    }

    /// <summary>
    /// Modüle bağlı özellik maddelerini modül koduna göre eşler. Bilinmeyen modül
    /// kodları denetleyiciye taşınmaz; böylece eski sürüm tanımadığı modülü atlar.
    /// </summary>
    private static Dictionary<LisansModulu, byte[]>? OzellikleriCoz(LisansCozumu cozum)
    {
        // A missing or empty feature list gives null, not an empty dictionary, so callers must
        // handle null.
        if (cozum.ModulOzellikleri is null || cozum.ModulOzellikleri.Count == 0)
            return null;
        var yeni = new Dictionary<LisansModulu, byte[]>();
        foreach (var (ham, kod) in cozum.ModulOzellikleri)
        {
            if (Enum.IsDefined(typeof(LisansModulu), (int)ham))
                yeni[(LisansModulu)ham] = kod;
        }
        return yeni;
    }
}
