/*
 * Holds the Turkish message texts for refused or failed operations, one named constant per rule,
 * grouped loosely by area: head-office sharing and sync, purchasing, stock counts and transfers,
 * couriers, tills, tabs, tables, products, payments, e-documents, current accounts, devices,
 * accounting slips and lodging. Every member except the final array is a public const string.
 * Const values are fixed at compile time and copied into each assembly that references them, so
 * changing a text also means rebuilding those assemblies. Some texts are composite format strings
 * with numbered placeholders and need string.Format with matching arguments. Near the end, a few
 * constants are JSON key names and field labels rather than whole messages.
 */
namespace Mellanex.Restoran.Application.Constants;

/// <summary>HTTP OzelHata yanıtlarında kullanılan hata mesajları (e-dönüşüm ayarları dahil).</summary>
public static class HataMesajlari
{
    public const string CekSenetDurumGecisiGecersiz = "Bu cek/senet mevcut durumundan istenen duruma gecemez.";
    public const string KisiselKategoriAdiZorunlu = "Kişisel kategori adı zorunludur.";
    public const string KisiselKategoriBulunamadi = "Kişisel kategori bulunamadı.";
    /// <summary>
    /// The limit of 12 exists only inside this wording. The constant enforces nothing, so if the
    /// allowed count ever changes, this text has to be edited by hand to match.
    /// </summary>
    public const string KisiselKategoriSiniriAsildi = "En fazla 12 kişisel kategori oluşturabilirsiniz.";
    /// <summary>
    /// Same pattern as the category limit above: the figure 60 is literal text, not a value read
    /// from anywhere.
    /// </summary>
    public const string KisiselKategoriUrunSiniriAsildi = "Bir kişisel kategoriye en fazla 60 ürün eklenebilir.";
    public const string KisiselKategoriAdiKullanimda = "Bu adla bir kişisel kategoriniz zaten var.";
    /// <summary>
    /// Covers the case where no product code was entered and the category has no code template to
    /// fall back on. KodUretilemedi covers the other case, where a template exists but fails to
    /// produce a code.
    /// </summary>
    public const string KategoriKodSablonuYok = "Ürün kodu girilmedi ve kategorinin kod şablonu tanımlı değil.";
    public const string MusteriTuruKullanimda = "Bu adla bir müşteri türü zaten var.";
    /// <summary>
    /// Unlike MusteriTuruKullanimda just above, which refuses a duplicate name, this refuses
    /// deletion while linked current accounts exist. The two share a prefix but belong to different
    /// operations; RolTanimi follows the same pair pattern.
    /// </summary>
    public const string MusteriTuruKullanimdaSilinemez = "Bu müşteri türüne bağlı cari hesap var; silinemez.";
    public const string RolTanimiKullanimda = "Bu adla bir rol tanımı zaten var.";
    public const string RolTanimiKullanimdaSilinemez = "Bu role bağlı personel var; silinemez.";
    public const string KodUretilemedi = "Kod şablonundan yeni kod üretilemedi; şablonun sayacını kontrol edin.";
    public const string KayitKullanimdaSilinemez = "Bu kayıt başka kayıtlarda kullanıldığı için silinemez.";
    public const string PaylasimIstegiBulunamadi = "Paylaşım isteği bulunamadı.";
    public const string PaylasimIstegiBeklemedeDegil = "Bu istek artık beklemede değil.";
    /// <summary>
    /// Read with PaylasimIstegiYok and PaylasimPaketiKullanildi, the wording describes a sequence:
    /// send a request, get it approved, then fetch its data once. An unapproved or unknown key gets
    /// this text.
    /// </summary>
    public const string PaylasimAnahtariGecersiz = "Geçersiz ya da onaylanmamış paylaşım anahtarı.";
    public const string PaylasimSablonuBulunamadi = "Paylaşım şablonu bulunamadı.";
    /// <summary>
    /// Same wording as SablonAdiZorunlu further down, but a separate constant, so editing one
    /// leaves the other unchanged.
    /// </summary>
    public const string PaylasimSablonAdiZorunlu = "Şablon adı zorunludur.";
    public const string PaylasimSablonAdiKullanimda = "Bu adla bir paylaşım şablonu zaten var.";
    /// <summary>
    /// Identical text to TalepNotuGerekli. They are still separate constants and must be edited
    /// separately if the wording changes.
    /// </summary>
    public const string PaylasimRedNedeniZorunlu = "Reddetme nedeni zorunludur.";
    public const string MerkezBaglantisiYok = "Merkez bağlantısı tanımlı değil; önce Merkez Paylaşımı ekranından bağlantıyı kurun.";
    public const string MerkezAdresiGerekli = "Merkezin sabit IP adresini girin.";
    public const string MerkezUlasilamadi = "Merkeze ulaşılamadı. Bağlantı bilgisini ve merkezin açık olduğunu kontrol edin.";
    public const string KopruIcinLisansGerekli = "Köprü bağlantısı için lisansta işletme kimliği bulunmalıdır.";
    public const string PaylasimIstegiYok = "Önce merkeze veri alma isteği gönderin.";
    /// <summary>
    /// Composite format string with a single placeholder sitting mid-sentence. For example,
    /// string.Format(SablonIceAktarilamadi, "Depo eksik.") yields "...aktarılamadı: Depo eksik.
    /// Yeniden veri alma...". The argument should carry its own closing punctuation, because the
    /// text after {0} begins with a space and a new sentence.
    /// </summary>
    public const string SablonIceAktarilamadi = "Merkezden gelen veriler bu şubeye aktarılamadı: {0} Yeniden veri alma isteği gönderebilirsiniz.";
    /// <summary>
    /// Mirror of the next constant: each refuses the licence key meant for the other installation
    /// type and tells the user which key to enter instead.
    /// </summary>
    public const string MerkezAnahtariSubeKurulumunda = "Bu bilgisayar şube (Müdür Paneli) olarak kuruldu; merkez lisans anahtarı burada kullanılamaz. Merkezden bu şube için üretilen şube lisans anahtarını girin.";
    public const string SubeAnahtariMerkezKurulumunda = "Bu bilgisayar merkez (Yönetim Paneli) olarak kuruldu; şube lisans anahtarı burada kullanılamaz. Merkez lisans anahtarını girin ya da programı şube olarak kurun.";
    /// <summary>
    /// Paired with the next message: Boss is refused to branch managers, and Müdür is refused to
    /// everyone else. Each text names the other app as the one to use.
    /// </summary>
    public const string BossSubeMudurunaKapali = "Şube müdürleri Boss uygulamasını kullanamaz. Şube verileri için Müdür uygulamasını kullanın.";
    public const string MudurUygulamasiYalnizMudurlere = "Müdür uygulamasını yalnız şube müdürleri kullanabilir. Merkez yöneticileri Boss uygulamasını kullanır.";
    public const string SubeYetkisiYok = "Bu şubenin verisini görme yetkiniz yok.";
    public const string SubeIslemiYalnizSubede = "Bu şubenin satış, ödeme ve kasa işlemleri yalnızca şubenin kendi cihazlarından yapılabilir.";
    public const string PaylasimPaketiKullanildi = "Bu isteğin verileri daha önce alındı. Yeniden veri almak için yeni istek gönderin.";
    /// <summary>
    /// These three sync refusals cover different causes: an unverified branch licence, a branch not
    /// defined at head office, and a version mismatch between the two installations.
    /// </summary>
    public const string SenkronLisansGecersiz = "Şube lisansı doğrulanamadı; veri eşitlemesi reddedildi.";
    public const string SenkronSubeBulunamadi = "Bu şube merkezde tanımlı değil; önce merkez yönetim panelinden şubeyi açın.";
    public const string SenkronSurumFarkli = "Şube ve merkez farklı sürümde; eşitleme için iki kurulumu da aynı sürüme güncelleyin.";
    public const string SatinAlmaBulunamadi = "Satın alma siparişi bulunamadı.";
    public const string SatinAlmaSatiriGerekli = "Siparişe en az bir kalem ekleyin.";
    /// <summary>
    /// The wording limits editing to draft orders. SatinAlmaTeslimAlinamaz below limits receiving
    /// to sent or partially received orders, so one order goes through these states in that
    /// sequence.
    /// </summary>
    public const string SatinAlmaDuzenlenemez = "Yalnız taslak sipariş düzenlenebilir.";
    public const string SatinAlmaGecersizGecis = "Sipariş bu durumdan istenen duruma geçemez.";
    public const string SatinAlmaTeslimAlinamaz = "Yalnız gönderilmiş ya da kısmen teslim alınmış sipariş teslim alınabilir.";
    public const string SatinAlmaTeslimSatiriGerekli = "Teslim alınacak en az bir kalem girin.";
    /// <summary>
    /// The tolerance is not part of the text. The message only says the received quantity went over
    /// the ordered quantity by more than that margin.
    /// </summary>
    public const string SatinAlmaTeslimFazla = "Teslim alınan miktar sipariş miktarını tolerans dışında aşıyor.";
    public const string SatinAlmaSatiriBulunamadi = "Sipariş satırı bulunamadı.";
    public const string SatinAlmaKalemTekrar = "Aynı stok kalemi siparişte birden çok kez geçiyor.";
    public const string SatinAlmaKalemDepoUyumsuz = "Stok kalemi siparişin deposunda değil.";
    /// <summary>
    /// Splits devices into two kinds: POS and quick-sale devices may open a till, and every other
    /// device attaches to a till that is already open.
    /// </summary>
    public const string CihazKasaAcamaz = "Bu cihaz kasa açamaz. Kasa yalnız POS (adisyon) ve hızlı satış cihazlarında açılır; diğer cihazlar açık kasaya bağlanır.";
    public const string SayimOturumuYok = "Açık sayım yok. Önce sayımı başlatın.";
    public const string SayimOturumuBulunamadi = "Sayım bulunamadı.";
    /// <summary>
    /// Count messages describe the session states a count passes through: only one open count per
    /// branch, then finished and awaiting approval (SayimOnayBekliyor), then closed
    /// (SayimOturumuKapali). Entries are refused in both of the later states.
    /// </summary>
    public const string SayimOturumuAcikVar = "Bu şubede zaten açık bir sayım var.";
    public const string SayimTekrarKalemYok = "Tekrar sayılacak kalem seçin.";
    public const string SayimOturumuKapali = "Sayım kapanmış; yeni giriş yapılamaz.";
    public const string SayimSonucuYetkisi = "Sayım sonucunu görme ve sayımı kapatma yetkiniz yok.";
    public const string SayimOnayBekliyor = "Sayım bitirildi ve onay bekliyor; yeni giriş yapılamaz.";
    public const string SayimEksikKalemYok = "Sayılmamış kalem yok; sayımı onaylayabilirsiniz.";
    /// <summary>
    /// The text offers cancelling instead of closing for a count with no entries at all, which is a
    /// different case from SayimEksikKalemYok, where every item has been counted.
    /// </summary>
    public const string SayimGirisiYok = "Sayımda hiç giriş yok; kapatmak yerine iptal edin.";
    public const string PartiBulunamadi = "Parti bulunamadı.";
    public const string Gs1Cozulemedi = "Okunan kod GS1 parti etiketi değil.";
    /// <summary>
    /// Refers to a move out of a lot. The quantity may equal what the lot holds but not exceed it.
    /// </summary>
    public const string PartiMiktariGecersiz = "Taşınacak miktar partideki miktardan büyük olamaz.";
    public const string StokBarkoduKullanimda = "Bu barkod başka bir stok kalemine ait.";
    public const string StokBarkoduBulunamadi = "Bu barkoda ait stok kalemi bulunamadı.";
    public const string PartiNoZorunlu = "Parti takipli kalemde giriş için parti numarası zorunludur.";
    public const string SktGecmis = "Son kullanma tarihi geçmiş bir parti girilemez.";
    public const string TalepSatiriGerekli = "Talepte en az bir stok kalemi bulunmalıdır.";
    public const string TalepBulunamadi = "Stok talebi bulunamadı.";
    public const string TalepSonuclanmis = "Bu talep zaten sonuçlanmış.";
    public const string TalepNotuGerekli = "Reddetme nedeni zorunludur.";
    public const string TalepKarsilamaFazla = "Karşılanan miktar istenen miktarı aşamaz.";
    public const string TransferSatiriGerekli = "Transferde en az bir stok kalemi bulunmalıdır.";
    public const string TransferBulunamadi = "Stok transferi bulunamadı.";
    public const string TransferSonuclanmis = "Bu transfer zaten sonuçlanmış.";
    /// <summary>
    /// Source and target branch must differ. TransferTeslimYetkisi adds that only staff of the
    /// target branch may receive the transfer.
    /// </summary>
    public const string TransferHedefSubeGecersiz = "Hedef şube kaynak şube ile aynı olamaz.";
    public const string TransferHedefSubeBulunamadi = "Hedef şube bulunamadı.";
    public const string TransferTeslimFazla = "Teslim alınan miktar gönderilen miktarı aşamaz.";
    public const string TransferTeslimYetkisi = "Transferi yalnızca hedef şubedeki personel teslim alabilir.";
    public const string SayimSatiriGerekli = "Sayımda en az bir stok kalemi bulunmalıdır.";
    public const string SayimBulunamadi = "Sayım kaydı bulunamadı.";
    public const string TedarikciBulunamadi = "Tedarikçi bulunamadı.";
    public const string TedarikSiparisiBulunamadi = "Sipariş bulunamadı ya da bir alış siparişi değil.";
    public const string KayitBulunamadi = "Kayıt bulunamadı.";
    public const string KuryeBulunamadi = "Kurye bulunamadı.";
    public const string TeslimatBulunamadi = "Teslimat bulunamadı.";
    public const string KuryeModuluKapali = "Kurye modülü kapalı.";
    public const string KuryeMesaideDegil = "Kurye mesaide değil.";
    /// <summary>
    /// Refers to a per-courier cap on open deliveries. The cap's value is not in this text.
    /// </summary>
    public const string KuryeKapasitesiDolu = "Kuryenin açık teslimat sınırı dolu.";
    public const string TeslimatDurumGecersiz = "Teslimat bu durumda bu işlemi kabul etmiyor.";
    public const string TeslimatKuryesiYok = "Teslimata kurye atanmamış.";
    public const string TeslimatNedeniZorunlu = "Neden bilgisi zorunludur.";
    public const string PersonelKuryeDegil = "Personelin rolü kurye değil.";
    public const string KuryeZatenTanimli = "Bu personel için kurye kaydı zaten var.";
    public const string TeslimatOdemesiZorunlu = "Tahsilat yapılacak teslimatta ödeme bilgisi zorunludur.";
    /// <summary>
    /// Payment lines must add up to exactly the amount to collect. For a collection of 200, lines
    /// of 120 cash and 80 card pass, while 120 and 70 get this text.
    /// </summary>
    public const string TeslimatOdemeToplamiUyusmuyor = "Ödeme satırlarının toplamı tahsilat tutarına eşit olmalı.";
    public const string TeslimatOdemeSatiriGecersiz = "Ödeme satırı tutarı sıfırdan büyük olmalı.";
    /// <summary>
    /// The limit of four lines is spelled out in words inside the text only. Together with the line
    /// above, each line must also be greater than zero.
    /// </summary>
    public const string TeslimatOdemeSatirSiniri = "Bir teslimatta en fazla dört ödeme satırı girilebilir.";
    /// <summary>
    /// The cari payment type is excluded from courier collection, and CariTahsilatTipiCariOlamaz
    /// states the same rule for current-account collections.
    /// </summary>
    public const string TeslimatOdemeCariKabulEdilmez = "Kurye tahsilatında cari ödeme tipi kullanılamaz.";
    public const string TeslimatOnOdemeliOdemeAlinmaz = "Ön ödemeli teslimatta tahsilat girilemez.";
    public const string ProfilAdSoyadZorunlu = "Ad ve soyad boş bırakılamaz.";
    public const string MevcutSifreHatali = "Mevcut şifreniz hatalı.";
    /// <summary>
    /// The minimum of 6 characters lives only in this wording. A five-character password matches
    /// this message and a six-character one does not.
    /// </summary>
    public const string SifreCokKisa = "Yeni şifre en az 6 karakter olmalıdır.";
    public const string SifreDegistirilemedi = "Şifre değiştirilemedi. Lütfen tekrar deneyin.";
    public const string SubeUrunFiyatiKullanimda = "Bu şube için ürünün fiyat tanımı zaten var.";
    /// <summary>
    /// Same text as PazarYeriAdaptorBulunamadi further down. The two are separate constants with
    /// identical wording.
    /// </summary>
    public const string PazarYeriAdaptoruYok = "Bu platform için entegrasyon adaptörü tanımlı değil.";
    public const string MagazaAcilisTarihiZorunlu = "Belirli bir tarihe kadar kapatmak için açılış tarihi girin.";
    public const string MagazaDurumuDesteklenmiyor = "Bu platform mağaza açma/kapatmayı API üzerinden desteklemiyor.";
    public const string PersonelBulunamadi = "Personel bulunamadı.";
    /// <summary>
    /// A table with an open tab cannot be reserved. MasaDolu covers the opposite direction, opening
    /// a tab on an occupied table.
    /// </summary>
    public const string DoluMasaRezerveEdilemez = "Açık adisyonu olan masa rezerve edilemez.";
    public const string YetkisizIslem = "Bu işlem için yetki yok.";
    public const string PersonelKoduKullanimda = "Bu personel kodu zaten kullanılıyor.";
    public const string KullaniciAdiKullanimda = "Bu kullanıcı adı başka bir personelde kayıtlı.";
    public const string AuthKullanicisiKullanimda = "Bu kullanıcıya bağlı personel zaten var.";
    public const string AuthKullanicisiOlusturulamadi = "Personel için auth kullanıcısı oluşturulamadı.";
    public const string TopluEklemeSatirYok = "Toplu ekleme için satır gönderilmedi.";
    public const string CariTelefonKullanimda = "Bu telefon numarasıyla kayıtlı cari zaten var.";

    public const string AcikKasaOturumuYok = "Açık kasa oturumu bulunmuyor.";
    public const string ZatenAcikKasaOturumuVar = "Zaten açık bir kasa oturumu var.";
    public const string KasaOturumuKapali = "Kasa oturumu kapalı.";
    public const string KasaOturumuBulunamadi = "Kasa oturumu bulunamadı.";
    /// <summary>
    /// Closing a till is refused while tabs are still open. AcikKasaOturumuYok and
    /// ZatenAcikKasaOturumuVar together mean at most one open till session at a time.
    /// </summary>
    public const string AcikAdisyonlarVarKasaKapatilamaz = "Kasa kapatılamaz, açık adisyonlar var.";

    public const string AdisyonBulunamadi = "Adisyon bulunamadı.";
    public const string AdisyonAcikDegil = "Adisyon açık durumda değil.";
    public const string OdemesiOlanAdisyonIptalEdilemez = "Ödeme alınmış adisyon iptal edilemez.";
    /// <summary>
    /// Two complementary closing rules: a tab with a non-zero total closes through payment, and
    /// IkramsizAdisyonKapatilamaz says a zero-total tab without complimentary items closes through
    /// cancellation instead.
    /// </summary>
    public const string SifirToplamliOlmayanAdisyonKapatilamaz = "Toplamı sıfır olmayan adisyon ödeme ile kapatılır.";
    public const string IkramsizAdisyonKapatilamaz = "İkram kalemi olmayan adisyon iptal ile kapatılır.";

    public const string MasaDolu = "Seçilen masada açık adisyon var.";
    public const string MasaZorunlu = "Masa satışı için masa seçilmelidir.";
    public const string MasaBulunamadi = "Masa bulunamadı.";
    public const string MasaNoKullanimda = "Bu salonda aynı masa numarası zaten var.";
    public const string MasaKullanimda = "Masada açık adisyon olduğu için silinemez.";
    public const string AyniMasayaTransfer = "Adisyon zaten bu masada.";
    public const string SalonKullanimda = "Salona bağlı masalar olduğu için silinemez.";

    public const string UrunBulunamadi = "Ürün bulunamadı.";
    public const string SablonAdiZorunlu = "Şablon adı zorunludur.";
    public const string SablonUrundeSecenekYok = "Seçilen üründe kaydedilecek seçenek yok.";
    public const string UrunPasif = "Ürün satışa kapalı.";
    public const string UrunKoduKullanimda = "Bu ürün kodu zaten kullanılıyor.";
    public const string BarkodKullanimda = "Bu barkod zaten kullanılıyor.";
    public const string UrunKullanimda = "Ürün açık adisyonlarda kullanıldığı için silinemez.";
    public const string KategoriAdiKullanimda = "Bu kategori adı zaten kullanılıyor.";
    public const string KategoriKullanimda = "Kategoriye bağlı ürünler olduğu için silinemez.";

    public const string KalemBulunamadi = "Adisyon kalemi bulunamadı.";
    public const string KalemAktifDegil = "Adisyon kalemi aktif değil.";
    /// <summary>
    /// Once an item has been sent to the kitchen its quantity is frozen. GonderilecekKalemYok
    /// covers a send request with no new items left to send.
    /// </summary>
    public const string KalemMutfagaGonderildi = "Mutfağa gönderilmiş kalemin miktarı değiştirilemez.";
    public const string GonderilecekKalemYok = "Mutfağa gönderilecek yeni kalem yok.";
    public const string MiktarPozitifOlmali = "Miktar sıfırdan büyük olmalıdır.";
    public const string TutarPozitifOlmali = "Tutar sıfırdan büyük olmalıdır.";

    public const string OdemeTutariFazla = "Ödeme tutarı kalan bakiyeyi aşıyor.";
    public const string OdemeBulunamadi = "Ödeme kaydı bulunamadı.";
    public const string OdemeTipiBulunamadi = "Ödeme tipi bulunamadı.";
    /// <summary>
    /// Cash may be overpaid and returns change. A 100 payment with 120 handed over leaves 20
    /// change, while 80 handed over gets this text.
    /// </summary>
    public const string OdenenTutarYetersiz = "Ödenen tutar, ödeme tutarından az olamaz.";
    /// <summary>
    /// For non-cash types the handed-over amount must equal the payment exactly. A card payment of
    /// 100 entered as 120 gets this text instead of producing change.
    /// </summary>
    public const string NakitDisiOdemedeParaUstuOlmaz = "Nakit dışı ödemede ödenen tutar ödeme tutarına eşit olmalıdır.";
    public const string OdemeTipiKullanimda = "Bu ödeme tipi zaten tanımlı.";
    public const string OdemeSaglayicisiGecersiz = "Seçilen ödeme sağlayıcısı tanımlı değil.";
    public const string OdemeSaglayicisiTureUygunDegil = "Seçilen sağlayıcı bu ödeme türü için kullanılamaz.";
    public const string OdemeTuruEntegrasyonDestekleimiyor = "Bu ödeme türü entegrasyon parametresi almaz.";
    public const string OdemeParametresiZorunlu = "Zorunlu sağlayıcı bilgisi boş bırakılamaz.";
    public const string OdemeParametresiTanimsiz = "Sağlayıcıda tanımlı olmayan parametre gönderildi.";
    public const string OdemeParametresiCokUzun = "Sağlayıcı bilgisi çok uzun.";
    public const string IbanGecersiz = "Girilen IBAN geçersiz.";
    /// <summary>
    /// Deletion is refused once past payments reference the type. OdemeTipiKullanimda above is
    /// about a duplicate definition, not deletion.
    /// </summary>
    public const string OdemeTipiSilinemez = "Ödeme tipi geçmiş ödemelerde kullanıldığı için silinemez.";

    public const string ZorunluSecenekGrubuBos = "Zorunlu seçenek grubu için seçim yapılmalıdır.";
    public const string CokluSecimKapali = "Bu seçenek grubunda tek seçim yapılabilir.";
    public const string GecersizSecenek = "Seçilen seçenek bu ürüne ait değil.";
    public const string GrupAdiKullanimda = "Bu üründe aynı adda seçenek grubu zaten var.";
    public const string SecenekAdiKullanimda = "Bu grupta aynı adda seçenek zaten var.";

    public const string KuyrukKaydiBulunamadi = "KDS kuyruk kaydı bulunamadı.";
    public const string GecersizKdsDurumGecisi = "Geçersiz KDS durum geçişi.";

    public const string IstasyonAdiKullanimda = "Bu istasyon adı zaten kullanılıyor.";
    public const string IstasyonKullanimda = "İstasyona bağlı ürünler olduğu için silinemez.";

    /// <summary>
    /// Same wording as StokKalemiBulunamadi further down. Both names exist as separate constants.
    /// </summary>
    public const string StokKalemBulunamadi = "Stok kalemi bulunamadı.";
    public const string DepoBulunamadi = "Depo bulunamadı.";

    public const string EBelgeBulunamadi = "E-belge bulunamadı.";
    public const string EBelgeAyarYok = "E-dönüşüm ayarı tanımlı değil.";
    public const string EBelgeZatenVar = "Bu belge için e-belge zaten oluşturulmuş.";
    public const string EBelgeYalnizSatisFaturasi = "E-belge yalnızca satış faturasından oluşturulur.";
    public const string EBelgeBelgeOnaylanmali = "E-belge için ticari belge onaylanmış olmalıdır.";
    public const string EBelgeIptalEdilemez = "Bu durumdaki e-belge iptal edilemez.";
    /// <summary>
    /// Kontör messages: one reports an insufficient balance, and the next refuses a top-up amount
    /// of zero or below.
    /// </summary>
    public const string YetersizKontor = "Kontör bakiyesi yetersiz. Lütfen kontör yükleyin.";
    public const string KontorGecersizMiktar = "Kontör miktarı sıfırdan büyük olmalıdır.";
    public const string YetersizStok = "Stok miktarı yetersiz.";
    public const string SayimAyriUctanGirilir = "Sayım hareketi için sayım uç noktası kullanılmalıdır.";
    public const string IadeSadeceIptalIleYapilir = "İade hareketi yalnızca kalem iptali üzerinden oluşur.";
    public const string StokKalemiKullanimda = "Bu stok kalemi zaten tanımlı.";
    public const string StokKalemiKullanimdaSilinemez = "Stok kalemi reçetelerde kullanıldığı için silinemez.";
    /// <summary>
    /// Recipe messages cover a unit that cannot be converted to the stock item's unit and, further
    /// down, a unit that only accepts whole numbers.
    /// </summary>
    public const string ReceteBirimiUyumsuz = "Seçilen birim stok kaleminin birimine çevrilemiyor.";
    public const string UretimBulunamadi = "Üretim emri bulunamadı.";
    /// <summary>
    /// An applied production order cannot be applied again, because stock would be deducted twice.
    /// </summary>
    public const string UretimZatenUygulandi = "Bu üretim emri zaten üretildi; stok yeniden düşülemez.";
    public const string UretimBileseniYok = "Üretim emrinde bileşen tanımlı değil.";
    public const string ReceteMiktariBolunemez = "Bu birim bölünemez; tam sayı giriniz.";
    public const string StokKalemiBulunamadi = "Stok kalemi bulunamadı.";
    public const string ReceteKalemiKullanimda = "Bu ürün için aynı stok kalemi zaten tanımlı.";

    public const string TedarikciKullanimda = "Bu tedarikçi zaten tanımlı.";
    public const string TedarikciSilinemez = "Tedarikçi stok hareketlerinde kullanıldığı için silinemez.";

    public const string PazarYeriSiparisBulunamadi = "Pazar yeri siparişi bulunamadı.";
    public const string PazarYeriAyarBulunamadi = "Pazar yeri ayarı bulunamadı.";
    public const string PazarYeriPlatformKullanimda = "Bu platform için ayar zaten tanımlı.";
    public const string PazarYeriGecersizDurumGecisi = "Pazar yeri siparişi için geçersiz durum geçişi.";
    public const string PazarYeriGecersizIptalNedeni = "Geçersiz pazar yeri iptal nedeni.";
    public const string PazarYeriAdaptorBulunamadi = "Bu platform için entegrasyon adaptörü tanımlı değil.";
    public const string PazarYeriApiSifresiZorunlu = "API şifresi zorunludur.";

    /// <summary>
    /// A discount may equal the subtotal but not exceed it. The next message stops any change that
    /// would push the tab total under the amount already collected.
    /// </summary>
    public const string IndirimTutariFazla = "İndirim tutarı ara toplamı aşamaz.";
    public const string TahsilatinAltinaDusulemez = "Adisyon toplamı tahsil edilen tutarın altına düşürülemez.";
    public const string CariOdemedeAciklamaZorunlu = "Cari hesaba yazılan ödemede açıklama (kime yazıldığı) zorunludur.";
    public const string KalemOdenmeyeUygunDegil = "Seçilen kalemlerden biri bu adisyona ait değil, aktif değil veya zaten ödenmiş.";
    /// <summary>
    /// The payment must equal exactly the total of the selected items. For items of 45 and 30, only
    /// 75 passes.
    /// </summary>
    public const string KalemPayiTutariUyusmuyor = "Ödeme tutarı seçilen kalemlerin toplamına eşit olmalıdır.";
    public const string MasaZatenBagli = "Bu masa zaten adisyona bağlı.";
    public const string MasaBaglantisiBulunamadi = "Masa bu adisyona bağlı değil.";
    /// <summary>
    /// The main table of a merged group cannot be detached. The text says to transfer the tab to
    /// another table first.
    /// </summary>
    public const string AnaMasaAyrilamaz = "Ana masa ayrılamaz; önce masa transferi yapılmalıdır.";
    public const string AyniAdisyonBirlestirilemez = "Bir adisyon kendisiyle birleştirilemez.";
    public const string OdemesiOlanAdisyonBirlestirilemez = "Ödeme alınmış adisyon başka adisyona birleştirilemez.";

    public const string TelefonZorunlu = "Telefon numarası zorunludur.";
    public const string PaketMusteriBulunamadi = "Bu telefon numarasıyla kayıtlı sipariş bulunamadı.";
    /// <summary>
    /// The wording only forbids an end date earlier than the start, so an end equal to the start is
    /// not what it describes. CikisGiristenOnceOlamaz uses the same rule for stays.
    /// </summary>
    public const string GecersizTarihAraligi = "Bitiş tarihi başlangıç tarihinden önce olamaz.";

    public const string YaziciAdiKullanimda = "Bu yazıcı adı zaten kullanılıyor.";
    public const string YaziciBulunamadi = "Yazıcı tanımı bulunamadı.";
    public const string VarsayilanYaziciYok = "Varsayılan yazıcı tanımlanmamış.";
    public const string FisKoduGecersiz = "Fiş kodu geçersiz.";

    /// <summary>
    /// Return texts cover a fiş code with no completed quick-sale receipt, lines that do not belong
    /// to that receipt, quantities above what remains, an empty selection, a return of a return,
    /// and a zero total.
    /// </summary>
    public const string IadeFisiBulunamadi = "Bu fiş koduna ait tamamlanmış hızlı satış fişi bulunamadı.";
    public const string IadeSatiriGecersiz = "İade edilecek satır bu fişe ait değil veya iadeye uygun değil.";
    /// <summary>
    /// The limit is the quantity still left to return, not the original quantity. After 2 of 5 are
    /// returned, at most 3 remain.
    /// </summary>
    public const string IadeMiktariFazla = "İade miktarı kalan miktarı aşamaz.";
    public const string IadeSatiriZorunlu = "En az bir satır iade edilmelidir.";
    public const string IadeFisindenIadeAlinamaz = "İade fişinden yeniden iade alınamaz.";
    public const string IadeTutariSifir = "İade tutarı sıfır olamaz.";

    /// <summary>
    /// Option price differences may lower a product's price down to zero but not below it.
    /// </summary>
    public const string SecenekliBirimFiyatNegatif = "Seçenek farkları ürün fiyatını sıfırın altına düşüremez.";
    public const string CariOdemedeCariZorunlu = "Cari hesaba yazılan ödemede cari seçilmelidir.";
    /// <summary>{0}: cari adı, {1}: risk limiti</summary>
    public const string CariRiskLimitiAsildi = "{0} cari hesabının risk limiti ({1:N2} ₺) aşılıyor. Önce tahsilat alın ya da limiti güncelleyin.";
    /// <summary>
    /// Current-account collection limits follow: the cari payment type is refused, and the amount
    /// may reach but not pass the account balance or a document's remaining amount. For example, a
    /// balance of 500 refuses a collection of 600.
    /// </summary>
    public const string CariBulunamadi = "Cari kaydı bulunamadı.";
    public const string CariTahsilatTipiCariOlamaz = "Cari tahsilatında cari ödeme tipi kullanılamaz.";
    public const string CariTahsilatBakiyeyiAsiyor = "Tahsilat tutarı cari bakiyesini aşamaz.";
    public const string CariTahsilatBelgeKalaniAsiyor = "Tahsilat tutarı belgenin kalan tutarını aşamaz.";

    public const string TartiAyariAdiKullanimda = "Bu tartı ayarı adı zaten kullanılıyor.";

    public const string YaziciyaUlasilamadi = "Yazıcıya ulaşılamadı.";
    /// <summary>
    /// The colon in "Güvenlik:VeriAnahtari" is the .NET configuration section separator, so the
    /// setting is the key VeriAnahtari under the section Güvenlik.
    /// </summary>
    public const string VeriAnahtariTanimsiz = "Hassas veri şifreleme anahtarı tanımlı değil. Güvenlik:VeriAnahtari ayarlanmalıdır.";
    /// <summary>
    /// 32 bytes is 256 bits. Encoded in base64, 32 bytes become 44 characters ending in a single
    /// '=' pad, because 32 = 10 × 3 + 2.
    /// </summary>
    public const string VeriAnahtariGecersiz = "Hassas veri şifreleme anahtarı geçersiz. 32 baytlık base64 değer bekleniyor.";
    /// <summary>
    /// Shown when decryption of stored sensitive data fails. The text points to a changed key as a
    /// possible cause.
    /// </summary>
    public const string HassasVeriCozulemedi = "Hassas veri çözülemedi. Şifreleme anahtarı değişmiş olabilir.";

    /// <summary>
    /// Separate from the general device limit on the next line. This one speaks only of waiter
    /// mobile devices.
    /// </summary>
    public const string GarsonCihazSiniriAsildi = "Lisansınızdaki garson mobil cihaz sayısı doldu. Kullanılmayan bir garson cihazını Yönetim > Cihazlar ekranından kaldırın ya da ek cihaz hakkı için müşteri temsilcinizle iletişime geçin.";
    
    public const string CihazSiniriAsildi = "Lisansınızdaki cihaz sayısı doldu. Kullanılmayan bir cihazı Yönetim > Cihazlar ekranından kaldırın ya da ek cihaz hakkı için müşteri temsilcinizle iletişime geçin.";
    /// <summary>
    /// {0} appears twice and {1} once, so the call needs two arguments. For example,
    /// string.Format(CihazTuruSiniriAsildi, "POS", 2) yields "Lisansınızdaki POS cihaz kotası (2)
    /// doldu. Kullanılmayan bir POS cihazını ...".
    /// </summary>
    public const string CihazTuruSiniriAsildi = "Lisansınızdaki {0} cihaz kotası ({1}) doldu. Kullanılmayan bir {0} cihazını Yönetim > Cihazlar ekranından kaldırın ya da ek cihaz hakkı için müşteri temsilcinizle iletişime geçin.";

    public const string KullaniciSiniriAsildi = "Lisanstaki kullanıcı sayısı aşıldı. Yeni personel eklemek için önce bir personeli pasife alın.";

    /// <summary>
    /// Covers two sides of one-session-per-account: the first informs the device that lost its
    /// session, and the second blocks signing in on a device that already holds another user's
    /// session.
    /// </summary>
    public const string BaskaCihazdaOturumAcik = "Hesabınız başka bir cihazda açıldı. Bu cihazdaki oturum kapatıldı.";
    public const string CihazdaBaskaKullaniciVar = "Bu cihazda başka bir kullanıcının oturumu açık. Devam etmek için önce o oturumu kapatın.";
    public const string CihazKimligiZorunlu = "Cihaz kimliği zorunludur.";
    public const string CihazBulunamadi = "Cihaz kaydı bulunamadı.";

    public const string SubeAdiKullanimda = "Bu şube adı zaten kullanılıyor.";
    public const string SubeKullanimda = "Şubeye bağlı personel var, silinemez.";
    public const string KimlikDogrulanamadi = "Kullanıcı adı veya şifre hatalı.";
    public const string AdisyonBosDegil = "Adisyonda kalem ya da ödeme var; boş adisyon kapatma kullanılamaz.";
    /// <summary>
    /// The wording states the invariant that at least one administrator who can always sign in must
    /// remain. The next message extends it to deactivation and role changes.
    /// </summary>
    public const string SabitYoneticiSilinemez = "Sistem yöneticisi hesabı silinemez; sisteme her zaman girilebilecek bir yönetici kalmalıdır.";
    public const string SabitYoneticiPasifYapilamaz = "Sistem yöneticisi hesabı pasife alınamaz ve rolü değiştirilemez.";

    /// <summary>
    /// Document states: only drafts can be approved, invoiced or already cancelled documents cannot
    /// be cancelled, and BelgeDonusturulemez covers types with no next document.
    /// </summary>
    public const string BelgeOnaylanamaz = "Yalnızca taslak durumundaki belge onaylanabilir.";
    public const string BelgeIptalEdilemez = "Faturalandırılmış ya da zaten iptal edilmiş belge iptal edilemez.";
    public const string BelgeKalemiZorunlu = "Belgede en az bir kalem olmalıdır.";
    public const string KrediLimitiAsildi = "Bu belge cari kredi (risk) limitini aşıyor; satış engellendi.";
    public const string BelgeDonusturulemez = "Bu belge tipi bir sonraki belgeye dönüştürülemez.";

    /// <summary>
    /// Total debit must equal total credit. A slip with 1000 debit and 990 credit gets this text.
    /// </summary>
    public const string FisDengesiz = "Fiş dengesiz: toplam borç ile toplam alacak eşit olmalıdır.";
    public const string FisSatiriZorunlu = "Fişte en az bir satır olmalıdır.";

    /// <summary>
    /// A period counts as closed once a closing slip exists for it. DonemKapanisBosDonem refuses
    /// closing when no income-statement account moved in the period.
    /// </summary>
    public const string DonemZatenKapali = "Bu döneme ait bir kapanış fişi zaten var; dönem kapatılmış.";
    public const string DonemKapanisBosDonem = "Seçilen dönemde kapatılacak sonuç hesabı hareketi yok.";

    /// <summary>
    /// Parts for a missing-data response: a title, and a separator written as a middle dot with a
    /// space on each side. Joining two labels with it gives "Müşteri adı · Teslimat adresi".
    /// </summary>
    public const string EksikVeriBasligi = "Eksik veri";
    public const string EksikVeriAyraci = " · ";
    /// <summary>
    /// One placeholder for a field label. With EksikMusteriAdi it gives "Müşteri adı alanı eksik ya
    /// da geçersiz."
    /// </summary>
    public const string GecersizAlanSablonu = "{0} alanı eksik ya da geçersiz.";
    public const string GovdeGecersiz = "İstek gövdesi okunamadı.";
    /// <summary>
    /// Lowercase JSON member names. Any consumer that matches these keys must use this exact
    /// casing.
    /// </summary>
    public const string BaslikAnahtari = "title";
    public const string DurumAnahtari = "status";
    public const string GovdeAlanAdi = "req";
    /// <summary>
    /// Root prefix of JSON paths as System.Text.Json writes them, for example "$.telefon". Removing
    /// these two characters leaves the member name "telefon".
    /// </summary>
    public const string JsonYolOneki = "$.";

    /// <summary>
    /// Human-readable field labels, not messages. They fit the {0} slot of GecersizAlanSablonu or
    /// can be joined with EksikVeriAyraci.
    /// </summary>
    public const string EksikMusteriAdi = "Müşteri adı";
    public const string EksikMusteriTelefonu = "Müşteri telefonu";
    public const string EksikTeslimatAdresi = "Teslimat adresi";

    public const string KampanyaBulunamadi = "Kampanya bulunamadı.";
    public const string KampanyaAdiZorunlu = "Kampanya adı zorunludur.";
    public const string KampanyaUygulanamaz = "Bu kampanya mevcut adisyona uygulanamıyor.";
    /// <summary>
    /// Payments need an open till. The text tells the user to start the day at the till first.
    /// </summary>
    public const string OdemeIcinAcikKasaYok = "Açık kasa yok. Ödeme alınabilmesi için önce kasada gün başı yapılmalıdır.";
    public const string KomboBileseniKullanimda = "Bu bileşen bu menüye zaten eklenmiş.";

    public const string OdaTipiBulunamadi = "Oda tipi bulunamadı.";
    public const string OdaBulunamadi = "Oda bulunamadı.";
    public const string MisafirBulunamadi = "Misafir bulunamadı.";
    /// <summary>
    /// Same wording as MasaRezervasyonuBulunamadi further down. One covers room reservations and
    /// the other table reservations, under separate names.
    /// </summary>
    public const string RezervasyonBulunamadi = "Rezervasyon bulunamadı.";
    public const string KonaklamaBulunamadi = "Konaklama bulunamadı.";
    public const string CikisGiristenOnceOlamaz = "Çıkış tarihi giriş tarihinden önce olamaz.";
    /// <summary>
    /// Check-in is allowed only from pending or confirmed reservations, and the next message
    /// forbids cancelling once checked in or closed.
    /// </summary>
    public const string RezervasyonGirisDurumu = "Yalnızca beklemede veya onaylanmış rezervasyonda giriş yapılabilir.";
    public const string RezervasyonIptalDurumu = "Giriş yapılmış veya kapanmış rezervasyon iptal edilemez.";
    public const string OdaMusaitDegil = "Seçilen oda bu tarihlerde müsait değil.";
    public const string OdaSecilmedi = "Giriş için oda seçilmelidir.";
    public const string KonaklamaAcikDegil = "Konaklama açık değil.";
    public const string KonaklamaAcikRezervasyon = "Bu odada açık bir konaklama var.";

    public const string MasaRezervasyonuBulunamadi = "Rezervasyon bulunamadı.";
    public const string RezervasyonSaatiGecersiz = "Rezervasyon saati geçerli değil.";

    /// <summary>
    /// An array cannot be const in C#, so this is static readonly. That fixes only the reference:
    /// the four entries themselves can still be assigned. It holds one dotted fragment and three
    /// exception-style type names.
    /// </summary>
    public static readonly string[] KimlikIstisnaAdlari =
    [
        "Exceptions.Authentication",
        "AuthenticationErrorException",
        "UserNotFoundException",
        "NotFoundUserException"
    ];
}
