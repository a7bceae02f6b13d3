using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260818180647_CariHesapHareketleri")]
    partial class CariHesapHareketleri
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Snapshot of the full model after this migration, used by EF Core to compute the next
            // migration. Default schema "restoran" matches the explicit schema on every table. 63
            // is the PostgreSQL identifier length limit, and longer generated names get shortened
            // to fit it.
            modelBuilder
                .HasDefaultSchema("restoran")
                .HasAnnotation("ProductVersion", "8.0.10")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Integer keys default to identity columns generated "by default", which still accept
            // explicit values. AdisyonNo and Sira override this with "always".
            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            // Audit rows carry no soft-delete flags and no foreign keys. RecordId and UserId are
            // plain uuids with no constraint.
            modelBuilder.Entity("Mellanex.Library.Domain.Entities.Audit", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Action")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("CustomerId")
                        .HasColumnType("text");

                    b.Property<string>("IpAddress")
                        .HasColumnType("text");

                    b.Property<string>("NewValues")
                        .HasColumnType("text");

                    b.Property<string>("OldValues")
                        .HasColumnType("text");

                    b.Property<Guid>("RecordId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("TableName")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<DateTime?>("TransactionCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("TransactionUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<Guid>("UserId")
                        .HasColumnType("uuid");

                    b.Property<string>("Username")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToTable("Audits", "restoran");
                });

            // Bill entity. Money columns are numeric(14,2), which allows up to 12 integer digits:
            // the largest value is 999,999,999,999.99.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AcanPersonelId")
                        .HasColumnType("uuid");

                    b.Property<string>("Aciklama")
                        .HasMaxLength(500)
                        .HasColumnType("character varying(500)");

                    b.Property<DateTime>("AcilisTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("AdisyonNo")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    // Identity ALWAYS: PostgreSQL rejects explicit inserts into AdisyonNo unless
                    // OVERRIDING SYSTEM VALUE is used. Numbers come only from the sequence.
                    NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("AdisyonNo"));

                    b.Property<decimal>("AraToplam")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<string>("Durum")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<decimal>("GenelToplam")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<Guid?>("IadeKaynakAdisyonId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("IndirimTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<DateTime?>("KapanisTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<Guid>("KasaOturumId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("KdvTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<Guid?>("MasaId")
                        .HasColumnType("uuid");

                    b.Property<short>("MisafirSayisi")
                        .HasColumnType("smallint");

                    b.Property<string>("MusteriAdi")
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.Property<string>("MusteriAdres")
                        .HasMaxLength(500)
                        .HasColumnType("character varying(500)");

                    b.Property<string>("MusteriTelefon")
                        .HasMaxLength(20)
                        .HasColumnType("character varying(20)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("SatisTipi")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    // Concurrency token. An update whose Versiyon no longer matches the stored
                    // value affects no rows, and EF Core raises a concurrency exception.
                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("AcanPersonelId");

                    // Bill numbers are unique across all rows, deleted ones included.
                    b.HasIndex("AdisyonNo")
                        .IsUnique();

                    b.HasIndex("IadeKaynakAdisyonId");

                    b.HasIndex("KasaOturumId");

                    // Partial unique index: a table (MasaId) can have at most one bill whose Durum
                    // is 'Acik' and that is not soft-deleted. Closed or deleted bills do not
                    // count, and null MasaId rows never conflict.
                    b.HasIndex("MasaId")
                        .IsUnique()
                        .HasFilter("\"Durum\" = 'Acik' AND \"RowIsDeleted\" = false");

                    b.HasIndex("MusteriTelefon");

                    // Durum comes first, so this index serves queries by status, optionally
                    // narrowed or ordered by closing time.
                    b.HasIndex("Durum", "KapanisTarihi");

                    b.HasIndex("Durum", "MasaId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Adisyonlar", "restoran");
                });

            // Bill line. Miktar is numeric(12,3), so quantities keep three decimals, for example
            // 0.250.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AdisyonId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("BirimFiyat")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<string>("Durum")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<Guid>("EkleyenPersonelId")
                        .HasColumnType("uuid");

                    b.Property<Guid?>("IadeKaynakKalemId")
                        .HasColumnType("uuid");

                    b.Property<string>("IptalIkramNedeni")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    // numeric(5,2) holds rates up to 999.99.
                    b.Property<decimal>("KdvOrani")
                        .HasPrecision(5, 2)
                        .HasColumnType("numeric(5,2)");

                    b.Property<decimal>("Miktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    // The database default is false. Because of ValueGeneratedOnAdd, EF Core omits
                    // a CLR false on insert and lets the default apply.
                    b.Property<bool>("MutfagaGonderildi")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(false);

                    b.Property<string>("MutfakNotu")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<decimal>("SatirToplam")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<decimal>("SecenekEkFiyat")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<Guid>("UrunId")
                        .HasColumnType("uuid");

                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("AdisyonId");

                    b.HasIndex("EkleyenPersonelId");

                    b.HasIndex("IadeKaynakKalemId");

                    b.HasIndex("UrunId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("AdisyonKalemleri", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalemSecenek", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AdisyonKalemId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("EkFiyat")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<Guid>("UrunSecenekId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("UrunSecenekId");

                    // A line can hold a given option only once.
                    b.HasIndex("AdisyonKalemId", "UrunSecenekId")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("AdisyonKalemSecenekleri", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonMasa", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AdisyonId")
                        .HasColumnType("uuid");

                    b.Property<bool>("AnaMasaMi")
                        .HasColumnType("boolean");

                    b.Property<Guid>("MasaId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("AdisyonId");

                    // Partial unique index: a table can belong to only one active, non-deleted
                    // bill link at a time. Deactivated or deleted links free the table.
                    b.HasIndex("MasaId")
                        .IsUnique()
                        .HasFilter("\"RowIsActive\" = true AND \"RowIsDeleted\" = false");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("AdisyonMasalari", "restoran");
                });

            // Customer account. Tur and Telefon are both required.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Cari", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.Property<string>("Adres")
                        .HasMaxLength(500)
                        .HasColumnType("character varying(500)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Telefon")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("character varying(20)");

                    b.Property<string>("Tur")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.HasKey("Id");

                    b.HasIndex("Ad");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // Partial unique index: among non-deleted accounts, the pair of type and phone
                    // must be unique. A soft-deleted account releases its phone for reuse.
                    b.HasIndex("Tur", "Telefon")
                        .IsUnique()
                        .HasFilter("\"RowIsDeleted\" = false");

                    b.ToTable("Cariler", "restoran");
                });

            // Ledger movement entity. It must stay identical to the table created in Up, or the
            // next migration will try to reconcile the difference.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.CariHareket", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Aciklama")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<Guid?>("AdisyonId")
                        .HasColumnType("uuid");

                    b.Property<Guid>("CariId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("HareketTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<Guid?>("KasaOturumId")
                        .HasColumnType("uuid");

                    b.Property<Guid?>("OdemeId")
                        .HasColumnType("uuid");

                    b.Property<Guid?>("OdemeTipiId")
                        .HasColumnType("uuid");

                    b.Property<Guid>("PersonelId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    // Stored as non-Unicode varchar(40). Its values are presumably string forms of
                    // an enum, but only the length and nullability are fixed here.
                    b.Property<string>("Tur")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    // Amount with two decimals. Its sign convention is not enforced by the schema.
                    b.Property<decimal>("Tutar")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.HasKey("Id");

                    b.HasIndex("AdisyonId");

                    b.HasIndex("OdemeId");

                    b.HasIndex("OdemeTipiId");

                    b.HasIndex("PersonelId");

                    // Matches IX_CariHareketleri_CariId_HareketTarihi. No separate single-column
                    // CariId index exists because this one leads with CariId.
                    b.HasIndex("CariId", "HareketTarihi");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("CariHareketleri", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KasaOturum", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AcanPersonelId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("AcilisTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<decimal>("AcilisTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<string>("Durum")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<DateTime?>("KapanisTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<Guid?>("KapatanPersonelId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    // Null until a count is entered, unlike the required AcilisTutari.
                    b.Property<decimal?>("SayilanKapanisTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.HasKey("Id");

                    b.HasIndex("AcanPersonelId");

                    b.HasIndex("Durum");

                    b.HasIndex("KapatanPersonelId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("KasaOturumlari", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsIstasyon", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.Property<bool>("EkranVarMi")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("KdsIstasyonlari", "restoran");
                });

            // KDS queue entry, one per bill line. Versiyon guards concurrent status changes.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsKuyruk", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AdisyonKalemId")
                        .HasColumnType("uuid");

                    b.Property<string>("Durum")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<DateTime?>("HazirTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("HazirlamayaBaslamaTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<Guid?>("HazirlayanPersonelId")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IstasyonId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("KuyrugaGirisTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<short>("Oncelik")
                        .HasColumnType("smallint");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("TeslimTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    // Unique: a bill line can enter the queue at most once.
                    b.HasIndex("AdisyonKalemId")
                        .IsUnique();

                    b.HasIndex("HazirlayanPersonelId");

                    b.HasIndex("KuyrugaGirisTarihi");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // Leading columns match a station's queue filtered by status, then ordered by
                    // priority and entry time.
                    b.HasIndex("IstasyonId", "Durum", "Oncelik", "KuyrugaGirisTarihi");

                    b.ToTable("KdsKuyruklari", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Masa", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<short>("Kapasite")
                        .HasColumnType("smallint");

                    b.Property<string>("MasaNo")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("character varying(20)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<Guid>("SalonId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // Table numbers are unique within a hall, not globally.
                    b.HasIndex("SalonId", "MasaNo")
                        .IsUnique();

                    b.ToTable("Masalar", "restoran");
                });

            // Payment. CariId is the optional account link added by this migration.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Aciklama")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<Guid>("AdisyonId")
                        .HasColumnType("uuid");

                    b.Property<Guid>("AlanPersonelId")
                        .HasColumnType("uuid");

                    // Null for payments not taken for an account. This is the only nullable
                    // foreign key on the payment row.
                    b.Property<Guid?>("CariId")
                        .HasColumnType("uuid");

                    b.Property<string>("IptalNedeni")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<Guid>("OdemeTipiId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("OdenenTutar")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<decimal>("ParaUstu")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<decimal>("Tutar")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.HasKey("Id");

                    b.HasIndex("AdisyonId");

                    b.HasIndex("AlanPersonelId");

                    b.HasIndex("CariId");

                    b.HasIndex("OdemeTipiId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Odemeler", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeKalem", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AdisyonKalemId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("Miktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    b.Property<Guid>("OdemeId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<decimal>("Tutar")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.HasKey("Id");

                    b.HasIndex("AdisyonKalemId");

                    b.HasIndex("OdemeId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("OdemeKalemleri", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeTipi", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Defaults to false at the database when EF Core sends no value. It marks the
                    // payment type as account-based.
                    b.Property<bool>("CariMi")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(false);

                    // Defaults to true, so new payment types count toward the cash drawer unless
                    // set otherwise.
                    b.Property<bool>("KasayaGirer")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(true);

                    b.Property<bool>("NakitMi")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("OdemeTipleri", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OlayKuyrugu", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AgregaId")
                        .HasColumnType("uuid");

                    b.Property<string>("AgregaTipi")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<DateTime?>("IslenmeTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Kanal")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<string>("OlayTipi")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    // Event sequence number, generated ALWAYS by the database and unique. It gives
                    // a total insertion order.
                    b.Property<long>("Sira")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("Sira"));

                    // Stored as jsonb, so PostgreSQL validates it as JSON on insert.
                    b.Property<string>("Veri")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.HasIndex("IslenmeTarihi");

                    b.HasIndex("Sira")
                        .IsUnique();

                    // Serves reading one channel's events in sequence order.
                    b.HasIndex("Kanal", "Sira");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // Serves replaying one aggregate's events in order.
                    b.HasIndex("AgregaTipi", "AgregaId", "Sira");

                    b.ToTable("OlayKuyruklari", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PazarYeriAyar", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("ApiAnahtari")
                        .IsRequired()
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<string>("ApiSifresi")
                        .IsRequired()
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<string>("MagazaId")
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<string>("Platform")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("SaticiId")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<DateTime?>("SonSenkronTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("WebhookGizliAnahtari")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<string>("YetkiliEposta")
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.HasKey("Id");

                    // At most one settings row per platform, deleted rows included.
                    b.HasIndex("Platform")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("PazarYeriAyarlari", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PazarYeriSiparis", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Durum")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<string>("HamVeri")
                        .HasColumnType("text");

                    b.Property<string>("KalemOzeti")
                        .IsRequired()
                        .HasMaxLength(2000)
                        .HasColumnType("character varying(2000)");

                    b.Property<string>("KaynakUygulama")
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("MusteriAdi")
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.Property<string>("MusteriNotu")
                        .HasMaxLength(500)
                        .HasColumnType("character varying(500)");

                    b.Property<string>("MusteriTelefonu")
                        .HasMaxLength(30)
                        .HasColumnType("character varying(30)");

                    b.Property<string>("OdemeYontemi")
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<string>("PaketId")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<string>("Platform")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("SiparisNo")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<DateTime>("SiparisTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("TeslimatAdresi")
                        .HasMaxLength(1000)
                        .HasColumnType("character varying(1000)");

                    b.Property<string>("TeslimatModeli")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<decimal>("TeslimatTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<decimal>("ToplamTutar")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("Durum");

                    // Unique per platform and package id, so the same incoming order cannot be
                    // stored twice, even soft-deleted.
                    b.HasIndex("Platform", "PaketId")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("PazarYeriSiparisleri", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Personel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.Property<Guid>("AuthUserId")
                        .HasColumnType("uuid");

                    b.Property<string>("FcmToken")
                        .HasColumnType("text");

                    b.Property<string>("KullaniciAdi")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<string>("PersonelKodu")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("character varying(20)");

                    b.Property<string>("PinHash")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<string>("Rol")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Soyad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.HasKey("Id");

                    // Each staff row maps to exactly one auth user, and vice versa.
                    b.HasIndex("AuthUserId")
                        .IsUnique();

                    b.HasIndex("PersonelKodu")
                        .IsUnique();

                    b.HasIndex("Rol");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Personeller", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Salon", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Salonlar", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokHareket", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Aciklama")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<Guid?>("AdisyonKalemId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("BirimFiyat")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<string>("HareketTipi")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<string>("Kaynak")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<decimal>("Miktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    b.Property<decimal>("OncekiMiktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    b.Property<Guid>("PersonelId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<decimal>("SonrakiMiktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    b.Property<Guid>("StokKalemId")
                        .HasColumnType("uuid");

                    b.Property<Guid?>("TedarikciId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("AdisyonKalemId");

                    b.HasIndex("PersonelId");

                    b.HasIndex("TedarikciId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // Serves a stock item's movement history in creation order.
                    b.HasIndex("StokKalemId", "RowCreatedDate");

                    b.ToTable("StokHareketleri", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokKalem", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.Property<string>("Birim")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<decimal>("KritikSeviye")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    b.Property<decimal>("MevcutMiktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<decimal>("SonAlisFiyati")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("StokKalemleri", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.TartiAyari", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.Property<string>("Adres")
                        .HasMaxLength(120)
                        .HasColumnType("character varying(120)");

                    b.Property<int>("AgirlikBoleni")
                        .HasColumnType("integer");

                    b.Property<string>("AgirlikOneki")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)");

                    b.Property<int>("FiyatBoleni")
                        .HasColumnType("integer");

                    b.Property<string>("FiyatOneki")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)");

                    b.Property<string>("Marka")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<short>("PluHaneSayisi")
                        .HasColumnType("smallint");

                    b.Property<int>("Port")
                        .HasColumnType("integer");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("VarsayilanMi")
                        .HasColumnType("boolean");

                    b.Property<short>("VeriHaneSayisi")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("TartiAyarlari", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Tedarikci", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Telefon")
                        .HasMaxLength(20)
                        .HasColumnType("character varying(20)");

                    b.Property<string>("VergiNo")
                        .HasMaxLength(20)
                        .HasColumnType("character varying(20)");

                    b.HasKey("Id");

                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Tedarikciler", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Urun", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Aciklama")
                        .HasMaxLength(500)
                        .HasColumnType("character varying(500)");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.Property<string>("Barkod")
                        .HasMaxLength(32)
                        .HasColumnType("character varying(32)");

                    b.Property<decimal>("Fiyat")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<byte[]>("Foto")
                        .HasColumnType("bytea");

                    b.Property<bool>("FotoSadeceQrMenude")
                        .HasColumnType("boolean");

                    b.Property<short>("HazirlikSuresiDk")
                        .HasColumnType("smallint");

                    b.Property<bool>("HizliSatistaGorunur")
                        .HasColumnType("boolean");

                    b.Property<Guid>("KategoriId")
                        .HasColumnType("uuid");

                    b.Property<Guid?>("KdsIstasyonId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("KdvOrani")
                        .HasPrecision(5, 2)
                        .HasColumnType("numeric(5,2)");

                    b.Property<bool>("MutfaktaGosterilsin")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(true);

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("SatisBirimi")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    b.Property<string>("TartiPlu")
                        .HasMaxLength(10)
                        .HasColumnType("character varying(10)");

                    b.Property<string>("UrunKodu")
                        .IsRequired()
                        .HasMaxLength(30)
                        .HasColumnType("character varying(30)");

                    b.HasKey("Id");

                    // Partial unique index: only non-null barcodes must be unique, so any number
                    // of products can have no barcode.
                    b.HasIndex("Barkod")
                        .IsUnique()
                        .HasFilter("\"Barkod\" IS NOT NULL");

                    b.HasIndex("KategoriId");

                    b.HasIndex("KdsIstasyonId");

                    // Same null-excluding uniqueness for scale PLU codes.
                    b.HasIndex("TartiPlu")
                        .IsUnique()
                        .HasFilter("\"TartiPlu\" IS NOT NULL");

                    b.HasIndex("UrunKodu")
                        .IsUnique();

                    b.HasIndex("HizliSatistaGorunur", "Sira");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Urunler", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunKategori", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    // Required, with a database default applied when EF Core sends no value. The
                    // default is seven characters, which fills the varchar(7) limit exactly.
                    b.Property<string>("RenkKodu")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasMaxLength(7)
                        .HasColumnType("character varying(7)")
                        .HasDefaultValue("#607D8B");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("UrunKategorileri", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunRecete", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<decimal>("Miktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<Guid>("StokKalemId")
                        .HasColumnType("uuid");

                    b.Property<Guid>("UrunId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("StokKalemId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // A stock item appears at most once in a product's recipe.
                    b.HasIndex("UrunId", "StokKalemId")
                        .IsUnique();

                    b.ToTable("UrunReceteleri", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenek", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.Property<decimal>("EkFiyat")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<Guid>("GrupId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("GrupId", "Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("UrunSecenekleri", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.Property<bool>("CokluSecim")
                        .HasColumnType("boolean");

                    // Both limits default to 0 at the database.
                    b.Property<short>("EnAzSecim")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValue((short)0);

                    b.Property<short>("EnCokSecim")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValue((short)0);

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    b.Property<Guid>("UrunId")
                        .HasColumnType("uuid");

                    b.Property<bool>("Zorunlu")
                        .HasColumnType("boolean");

                    b.HasKey("Id");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.HasIndex("UrunId", "Ad")
                        .IsUnique();

                    b.ToTable("UrunSecenekGruplari", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Yazici", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("Adres")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.Property<string>("AltBilgi")
                        .HasMaxLength(200)
                        .HasColumnType("character varying(200)");

                    // Default character width 48, used when none is supplied.
                    b.Property<short>("KarakterGenisligi")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValue((short)48);

                    // Default port 9100, used when none is supplied.
                    b.Property<int>("Port")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasDefaultValue(9100);

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Tip")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<string>("UstBilgi")
                        .HasMaxLength(200)
                        .HasColumnType("character varying(200)");

                    b.Property<bool>("VarsayilanMi")
                        .HasColumnType("boolean");

                    b.HasKey("Id");

                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Yazicilar", "restoran");
                });

            // Relationship section. Almost every foreign key is Restrict, so referenced rows
            // cannot be deleted while still in use. Cascade is used only for owned children.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AcanPersonel")
                        .WithMany()
                        .HasForeignKey("AcanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Self reference to the bill being refunded. It is optional, and Restrict
                    // keeps the source bill from being deleted.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "IadeKaynakAdisyon")
                        .WithMany()
                        .HasForeignKey("IadeKaynakAdisyonId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("Mellanex.Restoran.Domain.Entities.KasaOturum", "KasaOturum")
                        .WithMany("Adisyonlar")
                        .HasForeignKey("KasaOturumId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa")
                        .WithMany()
                        .HasForeignKey("MasaId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.Navigation("AcanPersonel");

                    b.Navigation("IadeKaynakAdisyon");

                    b.Navigation("KasaOturum");

                    b.Navigation("Masa");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
                {
                    // Cascade: deleting a bill deletes its lines. The Restrict on
                    // OdemeKalem.AdisyonKalem still blocks this while payment lines reference
                    // those lines.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon")
                        .WithMany("Kalemler")
                        .HasForeignKey("AdisyonId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "EkleyenPersonel")
                        .WithMany()
                        .HasForeignKey("EkleyenPersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "IadeKaynakKalem")
                        .WithMany()
                        .HasForeignKey("IadeKaynakKalemId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun")
                        .WithMany()
                        .HasForeignKey("UrunId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Adisyon");

                    b.Navigation("EkleyenPersonel");

                    b.Navigation("IadeKaynakKalem");

                    b.Navigation("Urun");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalemSecenek", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                        .WithMany("Secenekler")
                        .HasForeignKey("AdisyonKalemId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.UrunSecenek", "UrunSecenek")
                        .WithMany()
                        .HasForeignKey("UrunSecenekId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("AdisyonKalem");

                    b.Navigation("UrunSecenek");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonMasa", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon")
                        .WithMany("Masalar")
                        .HasForeignKey("AdisyonId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa")
                        .WithMany()
                        .HasForeignKey("MasaId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Adisyon");

                    b.Navigation("Masa");
                });

            // Ledger relationships, all Restrict and all without inverse collections. Only CariId
            // and PersonelId are required.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.CariHareket", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon")
                        .WithMany()
                        .HasForeignKey("AdisyonId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Cari", "Cari")
                        .WithMany()
                        .HasForeignKey("CariId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Odeme", "Odeme")
                        .WithMany()
                        .HasForeignKey("OdemeId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi")
                        .WithMany()
                        .HasForeignKey("OdemeTipiId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel")
                        .WithMany()
                        .HasForeignKey("PersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Adisyon");

                    b.Navigation("Cari");

                    b.Navigation("Odeme");

                    b.Navigation("OdemeTipi");

                    b.Navigation("Personel");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KasaOturum", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AcanPersonel")
                        .WithMany()
                        .HasForeignKey("AcanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "KapatanPersonel")
                        .WithMany()
                        .HasForeignKey("KapatanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.Navigation("AcanPersonel");

                    b.Navigation("KapatanPersonel");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsKuyruk", b =>
                {
                    // One-to-one: the unique index on AdisyonKalemId backs it, and deleting a line
                    // cascades to its queue entry.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                        .WithOne("KdsKuyruk")
                        .HasForeignKey("Mellanex.Restoran.Domain.Entities.KdsKuyruk", "AdisyonKalemId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "HazirlayanPersonel")
                        .WithMany()
                        .HasForeignKey("HazirlayanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("Mellanex.Restoran.Domain.Entities.KdsIstasyon", "Istasyon")
                        .WithMany()
                        .HasForeignKey("IstasyonId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("AdisyonKalem");

                    b.Navigation("HazirlayanPersonel");

                    b.Navigation("Istasyon");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Masa", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Salon", "Salon")
                        .WithMany("Masalar")
                        .HasForeignKey("SalonId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Salon");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
                {
                    // Restrict: a bill with payments cannot be deleted, and so cannot cascade away
                    // its lines either.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon")
                        .WithMany("Odemeler")
                        .HasForeignKey("AdisyonId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AlanPersonel")
                        .WithMany()
                        .HasForeignKey("AlanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Optional account link with Restrict. Unlike the ledger, it exposes no
                    // collection on Cari.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Cari", "Cari")
                        .WithMany()
                        .HasForeignKey("CariId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi")
                        .WithMany()
                        .HasForeignKey("OdemeTipiId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Adisyon");

                    b.Navigation("AlanPersonel");

                    b.Navigation("Cari");

                    b.Navigation("OdemeTipi");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeKalem", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                        .WithMany("OdemeKalemleri")
                        .HasForeignKey("AdisyonKalemId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Cascade: deleting a payment removes its line allocations.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Odeme", "Odeme")
                        .WithMany("Kalemler")
                        .HasForeignKey("OdemeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("AdisyonKalem");

                    b.Navigation("Odeme");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokHareket", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                        .WithMany()
                        .HasForeignKey("AdisyonKalemId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel")
                        .WithMany()
                        .HasForeignKey("PersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.StokKalem", "StokKalem")
                        .WithMany()
                        .HasForeignKey("StokKalemId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Tedarikci", "Tedarikci")
                        .WithMany()
                        .HasForeignKey("TedarikciId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.Navigation("AdisyonKalem");

                    b.Navigation("Personel");

                    b.Navigation("StokKalem");

                    b.Navigation("Tedarikci");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Urun", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.UrunKategori", "Kategori")
                        .WithMany("Urunler")
                        .HasForeignKey("KategoriId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.KdsIstasyon", "KdsIstasyon")
                        .WithMany("Urunler")
                        .HasForeignKey("KdsIstasyonId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.Navigation("Kategori");

                    b.Navigation("KdsIstasyon");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunRecete", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.StokKalem", "StokKalem")
                        .WithMany()
                        .HasForeignKey("StokKalemId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Cascade from product to recipe rows and option groups. Options then cascade
                    // from their group.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun")
                        .WithMany("ReceteKalemleri")
                        .HasForeignKey("UrunId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("StokKalem");

                    b.Navigation("Urun");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenek", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", "Grup")
                        .WithMany("Secenekler")
                        .HasForeignKey("GrupId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Grup");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun")
                        .WithMany("SecenekGruplari")
                        .HasForeignKey("UrunId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Urun");
                });

            // Inverse collection navigations, listed separately by EF Core for entities that are
            // the principal side of a relationship.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    b.Navigation("Kalemler");

                    b.Navigation("Masalar");

                    b.Navigation("Odemeler");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
                {
                    b.Navigation("KdsKuyruk");

                    b.Navigation("OdemeKalemleri");

                    b.Navigation("Secenekler");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KasaOturum", b =>
                {
                    b.Navigation("Adisyonlar");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsIstasyon", b =>
                {
                    b.Navigation("Urunler");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
                {
                    b.Navigation("Kalemler");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Salon", b =>
                {
                    b.Navigation("Masalar");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Urun", b =>
                {
                    b.Navigation("ReceteKalemleri");

                    b.Navigation("SecenekGruplari");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunKategori", b =>
                {
                    b.Navigation("Urunler");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", b =>
                {
                    b.Navigation("Secenekler");
                });
#pragma warning restore 612, 618
        }
    }
}
