using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using NpgsqlTypes;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class VarsayilanOdemeTipleriPasif : Migration
    {
        /// <summary>
        /// This describes the model as it stands after this migration. The next migration is
        /// computed by diffing against it. Hand edits here change what that diff produces, not the
        /// database.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Every ToTable call repeats the "restoran" schema. Renaming the schema has to be done
            // in both places.
            modelBuilder
                .HasDefaultSchema("restoran")
                .HasAnnotation("ProductVersion", "8.0.10")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Integer keys that the database generates use identity BY DEFAULT, which still
            // accepts explicit values. The three long counters in this model override this with
            // ALWAYS.
            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            // Audit rows have no soft-delete columns and no index besides the key. UserId and
            // RecordId are not foreign keys, so they can name rows that no longer exist.
            modelBuilder.Entity("Mellanex.Library.Domain.Entities.Audit", b =>
            {
                // Guid keys are generated on add. EF Core creates the value on the client when
                // none is set, rather than the database.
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

                // Timestamps throughout use "timestamp without time zone". PostgreSQL keeps no
                // offset, so the value means whatever zone the writer used. Npgsql reads these
                // back as DateTime with Kind Unspecified, and by default refuses to write a
                // DateTime whose Kind is Utc.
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

                // AdisyonNo is an identity column of the ALWAYS kind. PostgreSQL rejects an INSERT
                // that supplies a value unless it uses OVERRIDING SYSTEM VALUE, so imports cannot
                // choose bill numbers. The sequence does not roll back, so a failed insert leaves
                // a gap in the numbers.
                NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("AdisyonNo"));

                // numeric(14,2) holds up to twelve integer digits and two decimals, so at most
                // 999,999,999,999.99. PostgreSQL rounds extra decimals on write, for example
                // 12.345 becomes 12.35, and rejects larger values with an overflow error.
                b.Property<decimal>("AraToplam")
                    .HasPrecision(14, 2)
                    .HasColumnType("numeric(14,2)");

                // Status and type text columns are limited to 40 characters and declared
                // non-Unicode. Values longer than 40 fail on write.
                b.Property<string>("Durum")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                b.Property<decimal>("GenelToplam")
                    .HasPrecision(14, 2)
                    .HasColumnType("numeric(14,2)");

                // IadeKaynakAdisyonId is null for normal bills and holds the source bill for
                // refunds.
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

                // MasaId is optional, so bills with no table, such as takeaway, are allowed. The
                // open-bill uniqueness rule ignores NULLs.
                b.Property<Guid?>("MasaId")
                    .HasColumnType("uuid");

                // MisafirSayisi is a smallint with no check constraint, so negative guest counts
                // are not rejected by the database.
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

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                // Versiyon is a concurrency token. EF adds "Versiyon = original value" to the
                // WHERE clause of every UPDATE and DELETE of a bill. If zero rows match, the save
                // throws DbUpdateConcurrencyException. The database does not change the value
                // itself, so the caller must increment it on each change or later stale writes go
                // unnoticed.
                b.Property<int>("Versiyon")
                    .IsConcurrencyToken()
                    .HasColumnType("integer");

                b.HasKey("Id");

                b.HasIndex("AcanPersonelId");

                b.HasIndex("AdisyonNo")
                    .IsUnique();

                b.HasIndex("IadeKaynakAdisyonId");

                b.HasIndex("KasaOturumId");

                // This filtered unique index allows at most one bill per table where Durum is
                // exactly 'Acik' and the row is not soft-deleted. Closed or soft-deleted bills for
                // the same table do not count. Any other spelling of the open status in Durum
                // falls outside the rule without error. If the stored status text is ever renamed,
                // this filter must be changed with it. A second open bill for a table fails with a
                // unique violation, not a concurrency error.
                b.HasIndex("MasaId")
                    .IsUnique()
                    .HasFilter("\"Durum\" = 'Acik' AND \"RowIsDeleted\" = false");

                b.HasIndex("MusteriTelefon");

                // The same shape serves queries that do not filter by branch.
                b.HasIndex("Durum", "KapanisTarihi");

                // This index supports looking up bills by status for a given table, alongside the
                // filtered unique index on MasaId.
                b.HasIndex("Durum", "MasaId");

                // Every table carries this pair for soft deletion and deactivation. Queries that
                // filter on both can use it, but it separates few rows on its own.
                b.HasIndex("RowIsActive", "RowIsDeleted");

                // Branch and status come first because they are matched by equality. The closing
                // date comes last so a date range within them can be read in order.
                b.HasIndex("SubeId", "Durum", "KapanisTarihi");

                b.ToTable("Adisyonlar", "restoran");
            });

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

                // IadeKaynakKalemId is set only on refund items, and it links back to the item
                // being reversed.
                b.Property<Guid?>("IadeKaynakKalemId")
                    .HasColumnType("uuid");

                b.Property<string>("IptalIkramNedeni")
                    .HasMaxLength(255)
                    .HasColumnType("character varying(255)");

                // numeric(5,2) allows rates up to 999.99, for example 20.00. Negative values are
                // not blocked by the type.
                b.Property<decimal>("KdvOrani")
                    .HasPrecision(5, 2)
                    .HasColumnType("numeric(5,2)");

                // Quantities are numeric(12,3): nine integer digits and three decimals, for
                // example 0.125 for a weighed portion. Extra decimals are rounded on write, so
                // 0.1234 is stored as 0.123.
                b.Property<decimal>("Miktar")
                    .HasPrecision(12, 3)
                    .HasColumnType("numeric(12,3)");

                // MutfagaGonderildi defaults to false, which equals the CLR default. The "omitted
                // on insert" rule therefore changes nothing here: new items always start as not
                // sent unless set to true.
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

                // Item rows carry their own Versiyon token. A bill change and an item change are
                // checked separately, and saving one does not guard the other.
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

                // An option can be attached to an item only once, so quantity changes go on the
                // existing row.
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

                // A table can appear in only one AdisyonMasa link that is both active and not
                // deleted. This filter also checks RowIsActive, unlike the bill index above.
                // Deactivating a link therefore frees the table just as deleting it does.
                b.HasIndex("MasaId")
                    .IsUnique()
                    .HasFilter("\"RowIsActive\" = true AND \"RowIsDeleted\" = false");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("AdisyonMasalari", "restoran");
            });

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

                // A Tur and Telefon pair is unique only among rows that are not soft-deleted.
                // Deleted accounts may share the pair with a live one. Restoring a deleted account
                // fails if its pair has been reused.
                b.HasIndex("Tur", "Telefon")
                    .IsUnique()
                    .HasFilter("\"RowIsDeleted\" = false");

                b.ToTable("Cariler", "restoran");
            });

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

                b.Property<string>("Tur")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                b.Property<decimal>("Tutar")
                    .HasPrecision(14, 2)
                    .HasColumnType("numeric(14,2)");

                b.HasKey("Id");

                b.HasIndex("AdisyonId");

                b.HasIndex("OdemeId");

                b.HasIndex("OdemeTipiId");

                b.HasIndex("PersonelId");

                b.HasIndex("CariId", "HareketTarihi");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("CariHareketleri", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Cihaz", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                b.Property<string>("Ad")
                    .IsRequired()
                    .HasMaxLength(100)
                    .HasColumnType("character varying(100)");

                b.Property<string>("CihazKimligi")
                    .IsRequired()
                    .HasMaxLength(64)
                    .HasColumnType("character varying(64)");

                b.Property<DateTime>("RowCreatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<bool>("RowIsActive")
                    .HasColumnType("boolean");

                b.Property<bool>("RowIsDeleted")
                    .HasColumnType("boolean");

                b.Property<DateTime?>("RowUpdatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<DateTime>("SonGorulmeTarihi")
                    .HasColumnType("timestamp without time zone");

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                b.Property<string>("Uygulama")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                b.HasKey("Id");

                // Device identities are unique across the whole table. A re-registering device
                // must reuse its row.
                b.HasIndex("CihazKimligi")
                    .IsUnique();

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("Cihazlar", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.IsletmeProfili", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                b.Property<string>("Adres")
                    .HasMaxLength(400)
                    .HasColumnType("character varying(400)");

                b.Property<string>("BuKurulumSubeSlug")
                    .HasColumnType("text");

                b.Property<string>("Eposta")
                    .HasMaxLength(120)
                    .HasColumnType("character varying(120)");

                b.Property<string>("IsletmeNo")
                    .IsRequired()
                    .HasMaxLength(16)
                    .HasColumnType("character varying(16)");

                b.Property<string>("IsletmeSlug")
                    .IsRequired()
                    .HasMaxLength(24)
                    .HasColumnType("character varying(24)");

                b.Property<DateTime?>("LisansBitisTarihi")
                    .HasColumnType("timestamp without time zone");

                b.Property<DateTime>("RowCreatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<bool>("RowIsActive")
                    .HasColumnType("boolean");

                b.Property<bool>("RowIsDeleted")
                    .HasColumnType("boolean");

                b.Property<DateTime?>("RowUpdatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<string>("SonSenkronHatasi")
                    .HasMaxLength(400)
                    .HasColumnType("character varying(400)");

                b.Property<DateTime?>("SonSenkronTarihi")
                    .HasColumnType("timestamp without time zone");

                b.Property<string>("SubelerJson")
                    .HasColumnType("text");

                b.Property<string>("Telefon")
                    .HasMaxLength(30)
                    .HasColumnType("character varying(30)");

                b.Property<string>("Unvan")
                    .IsRequired()
                    .HasMaxLength(200)
                    .HasColumnType("character varying(200)");

                b.Property<string>("VergiDairesi")
                    .HasMaxLength(100)
                    .HasColumnType("character varying(100)");

                b.Property<string>("VergiNo")
                    .HasMaxLength(20)
                    .HasColumnType("character varying(20)");

                b.Property<string>("Yetkili")
                    .HasMaxLength(100)
                    .HasColumnType("character varying(100)");

                b.HasKey("Id");

                b.HasIndex("IsletmeNo");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("IsletmeProfilleri", "restoran");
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

                b.Property<decimal?>("SayilanKapanisTutari")
                    .HasPrecision(14, 2)
                    .HasColumnType("numeric(14,2)");

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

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

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                // Station names are unique across all branches, not per SubeId. Two branches
                // cannot both have a station with the same name.
                b.HasIndex("Ad")
                    .IsUnique();

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("KdsIstasyonlari", "restoran");
            });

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

                // Versiyon guards kitchen queue status changes. Two screens moving the same entry
                // from a stale read make the second save fail instead of overwriting the first.
                b.Property<int>("Versiyon")
                    .IsConcurrencyToken()
                    .HasColumnType("integer");

                b.HasKey("Id");

                // This unique index is what makes the kitchen queue link one-to-one in the
                // database. A second queue row for the same item is rejected.
                b.HasIndex("AdisyonKalemId")
                    .IsUnique();

                b.HasIndex("HazirlayanPersonelId");

                b.HasIndex("KuyrugaGirisTarihi");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                // The column order follows the kitchen screen query: filter by station and status,
                // then sort by priority and entry time. Moving the range or sort columns ahead of
                // the equality columns makes the index unusable for that query.
                b.HasIndex("IstasyonId", "Durum", "Oncelik", "KuyrugaGirisTarihi");

                b.ToTable("KdsKuyruklari", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Kurye", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                b.Property<string>("AracTipi")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                b.Property<string>("Durum")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                // EnCokEszamanliPaket is a smallint here and also in courier settings. The two
                // values are not linked in the database.
                b.Property<short>("EnCokEszamanliPaket")
                    .HasColumnType("smallint");

                b.Property<DateTime?>("MesaiBaslangici")
                    .HasColumnType("timestamp without time zone");

                b.Property<Guid>("PersonelId")
                    .HasColumnType("uuid");

                b.Property<string>("PlakaNo")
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

                b.Property<double?>("SonBoylam")
                    .HasColumnType("double precision");

                b.Property<double?>("SonEnlem")
                    .HasColumnType("double precision");

                b.Property<double?>("SonKonumDogrulugu")
                    .HasColumnType("double precision");

                b.Property<DateTime?>("SonKonumTarihi")
                    .HasColumnType("timestamp without time zone");

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                b.Property<DateTime?>("TahminiDonusTarihi")
                    .HasColumnType("timestamp without time zone");

                b.Property<long>("ToplamTeslimatSayisi")
                    .HasColumnType("bigint");

                b.HasKey("Id");

                b.HasIndex("PersonelId");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.HasIndex("SubeId", "Durum");

                // A staff member can be registered as a courier at most once per branch. The same
                // staff member may have a courier row in another branch.
                b.HasIndex("SubeId", "PersonelId")
                    .IsUnique();

                b.ToTable("Kuryeler", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KuryeAyar", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                b.Property<string>("AtamaStratejisi")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                b.Property<short>("EnCokEszamanliPaket")
                    .HasColumnType("smallint");

                b.Property<double?>("IsletmeBoylam")
                    .HasColumnType("double precision");

                b.Property<double?>("IsletmeEnlem")
                    .HasColumnType("double precision");

                b.Property<short>("KonumGecmisiSaklamaGunu")
                    .HasColumnType("smallint");

                b.Property<bool>("KonumGecmisiSaklansinMi")
                    .HasColumnType("boolean");

                b.Property<short>("KonumGuncellemeSaniye")
                    .HasColumnType("smallint");

                b.Property<bool>("ModulAcikMi")
                    .HasColumnType("boolean");

                b.Property<short>("OrtalamaHazirlikDakikasi")
                    .HasColumnType("smallint");

                b.Property<bool>("OtomatikAtamaAcikMi")
                    .HasColumnType("boolean");

                b.Property<bool>("PazarYeriPaketleriDahilMi")
                    .HasColumnType("boolean");

                b.Property<string>("RotaSunucusuAdresi")
                    .HasMaxLength(200)
                    .HasColumnType("character varying(200)");

                b.Property<DateTime>("RowCreatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<bool>("RowIsActive")
                    .HasColumnType("boolean");

                b.Property<bool>("RowIsDeleted")
                    .HasColumnType("boolean");

                b.Property<DateTime?>("RowUpdatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                // TeslimatYaricapMetre is an integer in metres, with no range enforced.
                b.Property<int>("TeslimatYaricapMetre")
                    .HasColumnType("integer");

                b.HasKey("Id");

                // There is one courier settings row per branch.
                b.HasIndex("SubeId")
                    .IsUnique();

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("KuryeAyarlari", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KuryeKonumKaydi", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                b.Property<double>("Boylam")
                    .HasColumnType("double precision");

                b.Property<double?>("Dogruluk")
                    .HasColumnType("double precision");

                b.Property<double>("Enlem")
                    .HasColumnType("double precision");

                b.Property<double?>("HizKmS")
                    .HasColumnType("double precision");

                // KayitTarihiUtc is stored without a zone like every other timestamp. Its UTC
                // meaning depends entirely on what the writer puts in.
                b.Property<DateTime>("KayitTarihiUtc")
                    .HasColumnType("timestamp without time zone");

                b.Property<Guid>("KuryeId")
                    .HasColumnType("uuid");

                b.Property<DateTime>("RowCreatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<bool>("RowIsActive")
                    .HasColumnType("boolean");

                b.Property<bool>("RowIsDeleted")
                    .HasColumnType("boolean");

                b.Property<DateTime?>("RowUpdatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                // TeslimatId is optional and not checked against deliveries.
                b.Property<Guid?>("TeslimatId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                b.HasIndex("KuryeId", "KayitTarihiUtc");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("KuryeKonumKayitlari", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Masa", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                // Kapasite is a smallint, so the largest value it can hold is 32767.
                b.Property<short>("Kapasite")
                    .HasColumnType("smallint");

                b.Property<string>("MasaNo")
                    .IsRequired()
                    .HasMaxLength(20)
                    .HasColumnType("character varying(20)");

                b.Property<short>("Numara")
                    .HasColumnType("smallint");

                b.Property<bool>("RezerveMi")
                    .HasColumnType("boolean");

                b.Property<string>("RezerveNotu")
                    .HasMaxLength(120)
                    .HasColumnType("character varying(120)");

                b.Property<DateTime?>("RezerveSaati")
                    .HasColumnType("timestamp without time zone");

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

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                // Within one salon, both MasaNo and Numara are unique. Two tables in the same
                // salon cannot share either.
                b.HasIndex("SalonId", "MasaNo")
                    .IsUnique();

                b.HasIndex("SalonId", "Numara")
                    .IsUnique();

                b.ToTable("Masalar", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.MobilKopruAyar", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                // AnahtarKimligi is optional here but required in QrMenuAyar. Both are limited to
                // 32 characters.
                b.Property<string>("AnahtarKimligi")
                    .HasMaxLength(32)
                    .HasColumnType("character varying(32)");

                // BossAcikMi and KuryeAcikMi are plain booleans with no database default. New rows
                // get whatever the entity holds.
                b.Property<bool>("BossAcikMi")
                    .HasColumnType("boolean");

                b.Property<string>("GizliAnahtar")
                    .HasMaxLength(512)
                    .HasColumnType("character varying(512)");

                b.Property<string>("IsletmeSlug")
                    .HasMaxLength(24)
                    .HasColumnType("character varying(24)");

                b.Property<bool>("KuryeAcikMi")
                    .HasColumnType("boolean");

                b.Property<DateTime?>("LisansBitisTarihi")
                    .HasColumnType("timestamp without time zone");

                b.Property<DateTime>("RowCreatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<bool>("RowIsActive")
                    .HasColumnType("boolean");

                b.Property<bool>("RowIsDeleted")
                    .HasColumnType("boolean");

                b.Property<DateTime?>("RowUpdatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<DateTime?>("SonBaglantiTarihi")
                    .HasColumnType("timestamp without time zone");

                b.Property<DateTime?>("SonKayitTarihi")
                    .HasColumnType("timestamp without time zone");

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                b.Property<string>("SubeSlug")
                    .HasMaxLength(24)
                    .HasColumnType("character varying(24)");

                b.Property<string>("SunucuAdresi")
                    .IsRequired()
                    .HasMaxLength(200)
                    .HasColumnType("character varying(200)");

                b.HasKey("Id");

                // There is one mobile bridge settings row per branch.
                b.HasIndex("SubeId")
                    .IsUnique();

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("MobilKopruAyarlari", "restoran");
            });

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

                b.Property<Guid?>("CariId")
                    .HasColumnType("uuid");

                b.Property<string>("IptalNedeni")
                    .HasMaxLength(255)
                    .HasColumnType("character varying(255)");

                // OdemeTipiId is required, so every payment names a type.
                b.Property<Guid>("OdemeTipiId")
                    .HasColumnType("uuid");

                b.Property<decimal>("OdenenTutar")
                    .HasPrecision(14, 2)
                    .HasColumnType("numeric(14,2)");

                b.Property<string>("OkcFisNo")
                    .HasColumnType("text");

                b.Property<string>("OkcIslemNo")
                    .HasColumnType("text");

                b.Property<string>("OkcKartMaskesi")
                    .HasColumnType("text");

                b.Property<string>("OkcOnayKodu")
                    .HasColumnType("text");

                b.Property<string>("OkcRrn")
                    .HasColumnType("text");

                b.Property<string>("OkcTerminalSeriNo")
                    .HasColumnType("text");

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

                // CariMi defaults to false, the same as the CLR default. New payment types are not
                // account types unless true is set explicitly.
                b.Property<bool>("CariMi")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("boolean")
                    .HasDefaultValue(false);

                b.Property<bool>("EntegrasyonluMu")
                    .HasColumnType("boolean");

                // KasayaGirer has a database default of true and is marked as set on add. When the
                // entity holds the CLR default, EF leaves the column out of the INSERT, and the
                // CLR default for bool is false. An explicit false is therefore indistinguishable
                // from "not set", and the row is stored as true. To save a new payment type that
                // does not go to the till, insert it first and then update the flag, or change how
                // the default is configured.
                b.Property<bool>("KasayaGirer")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("boolean")
                    .HasDefaultValue(true);

                b.Property<bool>("NakitMi")
                    .HasColumnType("boolean");

                b.Property<bool>("OkcyeGonderilsinMi")
                    .HasColumnType("boolean");

                b.Property<DateTime>("RowCreatedDate")
                    .HasColumnType("timestamp without time zone");

                // RowIsActive is an ordinary boolean column in this model. Making the default
                // payment types inactive is a data change, not a schema change. Nothing in this
                // snapshot marks which rows are defaults.
                b.Property<bool>("RowIsActive")
                    .HasColumnType("boolean");

                b.Property<bool>("RowIsDeleted")
                    .HasColumnType("boolean");

                b.Property<DateTime?>("RowUpdatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<string>("Saglayici")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                b.Property<short>("Sira")
                    .HasColumnType("smallint");

                b.Property<string>("Tur")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                b.HasKey("Id");

                // Ad is unique across every row of OdemeTipleri, and the index has no filter. A
                // default payment type made inactive in this step still holds its name, so adding
                // a new type with the same name is rejected. Reuse or rename the inactive row
                // instead.
                b.HasIndex("Ad")
                    .IsUnique();

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("OdemeTipleri", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeTipiParametresi", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                b.Property<string>("Anahtar")
                    .IsRequired()
                    .HasMaxLength(40)
                    .HasColumnType("character varying(40)");

                b.Property<string>("Deger")
                    .HasMaxLength(512)
                    .HasColumnType("character varying(512)");

                b.Property<Guid>("OdemeTipiId")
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

                // Each key appears at most once per payment type.
                b.HasIndex("OdemeTipiId", "Anahtar")
                    .IsUnique();

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("OdemeTipiParametreleri", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OkcCihaz", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                b.Property<string>("Ad")
                    .IsRequired()
                    .HasMaxLength(75)
                    .HasColumnType("character varying(75)");

                b.Property<string>("Aktarim")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                b.Property<string>("Cerceveleme")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                b.Property<string>("CihazAdresi")
                    .HasMaxLength(100)
                    .HasColumnType("character varying(100)");

                // CihazPortu and ZamanAsimiMs are plain integers. The database puts no range on
                // them.
                b.Property<int>("CihazPortu")
                    .HasColumnType("integer");

                b.Property<string>("CihazTipi")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                b.Property<string>("KopruAdresi")
                    .HasMaxLength(200)
                    .HasColumnType("character varying(200)");

                b.Property<DateTime>("RowCreatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<bool>("RowIsActive")
                    .HasColumnType("boolean");

                b.Property<bool>("RowIsDeleted")
                    .HasColumnType("boolean");

                b.Property<DateTime?>("RowUpdatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<string>("Saglama")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                b.Property<string>("SeriPortu")
                    .HasMaxLength(30)
                    .HasColumnType("character varying(30)");

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                b.Property<string>("TerminalSeriNo")
                    .IsRequired()
                    .HasMaxLength(20)
                    .HasColumnType("character varying(20)");

                b.Property<string>("UzunlukModu")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                b.Property<bool>("VarsayilanMi")
                    .HasColumnType("boolean");

                b.Property<int>("ZamanAsimiMs")
                    .HasColumnType("integer");

                b.HasKey("Id");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                // Device names are unique within a branch but may repeat across branches.
                b.HasIndex("SubeId", "Ad")
                    .IsUnique();

                b.ToTable("OkcCihazlari", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OlayKuyrugu", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                // AgregaId is not a foreign key. It may point at any table named by AgregaTipi.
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

                b.Property<long>("Sira")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("bigint");

                // Sira is identity ALWAYS and also carries a unique index. It gives every event a
                // database-assigned order that clients cannot set. Sequence values are handed out
                // when inserts start, so under concurrent transactions a smaller Sira may commit
                // after a larger one.
                NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("Sira"));

                // Veri is jsonb. PostgreSQL validates the JSON on write and stores it parsed, so
                // whitespace, key order and duplicate keys are not kept as sent. Read it back as
                // data, not as the original text.
                b.Property<string>("Veri")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                // Unprocessed events have NULL IslenmeTarihi, and PostgreSQL B-tree indexes
                // include NULLs, so this can also find pending rows.
                b.HasIndex("IslenmeTarihi");

                b.HasIndex("Sira")
                    .IsUnique();

                // This lets events be read for one channel in Sira order, for example resuming
                // after the last Sira already handled.
                b.HasIndex("Kanal", "Sira");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                // This lists one aggregate's events in order.
                b.HasIndex("AgregaTipi", "AgregaId", "Sira");

                b.ToTable("OlayKuyruklari", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PazarYeriAyar", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                // ApiAnahtari and ApiSifresi are required and allow up to 512 characters.
                b.Property<string>("ApiAnahtari")
                    .IsRequired()
                    .HasMaxLength(512)
                    .HasColumnType("character varying(512)");

                // ApiAnahtariMaskeli is separate and shorter, at most 40 characters.
                b.Property<string>("ApiAnahtariMaskeli")
                    .HasMaxLength(40)
                    .HasColumnType("character varying(40)");

                b.Property<string>("ApiSifresi")
                    .IsRequired()
                    .HasMaxLength(512)
                    .HasColumnType("character varying(512)");

                b.Property<string>("MagazaId")
                    .HasMaxLength(100)
                    .HasColumnType("character varying(100)");

                b.Property<short>("OtomatikHazirDakika")
                    .HasColumnType("smallint");

                b.Property<bool>("OtomatikHazirYapsinMi")
                    .HasColumnType("boolean");

                b.Property<short>("OtomatikHazirlikSuresiDk")
                    .HasColumnType("smallint");

                b.Property<bool>("OtomatikKabulEtsinMi")
                    .HasColumnType("boolean");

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

                b.Property<bool>("SandboxMi")
                    .HasColumnType("boolean");

                b.Property<string>("SaticiId")
                    .IsRequired()
                    .HasMaxLength(100)
                    .HasColumnType("character varying(100)");

                b.Property<DateTime?>("SonSenkronTarihi")
                    .HasColumnType("timestamp without time zone");

                b.Property<string>("WebhookGizliAnahtari")
                    .HasMaxLength(512)
                    .HasColumnType("character varying(512)");

                b.Property<string>("YetkiliEposta")
                    .HasMaxLength(150)
                    .HasColumnType("character varying(150)");

                b.HasKey("Id");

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

                // HamVeri is plain text, so the raw payload is kept exactly as received. This is
                // unlike the jsonb columns.
                b.Property<string>("HamVeri")
                    .HasColumnType("text");

                b.Property<DateTime?>("KabulTarihi")
                    .HasColumnType("timestamp without time zone");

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

                b.Property<bool>("OtomatikIslendiMi")
                    .HasColumnType("boolean");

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

                // Versiyon guards marketplace order updates the same way. A stale accept or reject
                // fails on save rather than silently winning.
                b.Property<int>("Versiyon")
                    .IsConcurrencyToken()
                    .HasColumnType("integer");

                b.HasKey("Id");

                b.HasIndex("Durum");

                // A package ID can be stored once per platform. A repeated delivery of the same
                // marketplace order fails on insert, which makes the pair usable for spotting
                // duplicates.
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

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                // Each auth user maps to exactly one staff row, deleted or not.
                b.HasIndex("AuthUserId")
                    .IsUnique();

                // KullaniciAdi is unique only among non-deleted rows with a non-empty value.
                // Several staff rows may hold the empty value. A soft-deleted user's name can be
                // taken again, and restoring that row then fails if the name is in use.
                b.HasIndex("KullaniciAdi")
                    .IsUnique()
                    .HasFilter("\"KullaniciAdi\" <> '' and \"RowIsDeleted\" = false");

                // PersonelKodu has no filter, so a soft-deleted staff member's code stays taken.
                b.HasIndex("PersonelKodu")
                    .IsUnique();

                b.HasIndex("Rol");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("Personeller", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PersonelOturum", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                b.Property<DateTime>("BaslangicTarihi")
                    .HasColumnType("timestamp without time zone");

                b.Property<Guid>("CihazId")
                    .HasColumnType("uuid");

                b.Property<DateTime?>("KapanisTarihi")
                    .HasColumnType("timestamp without time zone");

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

                b.Property<DateTime>("SonIstekTarihi")
                    .HasColumnType("timestamp without time zone");

                b.HasKey("Id");

                b.HasIndex("CihazId");

                b.HasIndex("PersonelId", "KapanisTarihi");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("PersonelOturumlari", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrMenuAyar", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                b.Property<string>("AnahtarKimligi")
                    .IsRequired()
                    .HasMaxLength(32)
                    .HasColumnType("character varying(32)");

                b.Property<double?>("Boylam")
                    .HasColumnType("double precision");

                // EnAzSepetTutari is plain numeric with no precision or scale. It keeps whatever
                // decimals are written and has no fixed ceiling, unlike the other amounts.
                b.Property<decimal>("EnAzSepetTutari")
                    .HasColumnType("numeric");

                b.Property<double?>("Enlem")
                    .HasColumnType("double precision");

                b.Property<bool>("FiyatlariGoster")
                    .HasColumnType("boolean");

                b.Property<string>("GizliAnahtar")
                    .HasMaxLength(512)
                    .HasColumnType("character varying(512)");

                b.Property<string>("IsletmeAdi")
                    .HasMaxLength(160)
                    .HasColumnType("character varying(160)");

                b.Property<string>("IsletmeSlug")
                    .IsRequired()
                    .HasMaxLength(24)
                    .HasColumnType("character varying(24)");

                b.Property<int>("KonumDogrulukMetre")
                    .HasColumnType("integer");

                b.Property<int>("KonumToleransMetre")
                    .HasColumnType("integer");

                b.Property<bool>("KoyuTema")
                    .HasColumnType("boolean");

                // Unlike the other licence end dates, this one is not nullable, so every QR menu
                // setting row must carry a date.
                b.Property<DateTime>("LisansBitisTarihi")
                    .HasColumnType("timestamp without time zone");

                b.Property<string>("MenuAdresi")
                    .IsRequired()
                    .HasMaxLength(300)
                    .HasColumnType("character varying(300)");

                b.Property<bool>("PaketSiparisAcik")
                    .HasColumnType("boolean");

                b.Property<string>("PaketTelefonu")
                    .HasColumnType("text");

                b.Property<DateTime>("RowCreatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<bool>("RowIsActive")
                    .HasColumnType("boolean");

                b.Property<bool>("RowIsDeleted")
                    .HasColumnType("boolean");

                b.Property<DateTime?>("RowUpdatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<string>("SiparisModu")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                b.Property<DateTime?>("SonGonderimTarihi")
                    .HasColumnType("timestamp without time zone");

                // SonSinyalSirasi and SonSurum are plain bigint counters. Nothing in the database
                // advances them.
                b.Property<long>("SonSinyalSirasi")
                    .HasColumnType("bigint");

                b.Property<long>("SonSurum")
                    .HasColumnType("bigint");

                b.Property<string>("SubeAdi")
                    .HasMaxLength(160)
                    .HasColumnType("character varying(160)");

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                b.Property<string>("SubeSlug")
                    .IsRequired()
                    .HasMaxLength(24)
                    .HasColumnType("character varying(24)");

                b.Property<string>("SunucuAdresi")
                    .IsRequired()
                    .HasMaxLength(200)
                    .HasColumnType("character varying(200)");

                b.Property<string>("VurguRengi")
                    .HasMaxLength(20)
                    .HasColumnType("character varying(20)");

                b.Property<string>("WifiAdi")
                    .HasColumnType("text");

                b.Property<bool>("WifiPaylasilsin")
                    .HasColumnType("boolean");

                b.Property<string>("WifiSifresi")
                    .HasColumnType("text");

                b.Property<bool>("YayindaMi")
                    .HasColumnType("boolean");

                b.HasKey("Id");

                // There is one QR menu settings row per branch.
                b.HasIndex("SubeId")
                    .IsUnique();

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("QrMenuAyarlari", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrMenuUrunu", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                b.Property<bool>("FiyatGizli")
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

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                b.Property<Guid>("UrunId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                b.HasIndex("UrunId");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                // A product appears at most once in a branch's QR menu.
                b.HasIndex("SubeId", "UrunId")
                    .IsUnique();

                b.ToTable("QrMenuUrunleri", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrSiparis", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                // AdisyonId and MasaId stay NULL until linked. Both are cleared again if the
                // linked row is deleted.
                b.Property<Guid?>("AdisyonId")
                    .HasColumnType("uuid");

                b.Property<string>("Adres")
                    .HasMaxLength(400)
                    .HasColumnType("character varying(400)");

                b.Property<Guid>("DisKimlik")
                    .HasColumnType("uuid");

                b.Property<string>("Durum")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                // Kalemler is jsonb, with the same rules as event data: invalid JSON is rejected,
                // and formatting and duplicate keys are lost.
                b.Property<string>("Kalemler")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DateTime?>("KararTarihi")
                    .HasColumnType("timestamp without time zone");

                b.Property<Guid?>("MasaId")
                    .HasColumnType("uuid");

                b.Property<string>("MasaNo")
                    .HasMaxLength(20)
                    .HasColumnType("character varying(20)");

                b.Property<string>("MusteriAdi")
                    .HasMaxLength(80)
                    .HasColumnType("character varying(80)");

                b.Property<string>("Not")
                    .HasMaxLength(300)
                    .HasColumnType("character varying(300)");

                b.Property<string>("RedNedeni")
                    .HasMaxLength(200)
                    .HasColumnType("character varying(200)");

                b.Property<DateTime>("RowCreatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<bool>("RowIsActive")
                    .HasColumnType("boolean");

                b.Property<bool>("RowIsDeleted")
                    .HasColumnType("boolean");

                b.Property<DateTime?>("RowUpdatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<DateTime>("SiparisTarihi")
                    .HasColumnType("timestamp without time zone");

                // Sira here is a plain bigint, not an identity column. The writer must supply it,
                // and it has no unique index.
                b.Property<long>("Sira")
                    .HasColumnType("bigint");

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                b.Property<string>("Telefon")
                    .HasMaxLength(24)
                    .HasColumnType("character varying(24)");

                b.Property<string>("Tip")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                // Tutar is numeric(12,2), so at most 9,999,999,999.99. This is two digits fewer
                // than bill totals, and copying a bill total above that range here fails.
                b.Property<decimal>("Tutar")
                    .HasPrecision(12, 2)
                    .HasColumnType("numeric(12,2)");

                b.HasKey("Id");

                b.HasIndex("AdisyonId");

                b.HasIndex("MasaId");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                // DisKimlik is unique per branch. Resending the same QR order with the same outer
                // ID is rejected instead of creating a second order.
                b.HasIndex("SubeId", "DisKimlik")
                    .IsUnique();

                b.HasIndex("SubeId", "Durum");

                b.ToTable("QrSiparisleri", "restoran");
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

                b.Property<string>("Kod")
                    .IsRequired()
                    .HasMaxLength(6)
                    .HasColumnType("character varying(6)");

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

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                // Salon Ad and Kod are each unique across the whole table, regardless of SubeId.
                b.HasIndex("Ad")
                    .IsUnique();

                b.HasIndex("Kod")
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

                // OncekiMiktar and SonrakiMiktar have the same numeric(12,3) range as the amount
                // moved. Nothing at the database level ties them to MevcutMiktar.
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

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                b.Property<Guid?>("TedarikciId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                b.HasIndex("AdisyonKalemId");

                b.HasIndex("PersonelId");

                b.HasIndex("TedarikciId");

                b.HasIndex("RowIsActive", "RowIsDeleted");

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

                // PaketIciAdet is a plain integer with no check, so zero or negative values are
                // stored as given.
                b.Property<int>("PaketIciAdet")
                    .HasColumnType("integer");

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

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                // Versiyon on stock items guards MevcutMiktar. Two stock movements computed from
                // the same starting amount cannot both be saved.
                b.Property<int>("Versiyon")
                    .IsConcurrencyToken()
                    .HasColumnType("integer");

                b.HasKey("Id");

                // Stock item names are unique across all rows, including soft-deleted ones,
                // because the index has no filter. A deleted item's name cannot be reused.
                b.HasIndex("Ad")
                    .IsUnique();

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("StokKalemleri", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Sube", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                b.Property<string>("Ad")
                    .IsRequired()
                    .HasMaxLength(100)
                    .HasColumnType("character varying(100)");

                b.Property<string>("Adres")
                    .HasMaxLength(250)
                    .HasColumnType("character varying(250)");

                b.Property<string>("Kod")
                    .IsRequired()
                    .HasMaxLength(10)
                    .HasColumnType("character varying(10)");

                b.Property<string>("LisansAnahtari")
                    .HasMaxLength(512)
                    .HasColumnType("character varying(512)");

                b.Property<bool>("MerkezMi")
                    .HasColumnType("boolean");

                b.Property<DateTime>("RowCreatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<bool>("RowIsActive")
                    .HasColumnType("boolean");

                b.Property<bool>("RowIsDeleted")
                    .HasColumnType("boolean");

                b.Property<DateTime?>("RowUpdatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<string>("SunucuSlug")
                    .HasColumnType("text");

                b.Property<string>("Telefon")
                    .HasMaxLength(30)
                    .HasColumnType("character varying(30)");

                b.HasKey("Id");

                // Branch Ad and Kod are each unique, including soft-deleted branches.
                b.HasIndex("Ad")
                    .IsUnique();

                b.HasIndex("Kod")
                    .IsUnique();

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("Subeler", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.SubeUrunFiyat", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                // Branch prices are numeric(18,2), wider than the product's own numeric(14,2)
                // Fiyat. A branch price above 999,999,999,999.99 cannot be copied into a bill
                // line.
                b.Property<decimal>("Fiyat")
                    .HasPrecision(18, 2)
                    .HasColumnType("numeric(18,2)");

                b.Property<DateTime>("RowCreatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<bool>("RowIsActive")
                    .HasColumnType("boolean");

                b.Property<bool>("RowIsDeleted")
                    .HasColumnType("boolean");

                b.Property<DateTime?>("RowUpdatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                b.Property<Guid>("UrunId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                b.HasIndex("UrunId");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                // There is at most one non-deleted price per branch and product. Changing a price
                // means updating the live row, or soft-deleting it before inserting a replacement.
                // Inserting first collides.
                b.HasIndex("SubeId", "UrunId")
                    .IsUnique()
                    .HasFilter("\"RowIsDeleted\" = false");

                b.ToTable("SubeUrunFiyatlari", "restoran");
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

                // Scale setting names are unique across all rows.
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

                // Supplier names are unique across all rows, including soft-deleted ones.
                b.HasIndex("Ad")
                    .IsUnique();

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("Tedarikciler", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Teslimat", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                // AdisyonId and PazarYeriSiparisId are both optional. A delivery may come from
                // either source or neither.
                b.Property<Guid?>("AdisyonId")
                    .HasColumnType("uuid");

                b.Property<DateTime?>("AtamaTarihi")
                    .HasColumnType("timestamp without time zone");

                b.Property<string>("BasarisizlikNedeni")
                    .HasMaxLength(200)
                    .HasColumnType("character varying(200)");

                b.Property<double?>("Boylam")
                    .HasColumnType("double precision");

                b.Property<string>("Durum")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                b.Property<double?>("Enlem")
                    .HasColumnType("double precision");

                b.Property<string>("Kaynak")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                b.Property<Guid?>("KuryeId")
                    .HasColumnType("uuid");

                b.Property<int?>("MesafeMetre")
                    .HasColumnType("integer");

                b.Property<string>("MusteriAdi")
                    .HasMaxLength(120)
                    .HasColumnType("character varying(120)");

                b.Property<string>("MusteriAdres")
                    .HasMaxLength(400)
                    .HasColumnType("character varying(400)");

                b.Property<string>("MusteriTelefon")
                    .HasMaxLength(24)
                    .HasColumnType("character varying(24)");

                b.Property<string>("Not")
                    .HasMaxLength(300)
                    .HasColumnType("character varying(300)");

                b.Property<Guid?>("OdemeTipiId")
                    .HasColumnType("uuid");

                // OlusturmaTarihiUtc has no zone stored. Mixing it with local times such as
                // RowCreatedDate needs care from the caller.
                b.Property<DateTime>("OlusturmaTarihiUtc")
                    .HasColumnType("timestamp without time zone");

                b.Property<bool>("OnOdemeliMi")
                    .HasColumnType("boolean");

                b.Property<bool>("OtomatikAtandiMi")
                    .HasColumnType("boolean");

                b.Property<Guid?>("PazarYeriSiparisId")
                    .HasColumnType("uuid");

                b.Property<DateTime>("RowCreatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<bool>("RowIsActive")
                    .HasColumnType("boolean");

                b.Property<bool>("RowIsDeleted")
                    .HasColumnType("boolean");

                b.Property<DateTime?>("RowUpdatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                b.Property<int?>("TahminiSureDk")
                    .HasColumnType("integer");

                // TahsilatTutari is numeric(12,2) like other delivery amounts. Its ceiling is
                // 9,999,999,999.99.
                b.Property<decimal>("TahsilatTutari")
                    .HasPrecision(12, 2)
                    .HasColumnType("numeric(12,2)");

                b.Property<DateTime?>("TeslimTarihi")
                    .HasColumnType("timestamp without time zone");

                b.Property<long>("TeslimatNo")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("bigint");

                // TeslimatNo is identity ALWAYS like AdisyonNo. The database assigns it, it cannot
                // be supplied on a normal insert, and gaps follow failed inserts.
                NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("TeslimatNo"));

                b.Property<DateTime?>("YolaCikisTarihi")
                    .HasColumnType("timestamp without time zone");

                b.HasKey("Id");

                // A bill can have only one non-deleted delivery. Rows without a bill are outside
                // the index, so any number of unlinked deliveries may exist. Soft-deleting a
                // delivery lets another be created for the same bill.
                b.HasIndex("AdisyonId")
                    .IsUnique()
                    .HasFilter("\"AdisyonId\" is not null and \"RowIsDeleted\" = false");

                b.HasIndex("KuryeId");

                b.HasIndex("OdemeTipiId");

                // A marketplace order can feed only one non-deleted delivery. Rows without a
                // marketplace order are excluded from the check.
                b.HasIndex("PazarYeriSiparisId")
                    .IsUnique()
                    .HasFilter("\"PazarYeriSiparisId\" is not null and \"RowIsDeleted\" = false");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.HasIndex("SubeId", "Durum");

                b.HasIndex("SubeId", "KuryeId", "Durum");

                b.ToTable("Teslimatlar", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.TeslimatOdeme", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                // AdisyonOdemeId is optional and is not a foreign key in this model.
                b.Property<Guid?>("AdisyonOdemeId")
                    .HasColumnType("uuid");

                b.Property<Guid>("OdemeTipiId")
                    .HasColumnType("uuid");

                b.Property<DateTime>("RowCreatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<bool>("RowIsActive")
                    .HasColumnType("boolean");

                b.Property<bool>("RowIsDeleted")
                    .HasColumnType("boolean");

                b.Property<DateTime?>("RowUpdatedDate")
                    .HasColumnType("timestamp without time zone");

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                b.Property<Guid>("TeslimatId")
                    .HasColumnType("uuid");

                b.Property<decimal>("Tutar")
                    .HasPrecision(12, 2)
                    .HasColumnType("numeric(12,2)");

                b.HasKey("Id");

                b.HasIndex("OdemeTipiId");

                b.HasIndex("TeslimatId");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("TeslimatOdemeleri", "restoran");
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

                // Photos are stored inline as bytea. Loading the entity without a projection reads
                // the whole image.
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

                // MutfaktaGosterilsin has the same trap as KasayaGirer. Its default is true, so a
                // new product saved with false in code is written as true. Only a later UPDATE can
                // turn it off.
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

                // SatisBirimi is omitted from the INSERT while it is null and then takes the
                // database default "Adet". It is also required, so the default is what keeps a
                // null from failing the insert. An explicit value is always written.
                b.Property<string>("SatisBirimi")
                    .IsRequired()
                    .ValueGeneratedOnAdd()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)")
                    .HasDefaultValue("Adet");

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

                // Barkod must be unique where it is present. PostgreSQL already treats NULLs as
                // distinct in a unique index, so the filter mainly keeps NULL rows out of the
                // index. Empty strings are not NULL and count as one shared value.
                b.HasIndex("Barkod")
                    .IsUnique()
                    .HasFilter("\"Barkod\" IS NOT NULL");

                b.HasIndex("KategoriId");

                b.HasIndex("KdsIstasyonId");

                // TartiPlu is unique where present. Two products cannot share a scale code, but
                // any number may have none.
                b.HasIndex("TartiPlu")
                    .IsUnique()
                    .HasFilter("\"TartiPlu\" IS NOT NULL");

                // UrunKodu must be unique across all products, including soft-deleted ones.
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

                // Category photos are inline bytea as well, so load them only when needed.
                b.Property<byte[]>("Foto")
                    .HasColumnType("bytea");

                b.Property<bool>("FotoSadeceQrMenude")
                    .HasColumnType("boolean");

                // RenkKodu falls back to the stored default colour when left null on insert. Its
                // seven characters fit the '#' followed by six hex digits, as in the default
                // itself. Any longer colour form fails on write.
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

                // Category names are unique across all rows.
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

                b.Property<string>("Birim")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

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

                // A stock item appears at most once in a product's recipe, and the amount goes in
                // Miktar.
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

                // Option names are unique within their group.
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

                // EnAzSecim and EnCokSecim both default to 0, the same as the CLR default for
                // short. Omitting them on insert gives the same result as sending 0.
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

                // Group names are unique within their product.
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

                // KarakterGenisligi defaults to 48 and is omitted from the INSERT while it holds
                // 0. A printer created with width 0 in code is therefore stored with 48. Any
                // non-zero value is sent as given.
                b.Property<short>("KarakterGenisligi")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("smallint")
                    .HasDefaultValue((short)48);

                // Port defaults to 9100 by the same rule. A new printer saved with port 0 ends up
                // on 9100, and any other number is kept.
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

                b.Property<Guid>("SubeId")
                    .HasColumnType("uuid");

                // Tip is limited to 40 non-Unicode characters, like the other status and type
                // columns.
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

                // Printer names are unique across all branches and include soft-deleted rows.
                b.HasIndex("Ad")
                    .IsUnique();

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("Yazicilar", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
            {
                // Staff referenced as the opener of a bill cannot be deleted. Nearly every staff
                // link in this model is Restrict, so staff are only soft-deleted in practice.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AcanPersonel")
                    .WithMany()
                    .HasForeignKey("AcanPersonelId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                // A refund bill points at the bill it reverses. The source bill cannot be
                // hard-deleted while any refund refers to it, and a bill may point at itself since
                // nothing here prevents it.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "IadeKaynakAdisyon")
                    .WithMany()
                    .HasForeignKey("IadeKaynakAdisyonId")
                    .OnDelete(DeleteBehavior.Restrict);

                // Every bill belongs to a cash session, and a session with bills cannot be
                // deleted.
                b.HasOne("Mellanex.Restoran.Domain.Entities.KasaOturum", "KasaOturum")
                    .WithMany("Adisyonlar")
                    .HasForeignKey("KasaOturumId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                // A table referenced as a bill's main table cannot be deleted.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa")
                    .WithMany()
                    .HasForeignKey("MasaId")
                    .OnDelete(DeleteBehavior.Restrict);

                b.Navigation("AcanPersonel");

                b.Navigation("IadeKaynakAdisyon");

                b.Navigation("KasaOturum");

                // Each Navigation call names the reference property EF fills for the relationship
                // defined just above it.
                b.Navigation("Masa");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
            {
                // Hard-deleting a bill cascades to its items, and through them to item options and
                // kitchen queue rows. Payments, however, point at the bill with Restrict, and
                // payment lines point at items with Restrict. A bill that has any payment
                // therefore cannot be hard-deleted. Soft deletion through RowIsDeleted avoids all
                // of these rules.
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

                // An item refunded by another item cannot be deleted while that refund row exists.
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
                // Deleting an item removes its chosen options. An option that was chosen on any
                // item cannot be deleted.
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

                // A table linked to any bill through AdisyonMasa cannot be deleted.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa")
                    .WithMany()
                    .HasForeignKey("MasaId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                b.Navigation("Adisyon");

                b.Navigation("Masa");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.CariHareket", b =>
            {
                b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon")
                    .WithMany()
                    .HasForeignKey("AdisyonId")
                    .OnDelete(DeleteBehavior.Restrict);

                // An account with movements cannot be deleted. Only CariId is required here; the
                // bill, payment, payment type and session links are optional.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Cari", "Cari")
                    .WithMany()
                    .HasForeignKey("CariId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                b.HasOne("Mellanex.Restoran.Domain.Entities.Odeme", "Odeme")
                    .WithMany()
                    .HasForeignKey("OdemeId")
                    .OnDelete(DeleteBehavior.Restrict);

                // Account movements may name a payment type, and that type then cannot be deleted.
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

                // KapatanPersonelId is optional because an open session has no closer yet.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "KapatanPersonel")
                    .WithMany()
                    .HasForeignKey("KapatanPersonelId")
                    .OnDelete(DeleteBehavior.Restrict);

                b.Navigation("AcanPersonel");

                b.Navigation("KapatanPersonel");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsKuyruk", b =>
            {
                // This is one-to-one: an item has at most one kitchen queue entry, enforced by the
                // unique AdisyonKalemId index. Sending an item to the kitchen twice needs the
                // existing entry updated, not a new one. Deleting the item removes its entry.
                b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                    .WithOne("KdsKuyruk")
                    .HasForeignKey("Mellanex.Restoran.Domain.Entities.KdsKuyruk", "AdisyonKalemId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                // Queue entries can exist before anyone prepares them, so the preparer link is
                // optional.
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

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Kurye", b =>
            {
                // A staff row with a courier record cannot be deleted.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel")
                    .WithMany()
                    .HasForeignKey("PersonelId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                b.Navigation("Personel");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KuryeKonumKaydi", b =>
            {
                // Location records are removed with their courier. TeslimatId on them has no
                // relationship here, so it is not checked against deliveries.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Kurye", "Kurye")
                    .WithMany()
                    .HasForeignKey("KuryeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.Navigation("Kurye");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Masa", b =>
            {
                // A salon with tables cannot be deleted.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Salon", "Salon")
                    .WithMany("Masalar")
                    .HasForeignKey("SalonId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                b.Navigation("Salon");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
            {
                // A bill referenced by any payment cannot be deleted. This uses Restrict, unlike
                // the cascade from payment to payment lines.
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

                b.HasOne("Mellanex.Restoran.Domain.Entities.Cari", "Cari")
                    .WithMany()
                    .HasForeignKey("CariId")
                    .OnDelete(DeleteBehavior.Restrict);

                // A payment type used by any bill payment cannot be hard-deleted. This is why
                // types are switched off with RowIsActive.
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
                // Payment lines block deletion of the item they pay for. This holds even when the
                // delete arrives through the bill's cascade. Remove or move the payment first.
                b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                    .WithMany("OdemeKalemleri")
                    .HasForeignKey("AdisyonKalemId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                // Deleting a payment removes its payment lines with it. The items they covered
                // stay in place.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Odeme", "Odeme")
                    .WithMany("Kalemler")
                    .HasForeignKey("OdemeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.Navigation("AdisyonKalem");

                b.Navigation("Odeme");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeTipiParametresi", b =>
            {
                // Parameters belong to their payment type and are removed when it is hard-deleted.
                // OdemeTipiId together with Anahtar is unique, so each key appears once per type.
                b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi")
                    .WithMany("Parametreler")
                    .HasForeignKey("OdemeTipiId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.Navigation("OdemeTipi");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PersonelOturum", b =>
            {
                // Sessions are removed when their device is deleted. A staff member with sessions
                // cannot be deleted because that link is Restrict.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Cihaz", "Cihaz")
                    .WithMany("Oturumlar")
                    .HasForeignKey("CihazId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel")
                    .WithMany()
                    .HasForeignKey("PersonelId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                b.Navigation("Cihaz");

                b.Navigation("Personel");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrMenuAyar", b =>
            {
                // Deleting a branch removes its QR menu settings. QR menu products and branch
                // prices below cascade the same way. SubeId on the other tables has no
                // relationship declared in this model, so deleting a branch leaves those rows and
                // the database does not check their SubeId.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Sube", "Sube")
                    .WithMany()
                    .HasForeignKey("SubeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.Navigation("Sube");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrMenuUrunu", b =>
            {
                // QR menu entries are removed when either the branch or the product is
                // hard-deleted.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Sube", "Sube")
                    .WithMany()
                    .HasForeignKey("SubeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun")
                    .WithMany()
                    .HasForeignKey("UrunId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.Navigation("Sube");

                b.Navigation("Urun");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrSiparis", b =>
            {
                // Deleting a bill or table keeps the QR order and clears its link to NULL. QR
                // orders therefore survive as history with AdisyonId or MasaId empty.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon")
                    .WithMany()
                    .HasForeignKey("AdisyonId")
                    .OnDelete(DeleteBehavior.SetNull);

                b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa")
                    .WithMany()
                    .HasForeignKey("MasaId")
                    .OnDelete(DeleteBehavior.SetNull);

                b.Navigation("Adisyon");

                b.Navigation("Masa");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokHareket", b =>
            {
                // Stock movements keep the item, staff, stock item and supplier they refer to.
                // None of those can be hard-deleted while movements point at them.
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

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.SubeUrunFiyat", b =>
            {
                b.HasOne("Mellanex.Restoran.Domain.Entities.Sube", "Sube")
                    .WithMany()
                    .HasForeignKey("SubeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                // Branch prices go with the product as well as with the branch.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun")
                    .WithMany()
                    .HasForeignKey("UrunId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.Navigation("Sube");

                b.Navigation("Urun");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Teslimat", b =>
            {
                // Deleting a bill, courier, payment type or marketplace order clears the matching
                // column on deliveries instead of failing. A delivery can therefore lose its links
                // while keeping its own data.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon")
                    .WithMany()
                    .HasForeignKey("AdisyonId")
                    .OnDelete(DeleteBehavior.SetNull);

                b.HasOne("Mellanex.Restoran.Domain.Entities.Kurye", "Kurye")
                    .WithMany("Teslimatlar")
                    .HasForeignKey("KuryeId")
                    .OnDelete(DeleteBehavior.SetNull);

                // The payment type on a delivery is cleared when that type is deleted. The
                // delivery payment rows below use Restrict instead, so a type used there cannot be
                // deleted at all.
                b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi")
                    .WithMany()
                    .HasForeignKey("OdemeTipiId")
                    .OnDelete(DeleteBehavior.SetNull);

                b.HasOne("Mellanex.Restoran.Domain.Entities.PazarYeriSiparis", "PazarYeriSiparis")
                    .WithMany()
                    .HasForeignKey("PazarYeriSiparisId")
                    .OnDelete(DeleteBehavior.SetNull);

                b.Navigation("Adisyon");

                b.Navigation("Kurye");

                b.Navigation("OdemeTipi");

                b.Navigation("PazarYeriSiparis");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.TeslimatOdeme", b =>
            {
                // A payment type referenced by any delivery payment cannot be deleted. Deactivate
                // it instead.
                b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi")
                    .WithMany()
                    .HasForeignKey("OdemeTipiId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                // Deleting a delivery removes its payment rows. AdisyonOdemeId on those rows has
                // no relationship declared here, so nothing in the database checks it.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Teslimat", "Teslimat")
                    .WithMany("Odemeler")
                    .HasForeignKey("TeslimatId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.Navigation("OdemeTipi");

                b.Navigation("Teslimat");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Urun", b =>
            {
                // A category that still has products cannot be deleted.
                b.HasOne("Mellanex.Restoran.Domain.Entities.UrunKategori", "Kategori")
                    .WithMany("Urunler")
                    .HasForeignKey("KategoriId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                // A kitchen station with products assigned cannot be deleted. A product may have
                // no station at all.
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

                // Recipe lines are removed with their product. A stock item used in any recipe
                // cannot be deleted.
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
                // Options are removed with their group, and groups are removed with their product.
                // Deleting a product therefore also removes all its options.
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

            // These entries only list the collection navigations that sit on the other side of
            // relationships already defined above. They add no columns or constraints.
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

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Cihaz", b =>
            {
                b.Navigation("Oturumlar");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KasaOturum", b =>
            {
                b.Navigation("Adisyonlar");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsIstasyon", b =>
            {
                b.Navigation("Urunler");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Kurye", b =>
            {
                b.Navigation("Teslimatlar");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
            {
                b.Navigation("Kalemler");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeTipi", b =>
            {
                b.Navigation("Parametreler");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Salon", b =>
            {
                b.Navigation("Masalar");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Teslimat", b =>
            {
                b.Navigation("Odemeler");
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
