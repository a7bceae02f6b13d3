/*
 * Holds string constants grouped by feature area under comment headings. Most values are short
 * Turkish labels that name an operation or view. They run from profile and user accounts through
 * bills, kitchen screens, stock and counts, backups, marketplace orders, printing, hotel stays and
 * campaigns. Five values are URL paths beginning with '/', and three are HTTP header names
 * beginning with 'X-'. The class is static and has only const fields, so it holds no state, needs
 * no call order, and callers read the values directly.
 */
namespace Mellanex.Restoran.Application.Constants;

/// <summary>
/// Every member is const, so the C# compiler copies each value into the code that reads it. Another
/// assembly keeps the old text until it is rebuilt, so changing a value means rebuilding every
/// project that uses it.
/// </summary>
public static class UcNoktaTanimlari
{
    /// <summary>
    /// A bare verb that names no object, unlike most labels below. The entity-free labels from
    /// IdIleGetir to Sil are of the same kind.
    /// </summary>
    public const string Listele = "Listele";

    // --- Kullanici Profilim ---
    public const string GizlilikAyari = "Gizlilik ayarı";
    public const string MagazaDurumu = "Mağaza durumu";
    public const string MagazaDurumuAyarla = "Mağaza durumunu ayarla";
    public const string Profilim = "Profilim";
    public const string ArayuzTercihi = "Arayüz tercihi";
    /// <summary>
    /// The text is 'Yönetici onayı', written with ö and ı, while YoneticiKodu further down writes
    /// 'Yonetici' in plain ASCII. These letters are different characters, so a search or ordinal
    /// comparison for one spelling does not match the other.
    /// </summary>
    public const string YetkiOnayi = "Yönetici onayı";
    public const string ArayuzTercihiKaydet = "Arayüz tercihini kaydet";
    public const string KisiselKategoriEkle = "Kişisel kategori ekle";
    public const string KisiselKategoriGuncelle = "Kişisel kategori güncelle";
    public const string KisiselKategoriSil = "Kişisel kategori sil";
    public const string KisiselKategoriUrunleri = "Kişisel kategori ürünleri";
    public const string CihazJetonu = "Cihaz bildirim jetonu";
    public const string BildirimDurumu = "Bildirim durumu";
    public const string LisansKullanimi = "Lisans kullanımı";
    public const string IsletmeProfili = "İşletme profili";
    public const string ProfilGuncelle = "Profil güncelle";
    public const string SifreDegistir = "Şifre değiştir";
    public const string YoneticiKodu = "Yonetici onay kodu";
    public const string KuryeDurumu = "Kurye durumu";
    public const string KuryeDurumlari = "Kurye durumlari";
    public const string KopruKaydi = "Kopru kaydi";
    public const string OturumDogrula = "Oturum dogrula";
    public const string KuryeKonumu = "Kurye konumu";
    public const string KuryeAyarlari = "Kurye ayarlari";
    /// <summary>
    /// The delivery labels from here to TeslimatIptal each start with 'Teslimat'. Only
    /// TeslimatBasarisiz uses Turkish letters ('başarısız'), so its text cannot be matched with
    /// plain ASCII.
    /// </summary>
    public const string TeslimatAta = "Teslimat ata";
    public const string TeslimatYolaCikti = "Teslimat yola cikti";
    public const string TeslimatTeslimEt = "Teslimat teslim et";
    public const string TeslimatBasarisiz = "Teslimat başarısız";
    public const string TeslimatIptal = "Teslimat iptal";

    // --- Kullanici Hesaplari ---
    public const string KullaniciProfili = "Kullanıcı profili";
    public const string KullaniciRolleri = "Kullanıcı rolleri";
    public const string KullaniciYetkileri = "Kullanıcı yetkileri";
    public const string KullaniciListesi = "Kullanıcı listesi";
    public const string KullaniciEkle = "Kullanıcı ekle";
    public const string KullaniciGuncelle = "Kullanıcı güncelle";
    public const string KullaniciSil = "Kullanıcı sil";
    public const string RolAta = "Rol ata";
    public const string SifreGuncelle = "Şifre güncelle";

    // --- Rol Tanimlari ---
    public const string RolListesi = "Rol listesi";
    public const string RolEkle = "Rol ekle";
    public const string RolGuncelle = "Rol güncelle";
    public const string RolSil = "Rol sil";
    public const string RolYetkileri = "Rol yetkileri";

    // --- Uc Nok. Yetkileri ---
    public const string UcYetkisiAta = "Uc yetkisi ata";
    /// <summary>
    /// The text mixes the ASCII 'Uc' with 'güncelle' spelled with ü, so keep both spellings exactly
    /// when reproducing it.
    /// </summary>
    public const string UcYetkisiGuncelle = "Uc yetkisi güncelle";
    public const string UcYetkisiKaldir = "Uc yetkisi kaldir";
    public const string UcRolleri = "Uc rolleri";

    // --- Musteri (Cari) ---
    public const string MusteriListesi = "Müşteri listesi";
    public const string MusteriEkle = "Müşteri ekle";
    public const string MusteriGuncelle = "Müşteri güncelle";
    public const string MusteriSil = "Müşteri sil";

    // --- Perakende: iade ---
    public const string IadeFisiGetir = "Iade için fis getir";
    public const string IadeAl = "Iade al";

    // --- Raporlar (gun sonu / analiz) ---
    public const string GunlukSatislar = "Gunluk satislar";
    public const string AnalizRaporu = "Analiz raporu";

    // --- Fis onizleme ---
    public const string FisOnizleme = "Fis onizleme";

    // --- Cari: bakiye / ekstre / tahsilat ---
    public const string CariBakiyeler = "Cari bakiyeleri";
    public const string CariEkstre = "Cari ekstresi";
    public const string CariTahsilat = "Cari tahsilati";

    // --- cekirdek kategorileri ---
    public const string IdIleGetir = "Id ile getir";
    /// <summary>
    /// These labels carry no entity, so each value names only the action. Entity-specific labels
    /// such as KullaniciEkle or RolEkle are separate constants with different text, and Guncelle
    /// below is spelled 'Güncelle' with ü.
    /// </summary>
    public const string Ekle = "Ekle";
    public const string TopluEkle = "Toplu ekle";
    public const string Guncelle = "Güncelle";
    public const string Sil = "Sil";

    // --- Tedarikçi Dönüşüm Şablonu ---
    public const string SablonUygula = "Şablon uygula";

    // --- Belge ---
    public const string BelgeOnayla = "Belge onayla";
    public const string BelgeIptal = "Belge iptal";
    public const string CariAra = "Cari ara";
    public const string KokpitRaporu = "Kokpit ciro raporu";

    // --- Kasa oturumu ---
    public const string KasaAc = "Kasa oturumu ac";
    public const string KasaKapat = "Kasa oturumu kapat";
    public const string KasaKapanisOnKontrol = "Kasa kapanis on kontrolu";

    // --- Lisans ve kurulum ---
    public const string LisansDurumYolu = "/api/Lisans";
    /// <summary>
    /// This and LisansDurumYolu are URL paths, not labels, and the leading '/' makes them absolute
    /// paths under the host. KurulumDurumu further down is a separate label, not this path.
    /// </summary>
    public const string KurulumDurumYolu = "/api/Kurulum/durum";

    // --- Oturum ---
    public const string OturumBaslat = "Oturum başlat";
    public const string OturumKapat = "Oturum kapat";
    public const string OturumYolu = "/api/Oturumlar";
    /// <summary>
    /// The segment is the English word 'Users', while the paths beside it use Turkish segments such
    /// as 'Oturumlar'. Keep it as written when building or matching this path.
    /// </summary>
    public const string KullaniciProfilYolu = "/api/Users";
    /// <summary>
    /// The three X- values are HTTP header names. Under HTTP, header names match without regard to
    /// letter case, so changing only the casing here does not change which header is meant, while
    /// changing a letter or hyphen does.
    /// </summary>
    public const string CihazKimligiBasligi = "X-Cihaz-Kimligi";
    public const string TumSubelerBasligi = "X-Tum-Subeler";
    public const string SubeBasligi = "X-Sube";

    // --- Kasa paneli ---
    public const string AcikKasalar = "Acik kasa oturumlari";
    public const string KasaAnlikDurum = "Kasalarin anlik nakit, kart ve baglanti durumu";
    public const string AktifKasa = "Aktif kasa oturumunu getir";

    // --- Adisyon akisi (ödeme / mutfak) ---
    public const string AdisyonAc = "Adisyon ac";
    public const string AdisyonDetay = "Adisyon detayi";
    public const string AcikAdisyonlar = "Acik adisyonlar";
    public const string KalemEkle = "Adisyona kalem ekle";
    public const string KalemTopluEkle = "Adisyona kalemleri toplu ekle";
    public const string KalemMiktar = "Adisyon kalemi miktarını değiştir";
    public const string MutfagaGonder = "Bekleyen kalemleri mutfaga gonder";
    public const string KalemIptal = "Adisyon kalemini iptal et";
    public const string KalemIkram = "Adisyon kalemini ikram et";
    public const string PaketMusteriGetir = "Telefonla paket müşteri bilgisi getir";
    public const string MasaTransfer = "Adisyonu baska masaya tasi";
    /// <summary>
    /// The parentheses and the words inside them are part of the stored text, as in
    /// RezervasyonGiris and KonaklamaCikis, so an exact comparison has to include them.
    /// </summary>
    public const string MasaEkle = "Adisyona masa ekle (masa birlestir)";
    public const string MasaAyir = "Adisyondan masa ayir";
    public const string AdisyonBirlestir = "Iki adisyonu birlestir";
    public const string IndirimUygula = "Adisyona indirim uygula";
    public const string AdisyonIptal = "Adisyonu iptal et";
    public const string BosAdisyonIptal = "Bos adisyon kapatma";
    /// <summary>
    /// Three close or cancel labels differ here: AdisyonIptal cancels a bill, BosAdisyonIptal names
    /// closing an empty bill, and this one names closing a bill whose balance is zero.
    /// </summary>
    public const string AdisyonKapat = "Sifir bakiyeli adisyonu kapat";
    public const string OdemeAl = "Ödeme al";
    public const string OdemeIptal = "Odemeyi iptal et";

    // --- Mutfak ekran sistemi (KDS) ---
    public const string KdsKuyrukListele = "Istasyon kuyrugunu listele";
    public const string KdsHazirlamayaBasla = "Hazirlamaya basla";
    public const string KdsHazirlandi = "Hazir olarak isaretle";
    /// <summary>
    /// Plain 'Teslim et' with no subject. It differs from TeslimatTeslimEt ('Teslimat teslim et')
    /// and PazarYeriTeslim, so the three are separate strings.
    /// </summary>
    public const string KdsTeslimEt = "Teslim et";

    // --- Stok hareket akisi ---
    public const string StokHareketOlustur = "Stok hareketi olustur";
    public const string StokSayim = "Stok sayimi gir";
    public const string KritikStok = "Kritik seviyedeki stoklar";
    public const string StokSayimListesi = "Sayim listesi";
    public const string StokTopluSayim = "Toplu sayim gir";

    // --- Stok talebi + dahili transfer akisi ---
    public const string StokTalepOlustur = "Stok talebi olustur";
    public const string StokTalepKarsila = "Stok talebini karsila";
    public const string StokTalepReddet = "Stok talebini reddet";
    public const string StokTalepIptal = "Stok talebini iptal et";
    public const string StokTransferGonder = "Stok transferi gonder";
    public const string StokTransferTeslim = "Stok transferini teslim al";
    public const string StokTransferIptal = "Stok transferini iptal et";

    // --- Satin alma ---
    public const string SatinAlmaOzeti = "Satin alma ozeti";
    public const string SatinAlmaGonder = "Satin alma siparisini gonder";
    public const string SatinAlmaTeslim = "Satin alma siparisini teslim al";
    public const string SatinAlmaKapat = "Satin alma siparisini kapat";
    public const string SatinAlmaIptal = "Satin alma siparisini iptal et";

    // --- Tedarikci satin alma analizi ---
    public const string AlimAnalizi = "Alim analizi";

    // --- Sayim baslatma ve veri yedegi ---
    public const string SayimBaslat = "Sayim baslat";
    public const string YedekSemasi = "Yedek semasi";
    public const string VeriYedegiAl = "Veri yedegi al";
    public const string VeriYedegiIncele = "Veri yedegini incele";
    public const string VeriYedegiGeriYukle = "Veri yedegini geri yukle";


    /// <summary>
    /// These count-session labels still belong under the counting and backup heading above, and the
    /// blank lines start no new group.
    /// </summary>
    public const string SayimOturumlari = "Sayim oturumlari";
    public const string SayimGetir = "Sayim oturumu";
    public const string SayimTekrarSay = "Kalemleri tekrar saydir";
    public const string SayimGirisi = "Sayim girisi";
    public const string SayimRaporu = "Sayim raporu";
    public const string SayimKapat = "Sayimi kapat";
    public const string SayimIptal = "Sayimi iptal et";
    public const string SayimBitir = "Sayimi bitir";
    public const string SayimEksikGonder = "Sayilmayan kalemleri gonder";
    // --- SKT takibi ---
    public const string SktTakibi = "SKT takibi";
    public const string SktTara = "SKT taramasi baslat";

    // --- GS1 etiket cozumleme ---
    public const string Gs1Coz = "GS1 etiketi coz";

    // --- Parti konumu + depo analizi ---

    public const string PartiKonumu = "Parti konumu degistir";
    public const string StokRaporu = "Stok raporu";
    public const string StokAnalizi = "Stok analizi";
    public const string StokSiparisOnerisi = "Stok sipariş önerisi";
    public const string StokPartileri = "Stok partileri";
    public const string StokBarkodSorgusu = "Stok barkod sorgusu";
    /// <summary>
    /// The member names carry the Stok prefix, but both texts start with 'Sayim', like the
    /// count-session labels above, so search by value when tracing them.
    /// </summary>
    public const string StokSayimGecmisi = "Sayim gecmisi";
    public const string StokSayimDetayi = "Sayim detayi";
    public const string GunSonuRaporu = "Gun sonu raporu";
    public const string SatisOzeti = "Satis ozeti";
    public const string UrunSatislari = "Ürün satışları";

    // --- Sistem ---
    /// <summary>Sunucu sağlık yolu.</summary>
    public const string SaglikYolu = "/health";

    // --- Pazar yeri siparişleri + merkezi menü ---
    public const string AktifPazarYeriSiparisleri = "Aktif pazar yeri siparisleri";
    public const string PazarYeriKabul = "Pazar yeri siparisini kabul et";
    /// <summary>
    /// Only this label in the marketplace group uses the dotless 'ı' ('hazır'), while the others
    /// are plain ASCII. 'ı' and 'i' are different characters in an ordinal comparison.
    /// </summary>
    public const string PazarYeriHazir = "Pazar yeri siparisini hazır isaretle";
    public const string PazarYeriYolaCikti = "Pazar yeri siparisini yola cikar";
    public const string PazarYeriTeslim = "Pazar yeri siparisini teslim et";
    public const string PazarYeriIptal = "Pazar yeri siparisini iptal et";
    public const string MerkeziMenuyuDevral = "Merkezi menuyu subeye devral";

    // --- Yazıcı fişleri ---
    public const string AdisyonFisiYazdir = "Adisyon fişi yazdır";
    public const string OdemeFisiYazdir = "Ödeme fişi yazdır";
    public const string MutfakFisiYazdir = "Mutfak fişi yazdır";
    /// <summary>
    /// Unlike the three fiş labels above, 'Yazici' is plain ASCII while 'fişi' keeps ş.
    /// </summary>
    public const string YaziciDene = "Yazici deneme fişi";

    // --- Barkod / etiket + para çekmecesi ---
    public const string EtiketYazdir = "Barkod etiketi yazdır";
    public const string ParaCekmecesiAc = "Para cekmecesini ac";
    public const string GunSonuFisi = "Gun sonu fisi";
    // --- Kurulum ---
    public const string KurulumDurumu = "Kurulum durumu";

    // --- Otel / pansiyon (rezervasyon, check-in/out, folyo) ---
    public const string RezervasyonOnayla = "Rezervasyon onayla";
    public const string RezervasyonGiris = "Rezervasyon giris (check-in)";
    public const string RezervasyonIptal = "Rezervasyon iptal";
    public const string KonaklamaCikis = "Konaklama cikis (check-out)";
    public const string KonaklamaFolyo = "Konaklama folyo";
    public const string KonaklamaHareket = "Konaklama hareket";
    /// <summary>
    /// The word 'rack' is English inside an otherwise Turkish label and is stored as written.
    /// </summary>
    public const string OdaRack = "Oda rack";
    public const string RezervasyonTakvim = "Rezervasyon takvim";

    // --- Kampanya / indirim ---
    public const string KampanyaDegerlendir = "Kampanya degerlendir";
    public const string AdisyonKampanyalar = "Adisyona uygulanabilir kampanyalar";
    /// <summary>
    /// The text reads 'apply a campaign to the bill', while AdisyonKampanyalar reads 'campaigns
    /// applicable to the bill'. The two share 'Adisyona' and differ only after it.
    /// </summary>
    public const string AdisyonKampanyaUygula = "Adisyona kampanya uygula";

    // --- Kombo menü önerileri ---
    public const string KomboOnerileri = "Urunun kombo menu onerileri";

}
