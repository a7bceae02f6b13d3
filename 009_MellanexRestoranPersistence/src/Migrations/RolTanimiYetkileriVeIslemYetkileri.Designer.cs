using System;
using Microsoft.EntityFrameworkCore;

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class RolTanimiYetkileriVeIslemYetkileri : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
		protected override void BuildTargetModel(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
		{
            _ = modelBuilder.HasDefaultSchema("restoran").HasAnnotation("ProductVersion", "8.0.10").HasAnnotation("Relational:MaxIdentifierLength", 63);
            _ = Microsoft.EntityFrameworkCore.NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            _ = modelBuilder.Entity("Mellanex.Library.Domain.Entities.Audit", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Action").IsRequired().HasColumnType("text");
                    _ = b.Property<string>("CustomerId").HasColumnType("text");
                    _ = b.Property<string>("IpAddress").HasColumnType("text");
                    _ = b.Property<string>("NewValues").HasColumnType("text");
                    _ = b.Property<string>("OldValues").HasColumnType("text");
                    _ = b.Property<System.Guid>("RecordId").HasColumnType("uuid");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("TableName").IsRequired().HasColumnType("text");
                    _ = b.Property<System.DateTime?>("TransactionCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.DateTime?>("TransactionUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("UserId").HasColumnType("uuid");
                    _ = b.Property<string>("Username").IsRequired().HasColumnType("text");

                    _ = b.HasKey("Id");

                    _ = b.ToTable("Audits", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<System.Guid>("AcanPersonelId").HasColumnType("uuid");
                    _ = b.Property<string>("Aciklama").HasMaxLength(500).HasColumnType("character varying(500)");
                    _ = b.Property<System.DateTime>("AcilisTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<long>("AdisyonNo").ValueGeneratedOnAdd().HasColumnType("bigint");

                    _ = Microsoft.EntityFrameworkCore.NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("AdisyonNo"));

                    _ = b.Property<decimal>("AraToplam").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<string>("Durum").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<decimal>("GenelToplam").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<System.Guid?>("IadeKaynakAdisyonId").HasColumnType("uuid");
                    _ = b.Property<decimal>("IndirimTutari").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<System.DateTime?>("KapanisTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("KasaOturumId").HasColumnType("uuid");
                    _ = b.Property<decimal>("KdvTutari").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<System.Guid?>("MasaId").HasColumnType("uuid");
                    _ = b.Property<short>("MisafirSayisi").HasColumnType("smallint");
                    _ = b.Property<string>("MusteriAdi").HasMaxLength(150).HasColumnType("character varying(150)");
                    _ = b.Property<string>("MusteriAdres").HasMaxLength(500).HasColumnType("character varying(500)");
                    _ = b.Property<string>("MusteriTelefon").HasMaxLength(20).HasColumnType("character varying(20)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("SatisTipi").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<int>("Versiyon").IsConcurrencyToken().HasColumnType("integer");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("AcanPersonelId");

                    _ = b.HasIndex("AdisyonNo")
                        .IsUnique();

                    _ = b.HasIndex("IadeKaynakAdisyonId");

                    _ = b.HasIndex("KasaOturumId");

                    _ = b.HasIndex("MasaId")
                        .IsUnique()
                        .HasFilter("\"Durum\" = 'Acik' AND \"RowIsDeleted\" = false");

                    _ = b.HasIndex("MusteriTelefon");

                    _ = b.HasIndex("Durum", "KapanisTarihi");

                    _ = b.HasIndex("Durum", "MasaId");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.HasIndex("SubeId", "Durum", "KapanisTarihi");

                    _ = b.ToTable("Adisyonlar", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<System.Guid>("AdisyonId").HasColumnType("uuid");
                    _ = b.Property<decimal>("BirimFiyat").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<string>("Durum").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<System.Guid>("EkleyenPersonelId").HasColumnType("uuid");
                    _ = b.Property<System.Guid?>("IadeKaynakKalemId").HasColumnType("uuid");
                    _ = b.Property<string>("IptalIkramNedeni").HasMaxLength(255).HasColumnType("character varying(255)");
                    _ = b.Property<decimal>("KdvOrani").HasPrecision(5, 2).HasColumnType("numeric(5,2)");
                    _ = b.Property<decimal>("Miktar").HasPrecision(12, 3).HasColumnType("numeric(12,3)");

                    _ = b.Property<bool>("MutfagaGonderildi")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(false);

                    _ = b.Property<string>("MutfakNotu").HasMaxLength(255).HasColumnType("character varying(255)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<decimal>("SatirToplam").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<decimal>("SecenekEkFiyat").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<System.Guid>("UrunId").HasColumnType("uuid");
                    _ = b.Property<int>("Versiyon").IsConcurrencyToken().HasColumnType("integer");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("AdisyonId");

                    _ = b.HasIndex("EkleyenPersonelId");

                    _ = b.HasIndex("IadeKaynakKalemId");

                    _ = b.HasIndex("UrunId");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("AdisyonKalemleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalemSecenek", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<System.Guid>("AdisyonKalemId").HasColumnType("uuid");
                    _ = b.Property<decimal>("EkFiyat").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("UrunSecenekId").HasColumnType("uuid");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("UrunSecenekId");

                    _ = b.HasIndex("AdisyonKalemId", "UrunSecenekId")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("AdisyonKalemSecenekleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonMasa", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<System.Guid>("AdisyonId").HasColumnType("uuid");
                    _ = b.Property<bool>("AnaMasaMi").HasColumnType("boolean");
                    _ = b.Property<System.Guid>("MasaId").HasColumnType("uuid");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("AdisyonId");

                    _ = b.HasIndex("MasaId")
                        .IsUnique()
                        .HasFilter("\"RowIsActive\" = true AND \"RowIsDeleted\" = false");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("AdisyonMasalari", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Cari", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<decimal>("AcilisBakiyesi").HasPrecision(18, 2).HasColumnType("numeric(18,2)");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(150).HasColumnType("character varying(150)");
                    _ = b.Property<string>("Adres").HasMaxLength(500).HasColumnType("character varying(500)");
                    _ = b.Property<string>("Eposta").HasMaxLength(150).HasColumnType("character varying(150)");
                    _ = b.Property<string>("Kod").HasMaxLength(30).HasColumnType("character varying(30)");
                    _ = b.Property<System.Guid?>("MusteriTuruId").HasColumnType("uuid");
                    _ = b.Property<string>("Notlar").HasMaxLength(1000).HasColumnType("character varying(1000)");
                    _ = b.Property<decimal>("RiskLimiti").HasPrecision(18, 2).HasColumnType("numeric(18,2)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("Telefon").IsRequired().HasMaxLength(20).HasColumnType("character varying(20)");
                    _ = b.Property<string>("Tur").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<short>("VadeGunu").HasColumnType("smallint");
                    _ = b.Property<string>("VergiDairesi").HasMaxLength(120).HasColumnType("character varying(120)");
                    _ = b.Property<string>("VergiNo").HasMaxLength(20).HasColumnType("character varying(20)");
                    _ = b.Property<string>("Yetkili").HasMaxLength(120).HasColumnType("character varying(120)");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("Ad");

                    _ = b.HasIndex("Kod")
                        .IsUnique()
                        .HasFilter("\"Kod\" IS NOT NULL AND \"RowIsDeleted\" = false");

                    _ = b.HasIndex("MusteriTuruId");

                    _ = b.HasIndex("VergiNo");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.HasIndex("Tur", "Telefon")
                        .IsUnique()
                        .HasFilter("\"RowIsDeleted\" = false");

                    _ = b.ToTable("Cariler", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.CariHareket", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Aciklama").HasMaxLength(255).HasColumnType("character varying(255)");
                    _ = b.Property<System.Guid?>("AdisyonId").HasColumnType("uuid");
                    _ = b.Property<System.Guid>("CariId").HasColumnType("uuid");
                    _ = b.Property<System.DateTime>("HareketTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid?>("KasaOturumId").HasColumnType("uuid");
                    _ = b.Property<System.Guid?>("OdemeId").HasColumnType("uuid");
                    _ = b.Property<System.Guid?>("OdemeTipiId").HasColumnType("uuid");
                    _ = b.Property<System.Guid>("PersonelId").HasColumnType("uuid");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("Tur").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<decimal>("Tutar").HasPrecision(14, 2).HasColumnType("numeric(14,2)");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("AdisyonId");

                    _ = b.HasIndex("OdemeId");

                    _ = b.HasIndex("OdemeTipiId");

                    _ = b.HasIndex("PersonelId");

                    _ = b.HasIndex("CariId", "HareketTarihi");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("CariHareketleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Cihaz", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(100).HasColumnType("character varying(100)");
                    _ = b.Property<string>("CihazKimligi").IsRequired().HasMaxLength(64).HasColumnType("character varying(64)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<DateTime>("SonGorulmeTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<string>("Uygulama").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("CihazKimligi")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("Cihazlar", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.IsletmeProfili", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Adres").HasMaxLength(400).HasColumnType("character varying(400)");
                    _ = b.Property<string>("BuKurulumSubeSlug").HasColumnType("text");
                    _ = b.Property<string>("Eposta").HasMaxLength(120).HasColumnType("character varying(120)");
                    _ = b.Property<string>("IsletmeNo").IsRequired().HasMaxLength(16).HasColumnType("character varying(16)");
                    _ = b.Property<string>("IsletmeSlug").IsRequired().HasMaxLength(24).HasColumnType("character varying(24)");
                    _ = b.Property<DateTime?>("LisansBitisTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("SonSenkronHatasi").HasMaxLength(400).HasColumnType("character varying(400)");
                    _ = b.Property<DateTime?>("SonSenkronTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("SubelerJson").HasColumnType("text");
                    _ = b.Property<string>("Telefon").HasMaxLength(30).HasColumnType("character varying(30)");
                    _ = b.Property<string>("Unvan").IsRequired().HasMaxLength(200).HasColumnType("character varying(200)");
                    _ = b.Property<string>("VergiDairesi").HasMaxLength(100).HasColumnType("character varying(100)");
                    _ = b.Property<string>("VergiNo").HasMaxLength(20).HasColumnType("character varying(20)");
                    _ = b.Property<string>("Yetkili").HasMaxLength(100).HasColumnType("character varying(100)");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("IsletmeNo");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("IsletmeProfilleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KasaOturum", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<System.Guid>("AcanPersonelId").HasColumnType("uuid");
                    _ = b.Property<DateTime>("AcilisTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<decimal>("AcilisTutari").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<string>("Durum").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<DateTime?>("KapanisTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid?>("KapatanPersonelId").HasColumnType("uuid");
                    _ = b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<decimal?>("SayilanKapanisTutari").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("AcanPersonelId");

                    _ = b.HasIndex("Durum");

                    _ = b.HasIndex("KapatanPersonelId");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("KasaOturumlari", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsIstasyon", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
                    _ = b.Property<bool>("EkranVarMi").HasColumnType("boolean");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<short>("Sira").HasColumnType("smallint");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<System.Guid?>("YaziciId").HasColumnType("uuid");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("Ad")
                        .IsUnique();

                    _ = b.HasIndex("YaziciId");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("KdsIstasyonlari", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsKuyruk", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<System.Guid>("AdisyonKalemId").HasColumnType("uuid");
                    _ = b.Property<string>("Durum").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<DateTime?>("HazirTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<DateTime?>("HazirlamayaBaslamaTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<Guid?>("HazirlayanPersonelId").HasColumnType("uuid");
                    _ = b.Property<System.Guid>("IstasyonId").HasColumnType("uuid");
                    _ = b.Property<DateTime>("KuyrugaGirisTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<short>("Oncelik").HasColumnType("smallint");
                    _ = b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<DateTime?>("TeslimTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<int>("Versiyon").IsConcurrencyToken().HasColumnType("integer");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("AdisyonKalemId")
                        .IsUnique();

                    _ = b.HasIndex("HazirlayanPersonelId");

                    _ = b.HasIndex("KuyrugaGirisTarihi");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.HasIndex("IstasyonId", "Durum", "Oncelik", "KuyrugaGirisTarihi");

                    _ = b.ToTable("KdsKuyruklari", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KisiselKategori", b =>
				{
					_ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
					_ = b.Property<string>("Ad").IsRequired().HasMaxLength(60).HasColumnType("character varying(60)");
					_ = b.Property<System.Guid>("PersonelId").HasColumnType("uuid");
					_ = b.Property<string>("RenkKodu").IsRequired().HasMaxLength(9).HasColumnType("character varying(9)");
					_ = b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
					_ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
					_ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
					_ = b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
					_ = b.Property<short>("Sira").HasColumnType("smallint");
					_ = b.Property<string>("Uygulama").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
					_ = b.HasKey("Id");
					_ = b.HasIndex("RowIsActive", "RowIsDeleted");
					_ = b.HasIndex("PersonelId", "Uygulama", "Sira");
					_ = b.ToTable("KisiselKategoriler", "restoran");
				});

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KisiselKategoriUrun", b =>
				{
					_ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
					_ = b.Property<Guid>("KisiselKategoriId").HasColumnType("uuid");
					_ = b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
					_ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
					_ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
					_ = b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
					_ = b.Property<short>("Sira").HasColumnType("smallint");
					_ = b.Property<Guid>("UrunId").HasColumnType("uuid");
					_ = b.HasKey("Id");
					_ = b.HasIndex("UrunId");
					_ = b.HasIndex("KisiselKategoriId", "UrunId")
						.IsUnique();
					_ = b.HasIndex("RowIsActive", "RowIsDeleted");
					_ = b.ToTable("KisiselKategoriUrunleri", "restoran");
				});

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Kurye", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("AracTipi").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<string>("Durum").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<short>("EnCokEszamanliPaket").HasColumnType("smallint");
                    _ = b.Property<System.DateTime?>("MesaiBaslangici").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("PersonelId").HasColumnType("uuid");
                    _ = b.Property<string>("PlakaNo").HasMaxLength(20).HasColumnType("character varying(20)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<double?>("SonBoylam").HasColumnType("double precision");
                    _ = b.Property<double?>("SonEnlem").HasColumnType("double precision");
                    _ = b.Property<double?>("SonKonumDogrulugu").HasColumnType("double precision");
                    _ = b.Property<System.DateTime?>("SonKonumTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<System.DateTime?>("TahminiDonusTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<long>("ToplamTeslimatSayisi").HasColumnType("bigint");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("PersonelId");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.HasIndex("SubeId", "Durum");

                    _ = b.HasIndex("SubeId", "PersonelId")
                        .IsUnique();

                    _ = b.ToTable("Kuryeler", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KuryeAyar", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("AtamaStratejisi").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<short>("EnCokEszamanliPaket").HasColumnType("smallint");
                    _ = b.Property<double?>("IsletmeBoylam").HasColumnType("double precision");
                    _ = b.Property<double?>("IsletmeEnlem").HasColumnType("double precision");
                    _ = b.Property<short>("KonumGecmisiSaklamaGunu").HasColumnType("smallint");
                    _ = b.Property<bool>("KonumGecmisiSaklansinMi").HasColumnType("boolean");
                    _ = b.Property<short>("KonumGuncellemeSaniye").HasColumnType("smallint");
                    _ = b.Property<bool>("ModulAcikMi").HasColumnType("boolean");
                    _ = b.Property<short>("OrtalamaHazirlikDakikasi").HasColumnType("smallint");
                    _ = b.Property<bool>("OtomatikAtamaAcikMi").HasColumnType("boolean");
                    _ = b.Property<bool>("PazarYeriPaketleriDahilMi").HasColumnType("boolean");
                    _ = b.Property<string>("RotaSunucusuAdresi").HasMaxLength(200).HasColumnType("character varying(200)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<int>("TeslimatYaricapMetre").HasColumnType("integer");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("SubeId")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("KuryeAyarlari", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KuryeKonumKaydi", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<double>("Boylam").HasColumnType("double precision");
                    _ = b.Property<double?>("Dogruluk").HasColumnType("double precision");
                    _ = b.Property<double>("Enlem").HasColumnType("double precision");
                    _ = b.Property<double?>("HizKmS").HasColumnType("double precision");
                    _ = b.Property<System.DateTime>("KayitTarihiUtc").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("KuryeId").HasColumnType("uuid");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<Guid?>("TeslimatId").HasColumnType("uuid");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("KuryeId", "KayitTarihiUtc");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("KuryeKonumKayitlari", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Masa", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<short>("Kapasite").HasColumnType("smallint");
                    _ = b.Property<string>("MasaNo").IsRequired().HasMaxLength(20).HasColumnType("character varying(20)");
                    _ = b.Property<short>("Numara").HasColumnType("smallint");
                    _ = b.Property<bool>("RezerveMi").HasColumnType("boolean");
                    _ = b.Property<string>("RezerveNotu").HasMaxLength(120).HasColumnType("character varying(120)");
                    _ = b.Property<DateTime?>("RezerveSaati").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("SalonId").HasColumnType("uuid");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.HasIndex("SalonId", "MasaNo")
                        .IsUnique();

                    _ = b.HasIndex("SalonId", "Numara")
                        .IsUnique();

                    _ = b.ToTable("Masalar", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.MobilKopruAyar", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("AnahtarKimligi").HasMaxLength(32).HasColumnType("character varying(32)");
                    _ = b.Property<bool>("BossAcikMi").HasColumnType("boolean");
                    _ = b.Property<string>("GizliAnahtar").HasMaxLength(512).HasColumnType("character varying(512)");
                    _ = b.Property<string>("IsletmeSlug").HasMaxLength(24).HasColumnType("character varying(24)");
                    _ = b.Property<bool>("KuryeAcikMi").HasColumnType("boolean");
                    _ = b.Property<DateTime?>("LisansBitisTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<DateTime?>("SonBaglantiTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<DateTime?>("SonKayitTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<string>("SubeSlug").HasMaxLength(24).HasColumnType("character varying(24)");
                    _ = b.Property<string>("SunucuAdresi").IsRequired().HasMaxLength(200).HasColumnType("character varying(200)");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("SubeId")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("MobilKopruAyarlari", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.MusteriTuru", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Aciklama").HasMaxLength(200).HasColumnType("character varying(200)");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(60).HasColumnType("character varying(60)");
                    _ = b.Property<string>("KodAyraci").HasColumnType("text");
                    _ = b.Property<short>("KodBasamak").HasColumnType("smallint");
                    _ = b.Property<string>("KodOneki").HasColumnType("text");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<short>("Sira").HasColumnType("smallint");
                    _ = b.Property<int>("SonrakiKodDegeri").HasColumnType("integer");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("Ad")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("MusteriTurleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
                {
                    _ = b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Aciklama").HasMaxLength(255).HasColumnType("character varying(255)");
                    _ = b.Property<Guid>("AdisyonId").HasColumnType("uuid");
                    _ = b.Property<Guid>("AlanPersonelId").HasColumnType("uuid");
                    _ = b.Property<Guid?>("CariId").HasColumnType("uuid");
                    _ = b.Property<string>("IptalNedeni").HasMaxLength(255).HasColumnType("character varying(255)");
                    _ = b.Property<Guid>("OdemeTipiId").HasColumnType("uuid");
                    _ = b.Property<decimal>("OdenenTutar").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<string>("OkcFisNo").HasColumnType("text");
                    _ = b.Property<string>("OkcIslemNo").HasColumnType("text");
                    _ = b.Property<string>("OkcKartMaskesi").HasColumnType("text");
                    _ = b.Property<string>("OkcOnayKodu").HasColumnType("text");
                    _ = b.Property<string>("OkcRrn").HasColumnType("text");
                    _ = b.Property<string>("OkcTerminalSeriNo").HasColumnType("text");
                    _ = b.Property<decimal>("ParaUstu").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<decimal>("Tutar").HasPrecision(14, 2).HasColumnType("numeric(14,2)");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("AdisyonId");

                    _ = b.HasIndex("AlanPersonelId");

                    _ = b.HasIndex("CariId");

                    _ = b.HasIndex("OdemeTipiId");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("Odemeler", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeKalem", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<System.Guid>("AdisyonKalemId").HasColumnType("uuid");
                    _ = b.Property<decimal>("Miktar").HasPrecision(12, 3).HasColumnType("numeric(12,3)");
                    _ = b.Property<System.Guid>("OdemeId").HasColumnType("uuid");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<decimal>("Tutar").HasPrecision(14, 2).HasColumnType("numeric(14,2)");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("AdisyonKalemId");

                    _ = b.HasIndex("OdemeId");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("OdemeKalemleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeTipi", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(50).HasColumnType("character varying(50)");

                    _ = b.Property<bool>("CariMi")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(false);

                    _ = b.Property<bool>("EntegrasyonluMu").HasColumnType("boolean");

                    _ = b.Property<bool>("KasayaGirer")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(true);

                    _ = b.Property<bool>("NakitMi").HasColumnType("boolean");
                    _ = b.Property<bool>("OkcyeGonderilsinMi").HasColumnType("boolean");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("Saglayici").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<short>("Sira").HasColumnType("smallint");
                    _ = b.Property<string>("Tur").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("Ad")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("OdemeTipleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeTipiParametresi", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Anahtar").IsRequired().HasMaxLength(40).HasColumnType("character varying(40)");
                    _ = b.Property<string>("Deger").HasMaxLength(512).HasColumnType("character varying(512)");
                    _ = b.Property<System.Guid>("OdemeTipiId").HasColumnType("uuid");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("OdemeTipiId", "Anahtar")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("OdemeTipiParametreleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OkcCihaz", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
                    _ = b.Property<string>("Aktarim").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<string>("Cerceveleme").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<string>("CihazAdresi").HasMaxLength(100).HasColumnType("character varying(100)");
                    _ = b.Property<int>("CihazPortu").HasColumnType("integer");
                    _ = b.Property<string>("CihazTipi").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<string>("KopruAdresi").HasMaxLength(200).HasColumnType("character varying(200)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("Saglama").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<string>("SeriPortu").HasMaxLength(30).HasColumnType("character varying(30)");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<string>("TerminalSeriNo").IsRequired().HasMaxLength(20).HasColumnType("character varying(20)");
                    _ = b.Property<string>("UzunlukModu").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<bool>("VarsayilanMi").HasColumnType("boolean");
                    _ = b.Property<int>("ZamanAsimiMs").HasColumnType("integer");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.HasIndex("SubeId", "Ad")
                        .IsUnique();

                    _ = b.ToTable("OkcCihazlari", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OlayKuyrugu", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<System.Guid>("AgregaId").HasColumnType("uuid");
                    _ = b.Property<string>("AgregaTipi").IsRequired().HasMaxLength(50).HasColumnType("character varying(50)");
                    _ = b.Property<System.DateTime?>("IslenmeTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("Kanal").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<string>("OlayTipi").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<long>("Sira").ValueGeneratedOnAdd().HasColumnType("bigint");

                    _ = Microsoft.EntityFrameworkCore.NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("Sira"));

                    _ = b.Property<string>("Veri").IsRequired().HasColumnType("jsonb");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("IslenmeTarihi");

                    _ = b.HasIndex("Sira")
                        .IsUnique();

                    _ = b.HasIndex("Kanal", "Sira");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.HasIndex("AgregaTipi", "AgregaId", "Sira");

                    _ = b.ToTable("OlayKuyruklari", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PazarYeriAyar", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("ApiAnahtari").IsRequired().HasMaxLength(512).HasColumnType("character varying(512)");
                    _ = b.Property<string>("ApiAnahtariMaskeli").HasMaxLength(40).HasColumnType("character varying(40)");
                    _ = b.Property<string>("ApiSifresi").IsRequired().HasMaxLength(512).HasColumnType("character varying(512)");
                    _ = b.Property<string>("MagazaId").HasMaxLength(100).HasColumnType("character varying(100)");
                    _ = b.Property<short>("OtomatikHazirDakika").HasColumnType("smallint");
                    _ = b.Property<bool>("OtomatikHazirYapsinMi").HasColumnType("boolean");
                    _ = b.Property<short>("OtomatikHazirlikSuresiDk").HasColumnType("smallint");
                    _ = b.Property<bool>("OtomatikKabulEtsinMi").HasColumnType("boolean");
                    _ = b.Property<string>("Platform").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("SandboxMi").HasColumnType("boolean");
                    _ = b.Property<string>("SaticiId").IsRequired().HasMaxLength(100).HasColumnType("character varying(100)");
                    _ = b.Property<System.DateTime?>("SonSenkronTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("WebhookGizliAnahtari").HasMaxLength(512).HasColumnType("character varying(512)");
                    _ = b.Property<string>("YetkiliEposta").HasMaxLength(150).HasColumnType("character varying(150)");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("Platform")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("PazarYeriAyarlari", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PazarYeriSiparis", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Durum").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<string>("HamVeri").HasColumnType("text");
                    _ = b.Property<System.DateTime?>("KabulTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("KalemOzeti").IsRequired().HasMaxLength(2000).HasColumnType("character varying(2000)");
                    _ = b.Property<string>("KaynakUygulama").HasMaxLength(50).HasColumnType("character varying(50)");
                    _ = b.Property<string>("MusteriAdi").HasMaxLength(150).HasColumnType("character varying(150)");
                    _ = b.Property<string>("MusteriNotu").HasMaxLength(500).HasColumnType("character varying(500)");
                    _ = b.Property<string>("MusteriTelefonu").HasMaxLength(30).HasColumnType("character varying(30)");
                    _ = b.Property<string>("OdemeYontemi").HasMaxLength(100).HasColumnType("character varying(100)");
                    _ = b.Property<bool>("OtomatikIslendiMi").HasColumnType("boolean");
                    _ = b.Property<string>("PaketId").IsRequired().HasMaxLength(100).HasColumnType("character varying(100)");
                    _ = b.Property<string>("Platform").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("SiparisNo").IsRequired().HasMaxLength(50).HasColumnType("character varying(50)");
                    _ = b.Property<System.DateTime>("SiparisTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("TeslimatAdresi").HasMaxLength(1000).HasColumnType("character varying(1000)");
                    _ = b.Property<string>("TeslimatModeli").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<decimal>("TeslimatTutari").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<decimal>("ToplamTutar").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<int>("Versiyon").IsConcurrencyToken().HasColumnType("integer");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("Durum");

                    _ = b.HasIndex("Platform", "PaketId")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("PazarYeriSiparisleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Personel", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
                    _ = b.Property<System.Guid>("AuthUserId").HasColumnType("uuid");
                    _ = b.Property<string>("FcmToken").HasColumnType("text");
                    _ = b.Property<string>("KullaniciAdi").IsRequired().HasMaxLength(100).HasColumnType("character varying(100)");
                    _ = b.Property<string>("PersonelKodu").IsRequired().HasMaxLength(20).HasColumnType("character varying(20)");
                    _ = b.Property<string>("PinHash").HasMaxLength(255).HasColumnType("character varying(255)");
                    _ = b.Property<string>("Rol").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<System.Guid?>("RolTanimiId").HasColumnType("uuid");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("Soyad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("AuthUserId")
                        .IsUnique();

                    _ = b.HasIndex("KullaniciAdi")
                        .IsUnique()
                        .HasFilter("\"KullaniciAdi\" <> '' and \"RowIsDeleted\" = false");

                    _ = b.HasIndex("PersonelKodu")
                        .IsUnique();

                    _ = b.HasIndex("Rol");

                    _ = b.HasIndex("RolTanimiId");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("Personeller", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PersonelArayuzTercihi", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("AdisyonKonumu").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<string>("KategoriKonumu").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<short>("NumpadOlcegi").HasColumnType("smallint");
                    _ = b.Property<System.Guid>("PersonelId").HasColumnType("uuid");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("UrunFotograflari").HasColumnType("boolean");
                    _ = b.Property<short>("UrunSutunSayisi").HasColumnType("smallint");
                    _ = b.Property<string>("Uygulama").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("PersonelId", "Uygulama")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("PersonelArayuzTercihleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PersonelOturum", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<DateTime>("BaslangicTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("CihazId").HasColumnType("uuid");
                    _ = b.Property<DateTime?>("KapanisTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<Guid>("PersonelId").HasColumnType("uuid");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<DateTime>("SonIstekTarihi").HasColumnType("timestamp without time zone");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("CihazId");

                    _ = b.HasIndex("PersonelId", "KapanisTarihi");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("PersonelOturumlari", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrMenuAyar", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("AnahtarKimligi").IsRequired().HasMaxLength(32).HasColumnType("character varying(32)");
                    _ = b.Property<double?>("Boylam").HasColumnType("double precision");
                    _ = b.Property<decimal>("EnAzSepetTutari").HasColumnType("numeric");
                    _ = b.Property<double?>("Enlem").HasColumnType("double precision");
                    _ = b.Property<bool>("FiyatlariGoster").HasColumnType("boolean");
                    _ = b.Property<string>("GizliAnahtar").HasMaxLength(512).HasColumnType("character varying(512)");
                    _ = b.Property<string>("IsletmeAdi").HasMaxLength(160).HasColumnType("character varying(160)");
                    _ = b.Property<string>("IsletmeSlug").IsRequired().HasMaxLength(24).HasColumnType("character varying(24)");
                    _ = b.Property<int>("KonumDogrulukMetre").HasColumnType("integer");
                    _ = b.Property<int>("KonumToleransMetre").HasColumnType("integer");
                    _ = b.Property<bool>("KoyuTema").HasColumnType("boolean");
                    _ = b.Property<DateTime>("LisansBitisTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("MenuAdresi").IsRequired().HasMaxLength(300).HasColumnType("character varying(300)");
                    _ = b.Property<bool>("PaketSiparisAcik").HasColumnType("boolean");
                    _ = b.Property<string>("PaketTelefonu").HasColumnType("text");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("SiparisModu").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<System.DateTime?>("SonGonderimTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<long>("SonSinyalSirasi").HasColumnType("bigint");
                    _ = b.Property<long>("SonSurum").HasColumnType("bigint");
                    _ = b.Property<string>("SubeAdi").HasMaxLength(160).HasColumnType("character varying(160)");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<string>("SubeSlug").IsRequired().HasMaxLength(24).HasColumnType("character varying(24)");
                    _ = b.Property<string>("SunucuAdresi").IsRequired().HasMaxLength(200).HasColumnType("character varying(200)");
                    _ = b.Property<string>("VurguRengi").HasMaxLength(20).HasColumnType("character varying(20)");
                    _ = b.Property<string>("WifiAdi").HasColumnType("text");
                    _ = b.Property<bool>("WifiPaylasilsin").HasColumnType("boolean");
                    _ = b.Property<string>("WifiSifresi").HasColumnType("text");
                    _ = b.Property<bool>("YayindaMi").HasColumnType("boolean");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("SubeId")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("QrMenuAyarlari", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrMenuUrunu", b =>
                {
                    _ = b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<bool>("FiyatGizli").HasColumnType("boolean");
                    _ = b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<short>("Sira").HasColumnType("smallint");
                    _ = b.Property<Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<Guid>("UrunId").HasColumnType("uuid");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("UrunId");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.HasIndex("SubeId", "UrunId")
                        .IsUnique();

                    _ = b.ToTable("QrMenuUrunleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrSiparis", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<System.Guid?>("AdisyonId").HasColumnType("uuid");
                    _ = b.Property<string>("Adres").HasMaxLength(400).HasColumnType("character varying(400)");
                    _ = b.Property<System.Guid>("DisKimlik").HasColumnType("uuid");
                    _ = b.Property<string>("Durum").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<string>("Kalemler").IsRequired().HasColumnType("jsonb");
                    _ = b.Property<System.DateTime?>("KararTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid?>("MasaId").HasColumnType("uuid");
                    _ = b.Property<string>("MasaNo").HasMaxLength(20).HasColumnType("character varying(20)");
                    _ = b.Property<string>("MusteriAdi").HasMaxLength(80).HasColumnType("character varying(80)");
                    _ = b.Property<string>("Not").HasMaxLength(300).HasColumnType("character varying(300)");
                    _ = b.Property<string>("RedNedeni").HasMaxLength(200).HasColumnType("character varying(200)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.DateTime>("SiparisTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<long>("Sira").HasColumnType("bigint");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<string>("Telefon").HasMaxLength(24).HasColumnType("character varying(24)");
                    _ = b.Property<string>("Tip").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<decimal>("Tutar").HasPrecision(12, 2).HasColumnType("numeric(12,2)");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("AdisyonId");

                    _ = b.HasIndex("MasaId");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.HasIndex("SubeId", "DisKimlik")
                        .IsUnique();

                    _ = b.HasIndex("SubeId", "Durum");

                    _ = b.ToTable("QrSiparisleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.RolTanimi", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Aciklama").HasMaxLength(200).HasColumnType("character varying(200)");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(60).HasColumnType("character varying(60)");
                    _ = b.Property<string>("KodAyraci").HasColumnType("text");
                    _ = b.Property<short>("KodBasamak").HasColumnType("smallint");
                    _ = b.Property<string>("KodOneki").HasColumnType("text");
                    _ = b.Property<string>("Moduller").HasMaxLength(400).HasColumnType("character varying(400)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<short>("Sira").HasColumnType("smallint");
                    _ = b.Property<int>("SonrakiKodDegeri").HasColumnType("integer");
                    _ = b.Property<string>("TabanRol").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("Ad")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("RolTanimlari", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.RolYetki", b =>
				{
					_ = b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
					_ = b.Property<string>("Rol").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
					_ = b.Property<Guid?>("RolTanimiId").HasColumnType("uuid");
					_ = b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
					_ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
					_ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
					_ = b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
					_ = b.Property<string>("YetkiKodu").IsRequired().HasMaxLength(120).HasColumnType("character varying(120)");
					_ = b.HasKey("Id");
					_ = b.HasIndex("RolTanimiId");
					_ = b.HasIndex("RowIsActive", "RowIsDeleted");
					_ = b.HasIndex("Rol", "RolTanimiId", "YetkiKodu")
						.IsUnique();
					_ = b.ToTable("RolYetkileri", "restoran");
				});

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Salon", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
                    _ = b.Property<string>("Kod").IsRequired().HasMaxLength(6).HasColumnType("character varying(6)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<short>("Sira").HasColumnType("smallint");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("Ad")
                        .IsUnique();

                    _ = b.HasIndex("Kod")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("Salonlar", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokHareket", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Aciklama").HasMaxLength(255).HasColumnType("character varying(255)");
                    _ = b.Property<System.Guid?>("AdisyonKalemId").HasColumnType("uuid");
                    _ = b.Property<decimal>("BirimFiyat").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<string>("HareketTipi").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<string>("Kaynak").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<decimal>("Miktar").HasPrecision(12, 3).HasColumnType("numeric(12,3)");
                    _ = b.Property<decimal>("OncekiMiktar").HasPrecision(12, 3).HasColumnType("numeric(12,3)");
                    _ = b.Property<System.Guid>("PersonelId").HasColumnType("uuid");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<decimal>("SonrakiMiktar").HasPrecision(12, 3).HasColumnType("numeric(12,3)");
                    _ = b.Property<System.Guid>("StokKalemId").HasColumnType("uuid");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<System.Guid?>("TedarikciId").HasColumnType("uuid");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("AdisyonKalemId");

                    _ = b.HasIndex("PersonelId");

                    _ = b.HasIndex("TedarikciId");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.HasIndex("StokKalemId", "RowCreatedDate");

                    _ = b.ToTable("StokHareketleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokKalem", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(150).HasColumnType("character varying(150)");
                    _ = b.Property<string>("Birim").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<decimal>("KritikSeviye").HasPrecision(12, 3).HasColumnType("numeric(12,3)");
                    _ = b.Property<decimal>("MevcutMiktar").HasPrecision(12, 3).HasColumnType("numeric(12,3)");
                    _ = b.Property<int>("PaketIciAdet").HasColumnType("integer");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<decimal>("SonAlisFiyati").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<int>("Versiyon").IsConcurrencyToken().HasColumnType("integer");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("Ad")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("StokKalemleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Sube", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(100).HasColumnType("character varying(100)");
                    _ = b.Property<string>("Adres").HasMaxLength(250).HasColumnType("character varying(250)");
                    _ = b.Property<string>("Kod").IsRequired().HasMaxLength(10).HasColumnType("character varying(10)");
                    _ = b.Property<string>("LisansAnahtari").HasMaxLength(512).HasColumnType("character varying(512)");
                    _ = b.Property<bool>("MerkezMi").HasColumnType("boolean");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("SunucuSlug").HasColumnType("text");
                    _ = b.Property<string>("Telefon").HasMaxLength(30).HasColumnType("character varying(30)");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("Ad")
                        .IsUnique();

                    _ = b.HasIndex("Kod")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("Subeler", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.SubeUrunFiyat", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<decimal>("Fiyat").HasPrecision(18, 2).HasColumnType("numeric(18,2)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<System.Guid>("UrunId").HasColumnType("uuid");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("UrunId");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.HasIndex("SubeId", "UrunId")
                        .IsUnique()
                        .HasFilter("\"RowIsDeleted\" = false");

                    _ = b.ToTable("SubeUrunFiyatlari", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.TartiAyari", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
                    _ = b.Property<string>("Adres").HasMaxLength(120).HasColumnType("character varying(120)");
                    _ = b.Property<int>("AgirlikBoleni").HasColumnType("integer");
                    _ = b.Property<string>("AgirlikOneki").IsRequired().HasMaxLength(3).HasColumnType("character varying(3)");
                    _ = b.Property<int>("FiyatBoleni").HasColumnType("integer");
                    _ = b.Property<string>("FiyatOneki").IsRequired().HasMaxLength(3).HasColumnType("character varying(3)");
                    _ = b.Property<string>("Marka").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<short>("PluHaneSayisi").HasColumnType("smallint");
                    _ = b.Property<int>("Port").HasColumnType("integer");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("VarsayilanMi").HasColumnType("boolean");
                    _ = b.Property<short>("VeriHaneSayisi").HasColumnType("smallint");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("Ad")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("TartiAyarlari", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Tedarikci", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(150).HasColumnType("character varying(150)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("Telefon").HasMaxLength(20).HasColumnType("character varying(20)");
                    _ = b.Property<string>("VergiNo").HasMaxLength(20).HasColumnType("character varying(20)");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("Ad")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("Tedarikciler", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Teslimat", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<System.Guid?>("AdisyonId").HasColumnType("uuid");
                    _ = b.Property<DateTime?>("AtamaTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<string>("BasarisizlikNedeni").HasMaxLength(200).HasColumnType("character varying(200)");
                    _ = b.Property<System.Nullable<double>>("Boylam").HasColumnType("double precision");
                    _ = b.Property<string>("Durum").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<System.Nullable<double>>("Enlem").HasColumnType("double precision");
                    _ = b.Property<string>("Kaynak").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<System.Guid?>("KuryeId").HasColumnType("uuid");
                    _ = b.Property<int?>("MesafeMetre").HasColumnType("integer");
                    _ = b.Property<string>("MusteriAdi").HasMaxLength(120).HasColumnType("character varying(120)");
                    _ = b.Property<string>("MusteriAdres").HasMaxLength(400).HasColumnType("character varying(400)");
                    _ = b.Property<string>("MusteriTelefon").HasMaxLength(24).HasColumnType("character varying(24)");
                    _ = b.Property<string>("Not").HasMaxLength(300).HasColumnType("character varying(300)");
                    _ = b.Property<Guid?>("OdemeTipiId").HasColumnType("uuid");
                    _ = b.Property<System.DateTime>("OlusturmaTarihiUtc").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("OnOdemeliMi").HasColumnType("boolean");
                    _ = b.Property<bool>("OtomatikAtandiMi").HasColumnType("boolean");
                    _ = b.Property<System.Guid?>("PazarYeriSiparisId").HasColumnType("uuid");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<int?>("TahminiSureDk").HasColumnType("integer");
                    _ = b.Property<decimal>("TahsilatTutari").HasPrecision(12, 2).HasColumnType("numeric(12,2)");
                    _ = b.Property<DateTime?>("TeslimTarihi").HasColumnType("timestamp without time zone");
                    _ = b.Property<long>("TeslimatNo").ValueGeneratedOnAdd().HasColumnType("bigint");

                    _ = Microsoft.EntityFrameworkCore.NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("TeslimatNo"));

                    _ = b.Property<DateTime?>("YolaCikisTarihi").HasColumnType("timestamp without time zone");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("AdisyonId")
                        .IsUnique()
                        .HasFilter("\"AdisyonId\" is not null and \"RowIsDeleted\" = false");

                    _ = b.HasIndex("KuryeId");

                    _ = b.HasIndex("OdemeTipiId");

                    _ = b.HasIndex("PazarYeriSiparisId")
                        .IsUnique()
                        .HasFilter("\"PazarYeriSiparisId\" is not null and \"RowIsDeleted\" = false");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.HasIndex("SubeId", "Durum");

                    _ = b.HasIndex("SubeId", "KuryeId", "Durum");

                    _ = b.ToTable("Teslimatlar", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.TeslimatOdeme", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<System.Guid?>("AdisyonOdemeId").HasColumnType("uuid");
                    _ = b.Property<System.Guid>("OdemeTipiId").HasColumnType("uuid");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<System.Guid>("TeslimatId").HasColumnType("uuid");
                    _ = b.Property<decimal>("Tutar").HasPrecision(12, 2).HasColumnType("numeric(12,2)");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("OdemeTipiId");

                    _ = b.HasIndex("TeslimatId");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("TeslimatOdemeleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Urun", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Aciklama").HasMaxLength(500).HasColumnType("character varying(500)");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(150).HasColumnType("character varying(150)");

                    _ = b.Property<string>("Alerjenler")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasMaxLength(200)
                        .HasColumnType("character varying(200)")
                        .HasDefaultValue("");

                    _ = b.Property<string>("Barkod").HasMaxLength(32).HasColumnType("character varying(32)");
                    _ = b.Property<decimal>("Fiyat").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<byte[]>("Foto").HasColumnType("bytea");
                    _ = b.Property<bool>("FotoSadeceQrMenude").HasColumnType("boolean");
                    _ = b.Property<short>("HazirlikSuresiDk").HasColumnType("smallint");
                    _ = b.Property<bool>("HizliSatistaGorunur").HasColumnType("boolean");
                    _ = b.Property<System.Nullable<int>>("Kalori").HasColumnType("integer");
                    _ = b.Property<System.Guid>("KategoriId").HasColumnType("uuid");
                    _ = b.Property<System.Guid?>("KdsIstasyonId").HasColumnType("uuid");
                    _ = b.Property<decimal>("KdvOrani").HasPrecision(5, 2).HasColumnType("numeric(5,2)");

                    _ = b.Property<bool>("MutfaktaGosterilsin")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(true);

                    _ = b.Property<string>("RenkKodu").HasMaxLength(9).HasColumnType("character varying(9)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");

                    _ = b.Property<string>("SatisBirimi")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)")
                        .HasDefaultValue("Adet");

                    _ = b.Property<short>("Sira").HasColumnType("smallint");
                    _ = b.Property<string>("TartiPlu").HasMaxLength(10).HasColumnType("character varying(10)");
                    _ = b.Property<string>("UrunKodu").IsRequired().HasMaxLength(30).HasColumnType("character varying(30)");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("Barkod")
                        .IsUnique()
                        .HasFilter("\"Barkod\" IS NOT NULL");

                    _ = b.HasIndex("KategoriId");

                    _ = b.HasIndex("KdsIstasyonId");

                    _ = b.HasIndex("TartiPlu")
                        .IsUnique()
                        .HasFilter("\"TartiPlu\" IS NOT NULL");

                    _ = b.HasIndex("UrunKodu")
                        .IsUnique();

                    _ = b.HasIndex("HizliSatistaGorunur", "Sira");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("Urunler", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunKategori", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
                    _ = b.Property<byte[]>("Foto").HasColumnType("bytea");
                    _ = b.Property<bool>("FotoSadeceQrMenude").HasColumnType("boolean");
                    _ = b.Property<string>("KodAyraci").HasColumnType("text");
                    _ = b.Property<short>("KodBasamak").HasColumnType("smallint");
                    _ = b.Property<string>("KodOneki").HasColumnType("text");

                    _ = b.Property<string>("RenkKodu")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasMaxLength(7)
                        .HasColumnType("character varying(7)")
                        .HasDefaultValue("#607D8B");

                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<short>("Sira").HasColumnType("smallint");
                    _ = b.Property<int>("SonrakiKodDegeri").HasColumnType("integer");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("Ad")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("UrunKategorileri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunRecete", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Birim").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<decimal>("Miktar").HasPrecision(12, 3).HasColumnType("numeric(12,3)");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("StokKalemId").HasColumnType("uuid");
                    _ = b.Property<System.Guid>("UrunId").HasColumnType("uuid");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("StokKalemId");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.HasIndex("UrunId", "StokKalemId")
                        .IsUnique();

                    _ = b.ToTable("UrunReceteleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenek", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
                    _ = b.Property<decimal>("EkFiyat").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
                    _ = b.Property<System.Guid>("GrupId").HasColumnType("uuid");
                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<short>("Sira").HasColumnType("smallint");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("GrupId", "Ad")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("UrunSecenekleri", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
                    _ = b.Property<bool>("CokluSecim").HasColumnType("boolean");

                    _ = b.Property<short>("EnAzSecim")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValue((short)0);

                    _ = b.Property<short>("EnCokSecim")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValue((short)0);

                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<short>("Sira").HasColumnType("smallint");
                    _ = b.Property<System.Guid>("UrunId").HasColumnType("uuid");
                    _ = b.Property<bool>("Zorunlu").HasColumnType("boolean");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.HasIndex("UrunId", "Ad")
                        .IsUnique();

                    _ = b.ToTable("UrunSecenekGruplari", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Yazici", b =>
                {
                    _ = b.Property<System.Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
                    _ = b.Property<string>("Ad").IsRequired().HasMaxLength(50).HasColumnType("character varying(50)");
                    _ = b.Property<string>("Adres").IsRequired().HasMaxLength(150).HasColumnType("character varying(150)");
                    _ = b.Property<string>("AltBilgi").HasMaxLength(200).HasColumnType("character varying(200)");

                    _ = b.Property<short>("KarakterGenisligi")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValue((short)48);

                    _ = b.Property<bool>("OtomatikMutfakFisi").HasColumnType("boolean");

                    _ = b.Property<int>("Port")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasDefaultValue(9100);

                    _ = b.Property<System.DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<bool>("RowIsActive").HasColumnType("boolean");
                    _ = b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
                    _ = b.Property<System.DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
                    _ = b.Property<System.Guid>("SubeId").HasColumnType("uuid");
                    _ = b.Property<string>("Tip").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
                    _ = b.Property<string>("UstBilgi").HasMaxLength(200).HasColumnType("character varying(200)");
                    _ = b.Property<bool>("VarsayilanMi").HasColumnType("boolean");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("Ad")
                        .IsUnique();

                    _ = b.HasIndex("RowIsActive", "RowIsDeleted");

                    _ = b.ToTable("Yazicilar", "restoran");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AcanPersonel").WithMany().HasForeignKey("AcanPersonelId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "IadeKaynakAdisyon").WithMany().HasForeignKey("IadeKaynakAdisyonId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.KasaOturum", "KasaOturum").WithMany("Adisyonlar").HasForeignKey("KasaOturumId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa").WithMany().HasForeignKey("MasaId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                    _ = b.Navigation("AcanPersonel");
                    _ = b.Navigation("IadeKaynakAdisyon");
                    _ = b.Navigation("KasaOturum");
                    _ = b.Navigation("Masa");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon").WithMany("Kalemler").HasForeignKey("AdisyonId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "EkleyenPersonel").WithMany().HasForeignKey("EkleyenPersonelId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "IadeKaynakKalem").WithMany().HasForeignKey("IadeKaynakKalemId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun").WithMany().HasForeignKey("UrunId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.Navigation("Adisyon");
                    _ = b.Navigation("EkleyenPersonel");
                    _ = b.Navigation("IadeKaynakKalem");
                    _ = b.Navigation("Urun");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalemSecenek", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem").WithMany("Secenekler").HasForeignKey("AdisyonKalemId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.UrunSecenek", "UrunSecenek").WithMany().HasForeignKey("UrunSecenekId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.Navigation("AdisyonKalem");
                    _ = b.Navigation("UrunSecenek");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonMasa", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon").WithMany("Masalar").HasForeignKey("AdisyonId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa").WithMany().HasForeignKey("MasaId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.Navigation("Adisyon");
                    _ = b.Navigation("Masa");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Cari", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.MusteriTuru", "MusteriTuru").WithMany("Cariler").HasForeignKey("MusteriTuruId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                    _ = b.Navigation("MusteriTuru");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.CariHareket", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon").WithMany().HasForeignKey("AdisyonId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Cari", "Cari").WithMany().HasForeignKey("CariId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Odeme", "Odeme").WithMany().HasForeignKey("OdemeId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi").WithMany().HasForeignKey("OdemeTipiId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel").WithMany().HasForeignKey("PersonelId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.Navigation("Adisyon");
                    _ = b.Navigation("Cari");
                    _ = b.Navigation("Odeme");
                    _ = b.Navigation("OdemeTipi");
                    _ = b.Navigation("Personel");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KasaOturum", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AcanPersonel").WithMany().HasForeignKey("AcanPersonelId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "KapatanPersonel").WithMany().HasForeignKey("KapatanPersonelId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                    _ = b.Navigation("AcanPersonel");
                    _ = b.Navigation("KapatanPersonel");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsIstasyon", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Yazici", "Yazici").WithMany().HasForeignKey("YaziciId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
                    _ = b.Navigation("Yazici");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsKuyruk", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem").WithOne("KdsKuyruk").HasForeignKey("Mellanex.Restoran.Domain.Entities.KdsKuyruk", "AdisyonKalemId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "HazirlayanPersonel").WithMany().HasForeignKey("HazirlayanPersonelId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.KdsIstasyon", "Istasyon").WithMany().HasForeignKey("IstasyonId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.Navigation("AdisyonKalem");
                    _ = b.Navigation("HazirlayanPersonel");
                    _ = b.Navigation("Istasyon");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KisiselKategori", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel").WithMany().HasForeignKey("PersonelId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.Navigation("Personel");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KisiselKategoriUrun", b =>
				{
					_ = b.HasOne("Mellanex.Restoran.Domain.Entities.KisiselKategori", "KisiselKategori").WithMany("Urunler").HasForeignKey("KisiselKategoriId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
					_ = b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun").WithMany().HasForeignKey("UrunId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
					_ = b.Navigation("KisiselKategori");
					_ = b.Navigation("Urun");
				});

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Kurye", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel").WithMany().HasForeignKey("PersonelId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.Navigation("Personel");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KuryeKonumKaydi", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Kurye", "Kurye").WithMany().HasForeignKey("KuryeId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.Navigation("Kurye");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Masa", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Salon", "Salon").WithMany("Masalar").HasForeignKey("SalonId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.Navigation("Salon");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon").WithMany("Odemeler").HasForeignKey("AdisyonId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AlanPersonel").WithMany().HasForeignKey("AlanPersonelId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Cari", "Cari").WithMany().HasForeignKey("CariId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi").WithMany().HasForeignKey("OdemeTipiId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.Navigation("Adisyon");
                    _ = b.Navigation("AlanPersonel");
                    _ = b.Navigation("Cari");
                    _ = b.Navigation("OdemeTipi");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeKalem", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem").WithMany("OdemeKalemleri").HasForeignKey("AdisyonKalemId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Odeme", "Odeme").WithMany("Kalemler").HasForeignKey("OdemeId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.Navigation("AdisyonKalem");
                    _ = b.Navigation("Odeme");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeTipiParametresi", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi").WithMany("Parametreler").HasForeignKey("OdemeTipiId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.Navigation("OdemeTipi");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Personel", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.RolTanimi", "RolTanimi").WithMany("Personeller").HasForeignKey("RolTanimiId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                    _ = b.Navigation("RolTanimi");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PersonelArayuzTercihi", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel").WithMany().HasForeignKey("PersonelId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.Navigation("Personel");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PersonelOturum", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Cihaz", "Cihaz").WithMany("Oturumlar").HasForeignKey("CihazId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel").WithMany().HasForeignKey("PersonelId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.Navigation("Cihaz");
                    _ = b.Navigation("Personel");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrMenuAyar", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Sube", "Sube").WithMany().HasForeignKey("SubeId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.Navigation("Sube");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrMenuUrunu", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Sube", "Sube").WithMany().HasForeignKey("SubeId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun").WithMany().HasForeignKey("UrunId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.Navigation("Sube");
                    _ = b.Navigation("Urun");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrSiparis", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon").WithMany().HasForeignKey("AdisyonId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa").WithMany().HasForeignKey("MasaId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
                    _ = b.Navigation("Adisyon");
                    _ = b.Navigation("Masa");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.RolYetki", b =>
				{
					_ = b.HasOne("Mellanex.Restoran.Domain.Entities.RolTanimi", "RolTanimi").WithMany("Yetkiler").HasForeignKey("RolTanimiId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
					_ = b.Navigation("RolTanimi");
				});

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokHareket", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem").WithMany().HasForeignKey("AdisyonKalemId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel").WithMany().HasForeignKey("PersonelId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.StokKalem", "StokKalem").WithMany().HasForeignKey("StokKalemId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Tedarikci", "Tedarikci").WithMany().HasForeignKey("TedarikciId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                    _ = b.Navigation("AdisyonKalem");
                    _ = b.Navigation("Personel");
                    _ = b.Navigation("StokKalem");
                    _ = b.Navigation("Tedarikci");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.SubeUrunFiyat", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Sube", "Sube").WithMany().HasForeignKey("SubeId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun").WithMany().HasForeignKey("UrunId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.Navigation("Sube");
                    _ = b.Navigation("Urun");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Teslimat", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon").WithMany().HasForeignKey("AdisyonId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Kurye", "Kurye").WithMany("Teslimatlar").HasForeignKey("KuryeId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi").WithMany().HasForeignKey("OdemeTipiId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.PazarYeriSiparis", "PazarYeriSiparis").WithMany().HasForeignKey("PazarYeriSiparisId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
                    _ = b.Navigation("Adisyon");
                    _ = b.Navigation("Kurye");
                    _ = b.Navigation("OdemeTipi");
                    _ = b.Navigation("PazarYeriSiparis");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.TeslimatOdeme", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi").WithMany().HasForeignKey("OdemeTipiId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Teslimat", "Teslimat").WithMany("Odemeler").HasForeignKey("TeslimatId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.Navigation("OdemeTipi");
                    _ = b.Navigation("Teslimat");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Urun", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.UrunKategori", "Kategori").WithMany("Urunler").HasForeignKey("KategoriId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.KdsIstasyon", "KdsIstasyon").WithMany("Urunler").HasForeignKey("KdsIstasyonId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                    _ = b.Navigation("Kategori");
                    _ = b.Navigation("KdsIstasyon");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunRecete", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.StokKalem", "StokKalem").WithMany().HasForeignKey("StokKalemId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict).IsRequired();
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun").WithMany("ReceteKalemleri").HasForeignKey("UrunId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.Navigation("StokKalem");
                    _ = b.Navigation("Urun");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenek", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", "Grup").WithMany("Secenekler").HasForeignKey("GrupId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.Navigation("Grup");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", b =>
                {
                    _ = b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun").WithMany("SecenekGruplari").HasForeignKey("UrunId").OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade).IsRequired();
                    _ = b.Navigation("Urun");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    _ = b.Navigation("Kalemler");
                    _ = b.Navigation("Masalar");
                    _ = b.Navigation("Odemeler");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
                {
                    _ = b.Navigation("KdsKuyruk");
                    _ = b.Navigation("OdemeKalemleri");
                    _ = b.Navigation("Secenekler");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Cihaz", b =>
                {
                    _ = b.Navigation("Oturumlar");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KasaOturum", b =>
                {
                    _ = b.Navigation("Adisyonlar");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsIstasyon", b =>
                {
                    _ = b.Navigation("Urunler");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KisiselKategori", b =>
                {
                    _ = b.Navigation("Urunler");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Kurye", b =>
                {
                    _ = b.Navigation("Teslimatlar");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.MusteriTuru", b =>
                {
                    _ = b.Navigation("Cariler");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
                {
                    _ = b.Navigation("Kalemler");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeTipi", b =>
                {
                    _ = b.Navigation("Parametreler");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.RolTanimi", b =>
                {
                    _ = b.Navigation("Personeller");
                    _ = b.Navigation("Yetkiler");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Salon", b =>
                {
                    _ = b.Navigation("Masalar");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Teslimat", b =>
                {
                    _ = b.Navigation("Odemeler");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Urun", b =>
                {
                    _ = b.Navigation("ReceteKalemleri");
                    _ = b.Navigation("SecenekGruplari");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunKategori", b =>
                {
                    _ = b.Navigation("Urunler");
                });

            _ = modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", b =>
                {
                    _ = b.Navigation("Secenekler");
                });
        }
    }
}
