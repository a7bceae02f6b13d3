/*
 * Maps the restaurant, stock, accounting and lodging entities to an EF Core database under the
 * "restoran" schema, and ties both reads and inserts to branches. Reads are narrowed by global
 * query filters that compare each row's SubeId with AktifSubeId, TumSubeleriGoster,
 * IzinliSubeIdleri and MerkeziMenuGoster. Callers set these values on the context instance before
 * they query. Writes go through the SaveChanges overrides, which give a branch to added
 * branch-bound rows, then give the active branch to optional-branch rows, and then give stock rows
 * their branch's main warehouse. Model building also stores enums as text and encrypts marked
 * sensitive fields with the injected protector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.EFCore.Contexts;
using Mellanex.Restoran.Application.Abstractions.Guvenlik;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Persistence.Extensions;

namespace Mellanex.Restoran.Persistence.Contexts;

public class RestoranDbContext : MellanexContext<RestoranDbContext>
{
    /// <summary>
    /// Passed to HassasAlanlariSifrele while the model is built. The save and query paths in this
    /// class do not read it.
    /// </summary>
    private readonly IHassasVeriKoruyucu _hassasVeriKoruyucu;

    // Kurye/Teslimat
    public DbSet<Kurye> Kuryeler { get; set; }
    public DbSet<Teslimat> Teslimatlar { get; set; }
    public DbSet<TeslimatOdeme> TeslimatOdemeleri { get; set; }
    public DbSet<KuryeAyar> KuryeAyarlari { get; set; }
    public DbSet<KuryeKonumKaydi> KuryeKonumKayitlari { get; set; }
    public DbSet<KdsKuyruk> KdsKuyruklari { get; set; }
    public DbSet<OdaTipi> OdaTipleri { get; set; }
    public DbSet<Oda> Odalar { get; set; }
    public DbSet<Misafir> Misafirler { get; set; }
    public DbSet<Rezervasyon> Rezervasyonlar { get; set; }
    public DbSet<Konaklama> Konaklamalar { get; set; }
    public DbSet<KonaklamaHareket> KonaklamaHareketleri { get; set; }
    public DbSet<PazarYeriAyar> PazarYeriAyarlari { get; set; }
    public DbSet<PazarYeriSiparis> PazarYeriSiparisleri { get; set; }

    // QR siparis
    public DbSet<QrMenuAyar> QrMenuAyarlari { get; set; }
    public DbSet<QrMenuUrunu> QrMenuUrunleri { get; set; }
    public DbSet<QrSiparis> QrSiparisleri { get; set; }

    // Kasa/Adisyon/Odeme (F-5.2)
    public DbSet<KasaOturum> KasaOturumlari { get; set; }
    public DbSet<Adisyon> Adisyonlar { get; set; }
    public DbSet<AdisyonMasa> AdisyonMasalari { get; set; }
    public DbSet<AdisyonKalem> AdisyonKalemleri { get; set; }
    public DbSet<AdisyonKalemSecenek> AdisyonKalemSecenekleri { get; set; }
    public DbSet<Odeme> Odemeler { get; set; }
    public DbSet<OdemeKalem> OdemeKalemleri { get; set; }
    public DbSet<StokHareket> StokHareketleri { get; set; }
    public DbSet<StokSayimi> StokSayimlari { get; set; }
    public DbSet<StokSayimGirisi> StokSayimGirisleri { get; set; }
    public DbSet<StokParti> StokPartileri { get; set; }
    public DbSet<StokTalebi> StokTalepleri { get; set; }
    public DbSet<StokTalepSatiri> StokTalepSatirlari { get; set; }
    public DbSet<StokTransfer> StokTransferleri { get; set; }
    public DbSet<StokTransferSatiri> StokTransferSatirlari { get; set; }
    public DbSet<SatinAlmaSiparisi> SatinAlmaSiparisleri { get; set; }
    public DbSet<SatinAlmaSiparisSatiri> SatinAlmaSiparisSatirlari { get; set; }

    public DbSet<SubeUrunFiyat> SubeUrunFiyatlari { get; set; }
    public DbSet<Salon> Salonlar { get; set; }
    public DbSet<Masa> Masalar { get; set; }
    public DbSet<MasaRezervasyon> MasaRezervasyonlari { get; set; }
    public DbSet<KdsIstasyon> KdsIstasyonlari { get; set; }
    public DbSet<UrunKategori> UrunKategorileri { get; set; }
    public DbSet<Urun> Urunler { get; set; }
    public DbSet<UrunSecenekGrubu> UrunSecenekGruplari { get; set; }
    public DbSet<UrunSecenek> UrunSecenekleri { get; set; }
    public DbSet<SecenekSablonu> SecenekSablonlari { get; set; }
    public DbSet<OdemeTipi> OdemeTipleri { get; set; }
    public DbSet<Tedarikci> Tedarikciler { get; set; }
    public DbSet<TedarikciOdeme> TedarikciOdemeleri { get; set; }
    public DbSet<StokKalem> StokKalemleri { get; set; }
    public DbSet<UrunRecete> UrunReceteleri { get; set; }
    public DbSet<KomboBilesen> KomboBilesenleri { get; set; }
    public DbSet<Yazici> Yazicilar { get; set; }
    public DbSet<OkcCihaz> OkcCihazlari { get; set; }
    public DbSet<AramaCihazi> AramaCihazlari { get; set; }
    public DbSet<TartiAyari> TartiAyarlari { get; set; }
    public DbSet<OdemeTipiParametresi> OdemeTipiParametreleri { get; set; }
    public DbSet<MusteriTuru> MusteriTurleri { get; set; }
    public DbSet<RolTanimi> RolTanimlari { get; set; }
    public DbSet<TicariBelge> TicariBelgeler { get; set; }
    public DbSet<TicariBelgeKalem> TicariBelgeKalemleri { get; set; }
    // Personel bildirim merkezi.
    public DbSet<PersonelBildirim> PersonelBildirimleri { get; set; }
    public DbSet<PersonelBildirimTercihi> PersonelBildirimTercihleri { get; set; }
    public DbSet<PersonelCihazJetonu> PersonelCihazJetonlari { get; set; }
    public DbSet<Cari> Cariler { get; set; }
    public DbSet<CariHareket> CariHareketleri { get; set; }
    /// <summary>
    /// Read with filters ignored by VarsayilanSubeIdBul to choose a fallback branch for added rows.
    /// </summary>
    public DbSet<Sube> Subeler { get; set; }
    public DbSet<Personel> Personeller { get; set; }
    public DbSet<OlayKuyrugu> OlayKuyruklari { get; set; }
    public DbSet<Cihaz> Cihazlar { get; set; }
    public DbSet<PersonelOturum> PersonelOturumlari { get; set; }
    public DbSet<IsletmeProfili> IsletmeProfilleri { get; set; }
    public DbSet<PersonelArayuzTercihi> PersonelArayuzTercihleri { get; set; }
    public DbSet<KisiselKategori> KisiselKategoriler { get; set; }
    public DbSet<KisiselKategoriUrun> KisiselKategoriUrunleri { get; set; }
    public DbSet<SistemAyar> SistemAyarlari { get; set; }
    public DbSet<SenkronKaydi> SenkronKayitlari { get; set; }
    public DbSet<PaylasimSablonu> PaylasimSablonlari { get; set; }
    public DbSet<EBelge> EBelgeler { get; set; }
    public DbSet<EBelgeAyar> EBelgeAyarlari { get; set; }
    public DbSet<KontorCuzdani> KontorCuzdanlari { get; set; }
    public DbSet<KontorHareket> KontorHareketleri { get; set; }
    public DbSet<Banka> Bankalar { get; set; }
    public DbSet<BankaHareket> BankaHareketleri { get; set; }
    public DbSet<Kasa> Kasalar { get; set; }
    public DbSet<KasaHareket> KasaHareketleri { get; set; }
    /// <summary>
    /// Read with filters ignored by MerkezDepoIdBul to choose the main warehouse of a branch.
    /// </summary>
    public DbSet<Depo> Depolar { get; set; }
    public DbSet<Marka> Markalar { get; set; }
    public DbSet<OlcuBirimi> OlcuBirimleri { get; set; }
    public DbSet<CariGrup> CariGruplari { get; set; }
    public DbSet<MasrafMerkezi> MasrafMerkezleri { get; set; }
    public DbSet<Hizmet> Hizmetler { get; set; }
    public DbSet<Model> Modeller { get; set; }
    public DbSet<ParaBirimi> ParaBirimleri { get; set; }
    public DbSet<CekSenet> CekSenetler { get; set; }
    public DbSet<TicariStokHareket> TicariStokHareketleri { get; set; }

    // 4.4 (Muhasebe-Cari) + 4.5 (Finans).
    public DbSet<HesapPlani> HesapPlanlari { get; set; }
    public DbSet<MuhasebeFisi> MuhasebeFisleri { get; set; }
    public DbSet<MuhasebeFisSatiri> MuhasebeFisSatirlari { get; set; }
    public DbSet<GiderTuru> GiderTurleri { get; set; }
    public DbSet<GiderFisi> GiderFisleri { get; set; }
    public DbSet<Virman> Virmanlar { get; set; }
    public DbSet<PersonelAvans> PersonelAvanslari { get; set; }
    public DbSet<Sozlesme> Sozlesmeler { get; set; }

    // 4.6 (Gelir + Servis) + 4.7 (Uretim) + 4.9 (Demirbas).
    public DbSet<GelirFisi> GelirFisleri { get; set; }
    public DbSet<ServisFisi> ServisFisleri { get; set; }
    public DbSet<UretimEmri> UretimEmirleri { get; set; }
    public DbSet<UretimBilesen> UretimBilesenleri { get; set; }
    public DbSet<Demirbas> Demirbaslar { get; set; }
    public DbSet<DemirbasSayimi> DemirbasSayimlari { get; set; }

    // Rol-yetki matrisi
    public DbSet<RolYetki> RolYetkileri { get; set; }

    // Kampanya
    public DbSet<Kampanya> Kampanyalar { get; set; }
    public DbSet<KampanyaKosul> KampanyaKosullari { get; set; }
    public DbSet<KampanyaHedef> KampanyaHedefleri { get; set; }

    // M-10 mobil garson köprüsü ayarlari.
    public DbSet<MobilKopruAyar> MobilKopruAyarlari { get; set; }

    /// <summary>
    /// The protector has to be given here because OnModelCreating reads it from the field. The
    /// branch flags start in the all-branches, central-menu-visible state, so a context that nobody
    /// configures filters out no rows by branch.
    /// </summary>
    public RestoranDbContext(DbContextOptions<RestoranDbContext> options, IHassasVeriKoruyucu hassasVeriKoruyucu) : base(options)
    {
        _hassasVeriKoruyucu = hassasVeriKoruyucu;
        // Varsayilan davranis: tum subeleri goster.
        TumSubeleriGoster = true;
        // Starts as an empty list so the Contains test in the filters always has a list to check.
        // An empty list means no extra branches are allowed beyond the active one.
        IzinliSubeIdleri = new List<Guid>();
        // Varsayilan: merkez menu satirlari da dahil.
        MerkeziMenuGoster = true;
    }

    /// <summary>
    /// The branch the current user works in. Filters compare each row's SubeId with it, and the
    /// save helpers use it first when filling SubeId. In the save helpers, null and Guid.Empty both
    /// count as having no active branch.
    /// </summary>
    public Guid? AktifSubeId { get; set; }
    /// <summary>
    /// While this is true, every branch filter passes at once whatever the other values are. Set it
    /// to false to make AktifSubeId and IzinliSubeIdleri take effect.
    /// </summary>
    public bool TumSubeleriGoster { get; set; }
    /// <summary>
    /// Extra branches whose rows stay visible besides the active one, for entities that use the
    /// three-part filter. The Urun, UrunKategori and Kampanya filters do not read it.
    /// </summary>
    public List<Guid> IzinliSubeIdleri { get; set; }

    // True iken eklenen opsiyonel-subeli kayitlar aktif subeye baglanir.
    public bool SubeMuduruAktif { get; set; }

    // False iken merkez (SubeId == null) menu/kategori/kampanya satirlari gorunmez ve
    // eklenen opsiyonel-subeli kayitlar aktif subeye baglanir.
    public bool MerkeziMenuGoster { get; set; }

    /// <summary>
    /// Registers one filter per entity. Each lambda reads properties of this context, so EF Core
    /// takes their values from the current instance at query time, and they can change between
    /// queries without rebuilding the model. Example: with TumSubeleriGoster false, AktifSubeId A
    /// and IzinliSubeIdleri [B], a Masa of branch A or branch B is returned, and a Masa of branch C
    /// is not.
    /// </summary>
    private void SubeSuzgecleriniKur(ModelBuilder modelBuilder)
    {
        // Sube suzgeci olan entity'ler — her query'ye otomatik uygulanir.
        // TumSubeleriGoster = true oldugu surece suzgec no-op'tur.
        modelBuilder.Entity<Salon>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<Masa>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<MasaRezervasyon>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<KasaOturum>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<Adisyon>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<StokKalem>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<StokHareket>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<StokParti>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<StokSayimi>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<StokTalebi>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<StokTransfer>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<Personel>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<Cihaz>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<SubeUrunFiyat>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<KdsIstasyon>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<Yazici>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<OkcCihaz>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<QrMenuAyar>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<QrMenuUrunu>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<QrSiparis>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<Kurye>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<Teslimat>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<TeslimatOdeme>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<KuryeAyar>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<KuryeKonumKaydi>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        // M-10 mobil garson köprüsü — sube bazli ayar.
        modelBuilder.Entity<MobilKopruAyar>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<TicariBelge>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        // TicariBelgeKalem has no branch test here. Its filter only hides soft-deleted rows, so a
        // line stays visible whatever the branch flags are.
        modelBuilder.Entity<TicariBelgeKalem>().HasQueryFilter(k => k.RowIsDeleted == false);
        modelBuilder.Entity<Banka>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<BankaHareket>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<Kasa>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<KasaHareket>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<Demirbas>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<DemirbasSayimi>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<GiderFisi>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<Virman>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<PersonelAvans>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<Sozlesme>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<GelirFisi>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<ServisFisi>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<UretimEmri>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<UretimBilesen>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<Depo>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<CekSenet>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<TicariStokHareket>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<EBelge>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<EBelgeAyar>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<MuhasebeFisi>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));

        // Urun/UrunKategori/Kampanya merkez (SubeId == null) satirlarini MerkeziMenuGoster
        // acikken her subede gosterir; izinli sube listesi bunlara uygulanmaz.
        modelBuilder.Entity<Oda>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<Rezervasyon>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        modelBuilder.Entity<Konaklama>().HasQueryFilter(w => TumSubeleriGoster || w.SubeId == AktifSubeId || IzinliSubeIdleri.Contains(w.SubeId));
        // Example: with TumSubeleriGoster false, AktifSubeId A and MerkeziMenuGoster true, a
        // product with SubeId null or A is shown. A product with SubeId B stays hidden even when B
        // is in IzinliSubeIdleri. Setting MerkeziMenuGoster to false leaves only A's products.
        modelBuilder.Entity<Urun>().HasQueryFilter(w => TumSubeleriGoster || (MerkeziMenuGoster && w.SubeId == null) || w.SubeId == AktifSubeId);
        modelBuilder.Entity<UrunKategori>().HasQueryFilter(w => TumSubeleriGoster || (MerkeziMenuGoster && w.SubeId == null) || w.SubeId == AktifSubeId);
        modelBuilder.Entity<Kampanya>().HasQueryFilter(w => TumSubeleriGoster || (MerkeziMenuGoster && w.SubeId == null) || w.SubeId == AktifSubeId);
    }

    /// <summary>
    /// Runs the three fill steps before the base save, so the filled values go into the same
    /// insert. The warehouse step comes last so that any SubeId set by the earlier steps is already
    /// in place when a warehouse is chosen from it.
    /// </summary>
    public override Task<int> SaveChangesAsync(CancellationToken cancellationToken = default)
    {
        SubeAlanlariniDoldur();
        OpsiyonelSubeAlanlariniDoldur();
        DepoAlanlariniDoldur();
        return base.SaveChangesAsync(cancellationToken);
    }

    /// <summary>
    /// Uses the same fill steps in the same order as the async override, so both save paths store
    /// the same values.
    /// </summary>
    public override int SaveChanges()
    {
        SubeAlanlariniDoldur();
        OpsiyonelSubeAlanlariniDoldur();
        DepoAlanlariniDoldur();
        return base.SaveChanges();
    }

    private void OpsiyonelSubeAlanlariniDoldur()
    {
        // SubeMuduruAktif iken veya merkez menu gizliyken, SubeId'siz eklenen
        // opsiyonel-subeli kayitlar aktif subeye baglanir.
        if (SubeMuduruAktif || MerkeziMenuGoster == false)
        {
            // Reads the property once, so the value checked and the value assigned are the same.
            var aktifSube = AktifSubeId;
            // Without a usable active branch there is nothing to assign, and such rows are saved
            // with a null SubeId.
            if (aktifSube is not { } aktifSubeIdd || aktifSubeIdd == Guid.Empty) { return; }

            // Only added entries are changed, so existing rows keep their branch, and ToList takes
            // a snapshot before any SubeId is set. Example: with SubeMuduruAktif true and
            // AktifSubeId A, a new row with no SubeId is saved with A, and one given B keeps B.
            foreach (var entry in ChangeTracker.Entries<IOpsiyonelSubeliVarlik>()
                .Where(w => w.State == EntityState.Added && !w.Entity.SubeId.HasValue)
                .ToList())
            {
                entry.Entity.SubeId = aktifSubeIdd;
            }
        }
    }

    // SubeId Guid.Empty ile eklenen subeli kayitlar aktif subeye; aktif sube yoksa
    // varsayilan subeye baglanir.
    private void SubeAlanlariniDoldur()
    {
        // Takes added branch-bound rows whose SubeId was left at Guid.Empty, the value of an unset
        // Guid. Modified rows and rows that already have a branch are not touched.
        var eklenenler = ChangeTracker.Entries<ISubeliVarlik>()
            .Where(w => w.State == EntityState.Added && w.Entity.SubeId == Guid.Empty)
            .ToList();
        // Returning early skips the default-branch database query when no row needs a branch.
        if (eklenenler.Count == 0) { return; }

        // A set, non-empty AktifSubeId wins. Otherwise the default branch is read from the
        // database.
        Guid? subeIdFallback = AktifSubeId is { } aktifSube && aktifSube != Guid.Empty
            ? aktifSube
            : VarsayilanSubeIdBul();
        // When no branch exists at all, for example an empty or fully deleted branch table, the
        // rows keep Guid.Empty and the save goes on.
        if (subeIdFallback is not { } subeIdGuid || subeIdGuid == Guid.Empty) { return; }

        // All picked rows get the same branch, because the fallback is worked out once per save.
        foreach (var entry in eklenenler)
        {
            entry.Entity.SubeId = subeIdGuid;
        }
    }

    /// <summary>
    /// IgnoreQueryFilters keeps any filter on Sube from hiding rows, and the explicit RowIsDeleted
    /// test excludes deleted ones. Descending order on the bool puts MerkezMi true first, and names
    /// break ties. Example: with Beta marked central and Alfa not, Beta is chosen; with neither
    /// marked, Alfa is chosen. The cast to Guid? makes an empty result null rather than Guid.Empty.
    /// </summary>
    private Guid? VarsayilanSubeIdBul()
    {
        // Oncelik: MerkezMi=true olan sube; yoksa ada gore ilk sube.
        return Subeler.IgnoreQueryFilters()
            .Where(w => w.RowIsDeleted == false)
            .OrderByDescending(o => o.MerkezMi)
            .ThenBy(o => o.Ad)
            .Select(s => (Guid?)s.Id)
            .FirstOrDefault();
    }

    // StokKalem/StokHareket/TicariStokHareket DepoId Guid.Empty ile eklenirse
    // kaydin subesindeki merkez depoya baglanir.
    private void DepoAlanlariniDoldur()
    {
        // Each list takes only added rows whose DepoId is still Guid.Empty, so a warehouse the
        // caller set is kept. ToList takes a snapshot before DepoId is changed.
        var stokKalemler = ChangeTracker.Entries<StokKalem>()
            .Where(w => w.State == EntityState.Added && w.Entity.DepoId == Guid.Empty)
            .ToList();
        var stokHareketler = ChangeTracker.Entries<StokHareket>()
            .Where(w => w.State == EntityState.Added && w.Entity.DepoId == Guid.Empty)
            .ToList();
        var ticariHareketler = ChangeTracker.Entries<TicariStokHareket>()
            .Where(w => w.State == EntityState.Added && w.Entity.DepoId == Guid.Empty)
            .ToList();
        // Skips the cache and all warehouse queries when no row needs a warehouse.
        if (stokKalemler.Count == 0 && stokHareketler.Count == 0 && ticariHareketler.Count == 0) { return; }

        // Caches the lookup per branch for this save, null results included, so each branch costs
        // at most one query. Example: ten new StokHareket rows of branch A and three StokKalem
        // rows of branch B run two queries.
        var onbellek = new Dictionary<Guid, Guid?>();
        Guid? Depo(Guid subeId)
        {
            // A row that still has no branch cannot pick a warehouse, so it is skipped without a
            // query and not cached.
            if (subeId == Guid.Empty) { return null; }
            // A branch already looked up returns its stored result, even when that result is null.
            if (onbellek.TryGetValue(subeId, out var onceden)) { return onceden; }
            var depoId = MerkezDepoIdBul(subeId);
            onbellek[subeId] = depoId;
            return depoId;
        }

        // When no warehouse is found for the row's branch, its DepoId stays Guid.Empty.
        foreach (var entry in stokKalemler) { if (Depo(entry.Entity.SubeId) is { } d) { entry.Entity.DepoId = d; } }
        foreach (var entry in stokHareketler) { if (Depo(entry.Entity.SubeId) is { } d) { entry.Entity.DepoId = d; } }
        foreach (var entry in ticariHareketler) { if (Depo(entry.Entity.SubeId) is { } d) { entry.Entity.DepoId = d; } }
    }

    private Guid? MerkezDepoIdBul(Guid subeId)
    {
        // Uses the same ordering rule as VarsayilanSubeIdBul, limited to this branch's non-deleted
        // warehouses. A warehouse with MerkezMi true comes first, otherwise the first by name; the
        // result is null when the branch has none.
        return Depolar.IgnoreQueryFilters()
            .Where(w => w.RowIsDeleted == false && w.SubeId == subeId)
            .OrderByDescending(o => o.MerkezMi)
            .ThenBy(o => o.Ad)
            .Select(s => (Guid?)s.Id)
            .FirstOrDefault();
    }

    /// <summary>
    /// Builds the model in a fixed order: the schema, the configuration classes, the base model,
    /// enum-to-text conversion, encryption of sensitive fields, and finally the branch filters.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Tables with no explicit schema are placed in the restoran schema.
        modelBuilder.HasDefaultSchema("restoran");
        // Applies every entity configuration class found in this context's assembly.
        modelBuilder.ApplyConfigurationsFromAssembly(typeof(RestoranDbContext).Assembly);
        base.OnModelCreating(modelBuilder);

        // Enum property'lerini string'e cevir.
        modelBuilder.EnumleriMetneCevir();

        // [HassasVeri] alanlari icin sifreleme donusumu.
        modelBuilder.HassasAlanlariSifrele(_hassasVeriKoruyucu);

        // The branch filters are registered after all configuration and conversion steps.
        SubeSuzgecleriniKur(modelBuilder);
    }
}
