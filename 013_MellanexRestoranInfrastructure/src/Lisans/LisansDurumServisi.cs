using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>
/// Process level licence status manager.
/// Checks the licence key and keeps the status in memory.
/// </summary>
public class LisansDurumServisi : ILisansModulDenetleyici, ILisansSlugKaynagi
{
    private readonly EtkinlestirmeKaydi _etkinlestirmeKaydi;
    /// <summary>
    /// Volatile because Yenile swaps the whole status object while readers on other threads use it;
    /// each property reads the current reference on its own.
    /// </summary>
    private volatile LisansDurumu _durum;

    public LisansDurumServisi(EtkinlestirmeKaydi? etkinlestirmeKaydi = null)
    {
        // Until Yenile runs, the service reports an invalid licence, so nothing is enabled by
        // default.
        _durum = new LisansDurumu(false, null, "Lisans henuz dogrulanmadi");
        _etkinlestirmeKaydi = etkinlestirmeKaydi ?? EtkinlestirmeKaydi.Varsayilan();
    }

    public LisansDurumu Durum => _durum;

    public int CihazSiniri => _durum.CihazSayisi;
    public int KullaniciSiniri => _durum.KullaniciSayisi;
    public int SubeSiniri => _durum.SubeSayisi;
    public int GarsonSiniri => _durum.GarsonSayisi;
    public string? IsletmeNo => _durum.IsletmeNo;
    /// <summary>Lisanstaki işletmenin slug'ı.</summary>
    public string? IsletmeSlug => _durum.IsletmeSlug;
    /// <summary>Lisanstaki izinli şube slug'ları.</summary>
    public IReadOnlyList<string> SubeSluglari => _durum.SubeSlugListesi;
    /// <summary>Lisans anahtarındaki kurulum türü; geçerli lisans yoksa null.</summary>
    public KurulumTuru? AnahtardakiTur => _durum.GecerliMi ? _durum.AnahtardakiTur : null;
    public bool GecerliMi => _durum.GecerliMi;
    public string? GecersizlikNedeni => _durum.Neden;
    public DateTime? BitisTarihi => _durum.BitisTarihi;
    public IReadOnlyList<LisansModulu> ModulListesi => _durum.ModulListesi;
    /// <summary>Lisans anahtarının içindeki iç şema sürümü; geçerli lisans yoksa 0.</summary>
    public byte AnahtarSurumu => _durum.Surum;

    public bool ModulAcikMi(LisansModulu modul) => _durum.ModulAcikMi(modul);
    public ModulSeviye SeviyeGetir(LisansModulu modul) => _durum.SeviyeGetir(modul);
    public bool OzellikAcikMi(string ozellikKodu) => _durum.OzellikAcikMi(ozellikKodu);

    /// <summary>
    /// Bu ürünün uygulama türüne hak edilmiş en fazla cihaz sayısı.
    /// </summary>
    public int CihazTuruSiniri(CihazUygulamasi uygulama) => _durum.CihazTuruSiniri(uygulama);

    // Test kolaylığı: durumu dış kaynaktan değil doğrudan ata.
    internal void DurumuAyarla(LisansDurumu durum) => _durum = durum;

    /// <summary>
    /// Lisans anahtarını okuyup durumu yeniden hesaplar; işletme bilgisi, iptal,
    /// askı ve etkinleştirme kayıtları sırayla uygulanır.
    /// </summary>
    public void Yenile()
    {
        // Each step below reads the _durum left by the step before, so the order is fixed:
        // signature, business number, revocation, suspension, activation.
        try
        {
            var key = AnahtarOku();
            _durum = AnahtariDogrula(key);
            // A key with a valid signature but no business number is still rejected; the new
            // status drops modules and limits.
            if (_durum.GecerliMi && string.IsNullOrWhiteSpace(_durum.IsletmeNo))
                _durum = new LisansDurumu(false, _durum.BitisTarihi, "İşletme bilgisi olmayan lisans geçersizdir");
            if (_durum.GecerliMi && IptalEdilmisMi(key))
                _durum = new LisansDurumu(false, _durum.BitisTarihi, "Lisans iptal edildi");
            // Süresi biten lisans askıda gösterilmez (o zaman süre nedeni gösterilsin).
            _durum = AskiKaydiniUygula(_durum, key);
            // This step is skipped when the key is blank, because the record is then null; a null
            // record only invalidates licences that require activation.
            _durum = EtkinlestirmeKaydiniUygula(_durum, EtkinlestirmeKaydiOku(key));
        }
        catch (Exception ex)
        {
            // Any exception while reading or checking leaves an invalid status holding the
            // exception message, so Yenile never throws.
            _durum = new LisansDurumu(false, null, ex.Message);
        }
    }

    /// <summary>
    /// Hook for tests: alternative readable/verifiable surfaces.
    /// </summary>
    protected virtual string? AnahtarOku() => new LisansAnahtarKaynagi().Oku();

    protected virtual LisansDurumu AnahtariDogrula(string? anahtar)
        => LisansDogrulayici.Dogrula(anahtar);

    /// <summary>
    /// Askı kaydı bu lisans anahtarıyla eşleşirse geçerli durumu geçersizleştirir.
    /// Süresi biten lisansta askı gösterilmez (zaten süre nedeni).
    /// </summary>
    public static LisansDurumu AskiKaydiniUygula(LisansDurumu durum, string? anahtar)
    {
        // Only a valid status can be suspended, so an expired or revoked licence keeps its earlier
        // reason.
        if (!durum.GecerliMi || string.IsNullOrWhiteSpace(anahtar))
            return durum;
        var askili = LisansAskiKaydi.Oku();
        // The comparison ignores case, so the stored digest matches whatever letter case Ozetle
        // produced when it was written.
        if (askili is null
            || !string.Equals(askili, LisansAskiKaydi.Ozetle(anahtar), StringComparison.OrdinalIgnoreCase))
        {
            return durum;
        }
        // Zorunlu sebep kodu: askıya alma (KeyMismatch ile yanlış yönlendirme olmaz).
        return durum with
        {
            GecerliMi = false,
            Neden = "Lisans askıya alındı",
            ZorunluKod = LisansDurumKodu.AskiyaAlindi,
        };
    }

    /// <summary>Askıyı geçerli anahtarın özetiyle kaydeder.</summary>
    public void AskiIsaretle()
    {
        var anahtar = AnahtarOku();
        if (!string.IsNullOrWhiteSpace(anahtar))
            LisansAskiKaydi.Yaz(LisansAskiKaydi.Ozetle(anahtar));
        // Yenile runs even when no key was read, so the status is always recomputed.
        Yenile();
    }

    /// <summary>Askı kaydı varsa kaldırır.</summary>
    public void AskiyiTemizle()
    {
        // With no suspension record, this returns without clearing or recomputing anything.
        if (LisansAskiKaydi.Oku() is null)
            return;
        LisansAskiKaydi.Temizle();
        Yenile();
    }

    /// <summary>
    /// Geçerli + başlangıç etkinleştirmesi gerektiren lisansta kaydın son durumuna
    /// göre durumu bozar: kayıt yoksa/sonuçsuzsa NotActivated, Conflict ise KeyMismatch.
    /// Etkinleştirme gerektirmeyen lisanslar etkilenmez.
    /// </summary>
    public static LisansDurumu EtkinlestirmeKaydiniUygula(
        LisansDurumu durum, EtkinlestirmeKaydiDurumu? kayit)
    {
        if (!durum.GecerliMi || !durum.EtkinlestirmeGerekliMi)
            return durum;
        // Only an accepted record leaves the status valid; a missing record or any other value
        // counts as not yet activated.
        if (kayit == EtkinlestirmeKaydiDurumu.Etkin)
            return durum;
        var cakisma = kayit == EtkinlestirmeKaydiDurumu.BaskaKurulumda;
        return durum with
        {
            GecerliMi = false,
            Neden = cakisma
                ? "Bu lisans anahtarı başka bir kurulumda etkin"
                : "Lisans bu kurulumda henüz etkinleştirilmedi. İnternet bağlantısı gelince "
                  + "otomatik etkinleştirilecek; beklemek istemiyorsanız lisans anahtarını yeniden girin.",
            ZorunluKod = cakisma ? LisansDurumKodu.BaskaKurulumdaEtkin : LisansDurumKodu.EtkinlestirmeBekliyor,
        };
    }

    public void EtkinlestirmeSonucunuIsle(string? anahtar, EtkinlestirmeSonucu sonuc)
    {
        // Any result other than success or conflict writes nothing and only recomputes, so the
        // earlier record stays in place.
        if (sonuc == EtkinlestirmeSonucu.Etkin)
            _etkinlestirmeKaydi.Yaz(anahtar, EtkinlestirmeKaydiDurumu.Etkin);
        else if (sonuc == EtkinlestirmeSonucu.BaskaKurulumda)
            _etkinlestirmeKaydi.Yaz(anahtar, EtkinlestirmeKaydiDurumu.BaskaKurulumda);
        Yenile();
    }

    private EtkinlestirmeKaydiDurumu? EtkinlestirmeKaydiOku(string? anahtar) =>
        string.IsNullOrWhiteSpace(anahtar) ? null : _etkinlestirmeKaydi.Oku(anahtar);

    /// <summary>
    /// İptali geçerli anahtarın özetiyle kaydeder; key'e bağlıdır, yeni anahtar
    /// bu iptalle eşleşmez.
    /// </summary>
    public void IptalIsaretle()
    {
        var anahtar = AnahtarOku();
        if (!string.IsNullOrWhiteSpace(anahtar))
            LisansIptalKaydi.Yaz(LisansIptalKaydi.Ozetle(anahtar));
        Yenile();
    }

    /// <summary>İptali kaldırır (aynı key'le tekrar girilirse eski iptal dönmesin).</summary>
    public void IptaliTemizle()
    {
        // Unlike AskiyiTemizle, this always clears and recomputes, even when no revocation record
        // exists.
        LisansIptalKaydi.Temizle();
        Yenile();
    }

    /// <summary>İptal kaydının bu anahtarla eşleşip eşleşmediğine bakar.</summary>
    private static bool IptalEdilmisMi(string? anahtar)
    {
        // A blank key can never count as revoked; such a key is already invalid when Dogrula gets
        // it.
        if (string.IsNullOrWhiteSpace(anahtar)) return false;
        var ozet = LisansIptalKaydi.Ozetle(anahtar);
        var iptal = LisansIptalKaydi.Oku();
        return iptal is not null && string.Equals(iptal, ozet, StringComparison.OrdinalIgnoreCase);
    }
}
