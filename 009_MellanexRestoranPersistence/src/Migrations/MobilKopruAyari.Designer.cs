#nullable disable

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class MobilKopruAyari : Migration
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // PostgreSQL cuts identifiers off after 63 bytes. EF shortens generated index and key
            // names to fit, so long names may be truncated and made unique with a suffix.
            modelBuilder
                .HasDefaultSchema("restoran")
                .HasAnnotation("ProductVersion", "8.0.10")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Identity-by-default is the fallback for integer keys, but every key here is a uuid.
            // Only the columns marked with an ALWAYS identity below use a sequence.
            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            // Audit rows have no soft-delete flags or secondary indexes; every lookup other than
            // by Id scans the table.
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

                // RecordId is not a foreign key, so audit rows outlive the record they describe.
                b.Property<Guid>("RecordId")
                    .HasColumnType("uuid");

                // timestamp without time zone keeps no offset. Npgsql refuses a DateTime whose
                // Kind is Utc for this type unless its legacy timestamp behaviour is switched on,
                // so values have to be written as Unspecified or Local.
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

                // Identity ALWAYS: PostgreSQL rejects an explicit AdisyonNo on INSERT unless the
                // statement says OVERRIDING SYSTEM VALUE, so imports that copy check numbers
                // across databases need that clause. The sequence does not roll back with a failed
                // transaction, which means gaps in the numbering are normal.
                NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("AdisyonNo"));

                // numeric(14,2) holds up to 999,999,999,999.99. A larger amount makes the INSERT
                // fail, and extra decimals are rounded on write, so 10.005 is stored as 10.01.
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

                // Null means this check is not a refund.
                b.Property<Guid?>("IadeKaynakAdisyonId")
                    .HasColumnType("uuid");

                b.Property<decimal>("IndirimTutari")
                    .HasPrecision(14, 2)
                    .HasColumnType("numeric(14,2)");

                b.Property<DateTime?>("KapanisTarihi")
                    .HasColumnType("timestamp without time zone");

                // Every check belongs to a cash session; the foreign key requires an existing
                // session.
                b.Property<Guid>("KasaOturumId")
                    .HasColumnType("uuid");

                b.Property<decimal>("KdvTutari")
                    .HasPrecision(14, 2)
                    .HasColumnType("numeric(14,2)");

                // Optional: checks without a table are allowed, and the filtered unique index
                // ignores them.
                b.Property<Guid?>("MasaId")
                    .HasColumnType("uuid");

                // smallint tops out at 32,767.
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

                // Concurrency token. EF adds the original Versiyon to the WHERE clause of every
                // UPDATE and DELETE on this row; when no row matches, SaveChanges throws
                // DbUpdateConcurrencyException. No value generation is configured, so the code has
                // to raise the number itself on each change. If it does not, two writers read the
                // same value and neither conflict is ever detected.
                b.Property<int>("Versiyon")
                    .IsConcurrencyToken()
                    .HasColumnType("integer");

                b.HasKey("Id");

                b.HasIndex("AcanPersonelId");

                b.HasIndex("AdisyonNo")
                    .IsUnique();

                b.HasIndex("IadeKaynakAdisyonId");

                b.HasIndex("KasaOturumId");

                // At most one row per table may be open and not soft-deleted at a time; closed or
                // deleted checks fall outside the filter and never conflict. Rows with a null
                // MasaId are not constrained, because PostgreSQL treats nulls as distinct in a
                // unique index, so any number of open checks without a table can exist side by
                // side. The filter compares the stored text 'Acik' literally, so renaming that
                // status value, or storing it with different casing, silently turns the rule off
                // for those rows.
                b.HasIndex("MasaId")
                    .IsUnique()
                    .HasFilter("\"Durum\" = 'Acik' AND \"RowIsDeleted\" = false");

                b.HasIndex("MusteriTelefon");

                // Supports listing checks by status and closing time, such as closed checks within
                // a date range.
                b.HasIndex("Durum", "KapanisTarihi");

                b.HasIndex("Durum", "MasaId");

                // Most list queries filter on both flags, so this pair is indexed on every table
                // here.
                b.HasIndex("RowIsActive", "RowIsDeleted");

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

                b.Property<Guid?>("IadeKaynakKalemId")
                    .HasColumnType("uuid");

                b.Property<string>("IptalIkramNedeni")
                    .HasMaxLength(255)
                    .HasColumnType("character varying(255)");

                // numeric(5,2) holds rates up to 999.99, so 18 is stored as 18.00 and 8.5 as 8.50.
                b.Property<decimal>("KdvOrani")
                    .HasPrecision(5, 2)
                    .HasColumnType("numeric(5,2)");

                // numeric(12,3) allows nine digits before the point and three after, for example
                // 999,999,999.999. Fractional amounts such as 0.250 are exact.
                b.Property<decimal>("Miktar")
                    .HasPrecision(12, 3)
                    .HasColumnType("numeric(12,3)");

                // The store default is false, which matches the CLR default, so leaving the value
                // unset and setting it to false both produce false. This flag only becomes true
                // when the code sets it.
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

                // Concurrency token for check items. This follows the same rule as the check
                // header and is checked on its own, so bumping the header's Versiyon does not
                // protect the items.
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

                // An option can be attached to a check item only once; choosing the same option
                // twice needs a different representation, such as quantity on the item.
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

                // A table can appear in only one active, non-deleted link row at a time, which
                // keeps a merged table from being attached to two checks at once. A link has to be
                // deactivated or soft-deleted before the same table is attached to another check;
                // inserting first and cleaning up afterwards fails with a unique violation.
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

                // The phone number is unique per account type only among rows that are not
                // soft-deleted. Deleting an account frees its number, and restoring that row later
                // fails if another live account has taken the number in the meantime.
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

                // Supports an account statement ordered by movement date.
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

                // At most 64 characters and required; it is the lookup key for a device.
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

                // The device identity is unique across all branches and includes soft-deleted
                // rows, so re-registering a deleted device has to reuse its old row.
                b.HasIndex("CihazKimligi")
                    .IsUnique();

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("Cihazlar", "restoran");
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

                // Null while the session is still open.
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

                // Nullable: null means no closing count was entered, which is not the same as a
                // count of zero.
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

                // The station name is unique across the whole table, although stations carry a
                // SubeId. Two branches cannot both have a station with the same name.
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

                // Concurrency token for kitchen queue rows. Two stations that pick up the same
                // entry are kept apart only if the code bumps this value on every status change.
                b.Property<int>("Versiyon")
                    .IsConcurrencyToken()
                    .HasColumnType("integer");

                b.HasKey("Id");

                // Each check item has at most one kitchen queue row, which backs the one-to-one
                // link declared further down. A second send to the kitchen has to update the
                // existing row, not insert a new one.
                b.HasIndex("AdisyonKalemId")
                    .IsUnique();

                b.HasIndex("HazirlayanPersonelId");

                b.HasIndex("KuyrugaGirisTarihi");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                // Column order follows the kitchen screen query: station first, then status, then
                // priority, then entry time. A query that skips IstasyonId cannot use this index.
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

                // smallint: the per-courier limit ranges from -32,768 to 32,767, and the schema
                // does not keep it positive.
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

                // All last-position fields are nullable, so a courier with no position yet is
                // stored with nulls, not zeros.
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

                // bigint keeps the delivery counter from overflowing the way an int would above
                // 2,147,483,647.
                b.Property<long>("ToplamTeslimatSayisi")
                    .HasColumnType("bigint");

                b.HasKey("Id");

                b.HasIndex("PersonelId");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.HasIndex("SubeId", "Durum");

                // A staff member can be a courier only once per branch. PersonelId alone is not
                // unique, so the same person may be a courier in several branches.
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

                // Nullable coordinates: null means no business location has been set.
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

                b.Property<int>("TeslimatYaricapMetre")
                    .HasColumnType("integer");

                b.HasKey("Id");

                // Exactly one courier settings row per branch, enforced by the unique index.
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

                // Despite the name, this column has no time zone. The value is stored as given,
                // and readers get it back with Kind Unspecified.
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

                b.Property<Guid?>("TeslimatId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                // Supports reading a courier's track in time order.
                b.HasIndex("KuryeId", "KayitTarihiUtc");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("KuryeKonumKayitlari", "restoran");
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

                // Both the display number and the numeric table number are unique within a hall;
                // the same values can be reused in another hall.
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

                b.Property<string>("AnahtarKimligi")
                    .HasMaxLength(32)
                    .HasColumnType("character varying(32)");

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

                // Nullable here, while QrMenuAyar requires it; code reading this value has to
                // handle null.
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

                // Required, while the key and secret columns are optional, so a bridge row can
                // exist with only a server address.
                b.Property<string>("SunucuAdresi")
                    .IsRequired()
                    .HasMaxLength(200)
                    .HasColumnType("character varying(200)");

                b.HasKey("Id");

                // One mobile bridge settings row per branch.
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

                b.Property<Guid>("OdemeTipiId")
                    .HasColumnType("uuid");

                b.Property<decimal>("OdenenTutar")
                    .HasPrecision(14, 2)
                    .HasColumnType("numeric(14,2)");

                // The fiscal device fields are unbounded text and nullable; payments that never
                // reach the device leave them empty.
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

                // The default false matches the CLR default, so accounts behave the same whether
                // the flag is left unset or set to false.
                b.Property<bool>("CariMi")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("boolean")
                    .HasDefaultValue(false);

                b.Property<bool>("EntegrasyonluMu")
                    .HasColumnType("boolean");

                // Store default true together with ValueGeneratedOnAdd. On insert, EF leaves out a
                // property that still holds its CLR default, and for bool that default is false. A
                // payment type created in code with KasayaGirer = false is therefore saved as
                // true. Setting false reliably needs an update after the insert or a nullable
                // backing field.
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

                // Payment type names are unique including soft-deleted rows; a deleted name cannot
                // be reused by a new row.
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

                // Each parameter key appears once per payment type, so a settings update has to
                // overwrite the existing key instead of adding a new row.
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

                // int milliseconds: the maximum of 2,147,483,647 ms is about 24.8 days. Nothing in
                // the schema keeps the value above zero.
                b.Property<int>("ZamanAsimiMs")
                    .HasColumnType("integer");

                b.HasKey("Id");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                // Device names are unique within a branch.
                b.HasIndex("SubeId", "Ad")
                    .IsUnique();

                b.ToTable("OkcCihazlari", "restoran");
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

                b.Property<long>("Sira")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("bigint");

                // Identity ALWAYS gives every event a database-assigned, increasing Sira.
                // Consumers read the queue in this order. Values are handed out when the row is
                // inserted, not when it commits, so a row with a lower Sira can become visible
                // after a higher one.
                NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("Sira"));

                // jsonb: PostgreSQL rejects invalid JSON on write and does not keep key order or
                // whitespace. When a key appears twice, only the last one survives, so the exact
                // incoming payload cannot be read back byte for byte.
                b.Property<string>("Veri")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                // Supports finding unprocessed events. Those rows have a null IslenmeTarihi, and
                // PostgreSQL B-tree indexes include nulls.
                b.HasIndex("IslenmeTarihi");

                b.HasIndex("Sira")
                    .IsUnique();

                // Lets a consumer page through one channel in Sira order, for example "Sira > last
                // seen, ordered by Sira".
                b.HasIndex("Kanal", "Sira");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                // Supports reading one aggregate's events in Sira order. Sira is last in the key,
                // so the index is only useful when the query also filters on AgregaTipi and
                // AgregaId.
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
                    .HasMaxLength(512)
                    .HasColumnType("character varying(512)");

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
                    .HasMaxLength(512)
                    .HasColumnType("character varying(512)");

                b.Property<string>("YetkiliEposta")
                    .HasMaxLength(150)
                    .HasColumnType("character varying(150)");

                b.HasKey("Id");

                // Only one settings row per platform exists in the whole schema. It is not scoped
                // by branch, so two branches cannot hold different credentials for the same
                // platform.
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

                // Required: the package id is part of the duplicate check together with Platform.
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

                // Concurrency token for marketplace orders. Status updates that race with an
                // incoming webhook for the same order are detected only when this value is
                // incremented on each write.
                b.Property<int>("Versiyon")
                    .IsConcurrencyToken()
                    .HasColumnType("integer");

                b.HasKey("Id");

                b.HasIndex("Durum");

                // A marketplace package can be stored only once per platform. A webhook that
                // delivers the same package twice fails with a unique violation on the second
                // insert, which makes a repeated insert detectable.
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

                // Each authentication user maps to at most one staff row.
                b.HasIndex("AuthUserId")
                    .IsUnique();

                // Staff codes are unique across all branches, not per branch.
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

                // Supports finding a staff member's open sessions, where KapanisTarihi is null,
                // and their most recent closed ones.
                b.HasIndex("PersonelId", "KapanisTarihi");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("PersonelOturumlari", "restoran");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrMenuAyar", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

                // Required here but optional on MobilKopruAyar.
                b.Property<string>("AnahtarKimligi")
                    .IsRequired()
                    .HasMaxLength(32)
                    .HasColumnType("character varying(32)");

                b.Property<double?>("Boylam")
                    .HasColumnType("double precision");

                // Plain numeric has no precision or scale limit, so values are kept with however
                // many decimals the code sends, unlike the money columns elsewhere.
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

                // One QR menu settings row per branch.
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

                b.Property<Guid?>("AdisyonId")
                    .HasColumnType("uuid");

                b.Property<string>("Adres")
                    .HasMaxLength(400)
                    .HasColumnType("character varying(400)");

                // External identity from the QR client, used with SubeId for duplicate detection.
                b.Property<Guid>("DisKimlik")
                    .HasColumnType("uuid");

                b.Property<string>("Durum")
                    .IsRequired()
                    .HasMaxLength(40)
                    .IsUnicode(false)
                    .HasColumnType("character varying(40)");

                // Items are kept as jsonb, so they are checked only for valid JSON syntax. Nothing
                // in the schema ties them to Urun rows, and deleting a product leaves these
                // snapshots unchanged.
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

                // Plain bigint with no value generation, unlike OlayKuyrugu.Sira. The code has to
                // assign this number itself, and nothing in the schema keeps it unique.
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

                // This amount is numeric(12,2), narrower than the check totals: it tops out at
                // 9,999,999,999.99, and anything larger fails on insert.
                b.Property<decimal>("Tutar")
                    .HasPrecision(12, 2)
                    .HasColumnType("numeric(12,2)");

                b.HasKey("Id");

                b.HasIndex("AdisyonId");

                b.HasIndex("MasaId");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                // The external order identity is unique within a branch, so resending the same QR
                // order is rejected instead of creating a second row.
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

                // Hall names and codes are unique across all branches, not per branch.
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

                // Quantities before and after the movement are stored next to Miktar. They are not
                // computed by the database, so the code has to keep them in line with
                // MevcutMiktar.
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

                // Supports listing one stock item's movements in creation order.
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

                // Concurrency token on stock items. Concurrent deductions against MevcutMiktar are
                // caught only if each write raises Versiyon; otherwise the last writer wins and
                // the quantity drifts.
                b.Property<int>("Versiyon")
                    .IsConcurrencyToken()
                    .HasColumnType("integer");

                b.HasKey("Id");

                // Stock item names are unique across all branches, even though each row has a
                // SubeId.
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

                b.Property<string>("Telefon")
                    .HasMaxLength(30)
                    .HasColumnType("character varying(30)");

                b.HasKey("Id");

                b.HasIndex("Ad")
                    .IsUnique();

                b.HasIndex("Kod")
                    .IsUnique();

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("Subeler", "restoran");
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

                // Nothing in the schema keeps this divisor or FiyatBoleni above zero.
                b.Property<int>("AgirlikBoleni")
                    .HasColumnType("integer");

                // At most three characters; longer prefixes fail on insert.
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

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Teslimat", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uuid");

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

                // Nullable: null means the distance is not known.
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

                // Stored without a time zone, like every timestamp in this model; mixing local and
                // UTC values here cannot be told apart afterwards.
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

                // Nullable: null means no estimate, which is different from 0 minutes.
                b.Property<int?>("TahminiSureDk")
                    .HasColumnType("integer");

                // numeric(12,2) with a maximum of 9,999,999,999.99, narrower than the check totals
                // it may be copied from.
                b.Property<decimal>("TahsilatTutari")
                    .HasPrecision(12, 2)
                    .HasColumnType("numeric(12,2)");

                b.Property<DateTime?>("TeslimTarihi")
                    .HasColumnType("timestamp without time zone");

                b.Property<long>("TeslimatNo")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("bigint");

                // Delivery numbers come from an ALWAYS identity, so explicit values are rejected
                // on insert. Unlike AdisyonNo, no unique index is declared here; the sequence
                // alone keeps the numbers distinct.
                NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("TeslimatNo"));

                b.Property<DateTime?>("YolaCikisTarihi")
                    .HasColumnType("timestamp without time zone");

                b.HasKey("Id");

                // One live delivery per check. The filter skips null AdisyonId and soft-deleted
                // rows, so a delivery has to be soft-deleted before a replacement for the same
                // check is inserted; setting RowIsActive to false alone does not release the slot.
                b.HasIndex("AdisyonId")
                    .IsUnique()
                    .HasFilter("\"AdisyonId\" is not null and \"RowIsDeleted\" = false");

                b.HasIndex("KuryeId");

                b.HasIndex("OdemeTipiId");

                // Same rule for marketplace orders: one non-deleted delivery per marketplace
                // order, and null values are left out of the index entirely.
                b.HasIndex("PazarYeriSiparisId")
                    .IsUnique()
                    .HasFilter("\"PazarYeriSiparisId\" is not null and \"RowIsDeleted\" = false");

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.HasIndex("SubeId", "Durum");

                b.HasIndex("SubeId", "KuryeId", "Durum");

                b.ToTable("Teslimatlar", "restoran");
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

                // bytea has no size limit here, and the image is read whenever the whole entity is
                // loaded.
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

                // Same behaviour as KasayaGirer: a new product created with MutfaktaGosterilsin =
                // false is inserted as true, because false is the CLR default and is not sent.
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

                // The default applies when the string is null on insert, so a product without a
                // sales unit is stored as "Adet". An empty string is sent as it is and does not
                // trigger the default.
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

                // Barcodes are unique only among products that have one; any number of products
                // may have no barcode. An empty string is not null, so at most one product can
                // hold an empty barcode.
                b.HasIndex("Barkod")
                    .IsUnique()
                    .HasFilter("\"Barkod\" IS NOT NULL");

                b.HasIndex("KategoriId");

                b.HasIndex("KdsIstasyonId");

                // Scale PLU codes follow the same rule: unique when present, unlimited when null,
                // and an empty string counts as a value.
                b.HasIndex("TartiPlu")
                    .IsUnique()
                    .HasFilter("\"TartiPlu\" IS NOT NULL");

                // Product codes are unique and required, including for soft-deleted products, so a
                // deleted product's code cannot be reused.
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

                // Seven characters fit a hex color in the form #RRGGBB, the same as the default
                // value.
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

                // A stock item can appear only once in a product's recipe; amounts for the same
                // ingredient have to be combined into one line.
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

                // Option names are unique within a group, and group names are unique within a
                // product.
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

                // The default of 0 equals the CLR default for short, so the declared default
                // changes nothing for rows inserted through EF.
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

                // A zero width is the CLR default and is not sent on insert, so the database
                // writes 48 instead. A printer can only be stored with width 0 through a later
                // update.
                b.Property<short>("KarakterGenisligi")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("smallint")
                    .HasDefaultValue((short)48);

                // Same rule: a new printer with Port left at 0 is saved with 9100.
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

                // Printer names are unique across the whole table, not per branch.
                b.HasIndex("Ad")
                    .IsUnique();

                b.HasIndex("RowIsActive", "RowIsDeleted");

                b.ToTable("Yazicilar", "restoran");
            });

            // From here on, each block declares relationships and delete behaviour only; the
            // columns are defined above.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
            {
                // Staff links across the model use Restrict, so a staff member with any recorded
                // activity cannot be hard-deleted; RowIsActive and RowIsDeleted are the way to
                // retire them.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AcanPersonel")
                    .WithMany()
                    .HasForeignKey("AcanPersonelId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                // A refund check points back at its source. Restrict keeps the source from being
                // deleted while any refund still references it, and null means the check is not a
                // refund.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "IadeKaynakAdisyon")
                    .WithMany()
                    .HasForeignKey("IadeKaynakAdisyonId")
                    .OnDelete(DeleteBehavior.Restrict);

                // Restrict: a cash session that still has checks cannot be deleted.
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
                // Cascade: deleting a check removes its items, and through them their options and
                // kitchen queue rows. That delete is still blocked while any OdemeKalem,
                // StokHareket or refund item points at one of those items, because those links
                // restrict.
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

                // Refund items point at the item they reverse. Restrict prevents deleting an
                // original item that a refund still references.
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

                // Restrict: an option that was chosen on any check item cannot be deleted.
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

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.CariHareket", b =>
            {
                b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon")
                    .WithMany()
                    .HasForeignKey("AdisyonId")
                    .OnDelete(DeleteBehavior.Restrict);

                // An account movement must belong to an account, and the account cannot be deleted
                // while movements exist. The links to check, payment and payment type are
                // optional.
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
                // One-to-one with a cascade: deleting a check item removes its queue row, and the
                // unique index on AdisyonKalemId stops a second queue row for the same item.
                b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                    .WithOne("KdsKuyruk")
                    .HasForeignKey("Mellanex.Restoran.Domain.Entities.KdsKuyruk", "AdisyonKalemId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "HazirlayanPersonel")
                    .WithMany()
                    .HasForeignKey("HazirlayanPersonelId")
                    .OnDelete(DeleteBehavior.Restrict);

                // Restrict: a station that still has queue rows cannot be deleted, finished
                // entries included.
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
                // Restrict: staff who are registered as couriers cannot be hard-deleted until the
                // courier row is gone.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel")
                    .WithMany()
                    .HasForeignKey("PersonelId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                b.Navigation("Personel");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KuryeKonumKaydi", b =>
            {
                // Cascade: removing a courier row also removes the whole location history for that
                // courier.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Kurye", "Kurye")
                    .WithMany()
                    .HasForeignKey("KuryeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.Navigation("Kurye");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Masa", b =>
            {
                // Restrict: a hall with tables cannot be deleted.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Salon", "Salon")
                    .WithMany("Masalar")
                    .HasForeignKey("SalonId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                b.Navigation("Salon");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
            {
                // Restrict: a check that has any payment row cannot be deleted, not even through
                // the cascade to its items. The payments have to go first.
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
                // Restrict: a check item that has been paid, fully or in part, cannot be
                // hard-deleted. Cancellation has to go through status or soft-delete.
                b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                    .WithMany("OdemeKalemleri")
                    .HasForeignKey("AdisyonKalemId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                // Cascade from payment to payment items, while the link from payment item to check
                // item (just above) restricts. Removing a payment clears its item splits; removing
                // a check item that has splits fails.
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
                // Cascade: deleting a payment type removes its parameters. Payments, account
                // movements and deliveries still decide whether the delete itself succeeds.
                b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi")
                    .WithMany("Parametreler")
                    .HasForeignKey("OdemeTipiId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.Navigation("OdemeTipi");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PersonelOturum", b =>
            {
                // Cascade: deleting a device removes its staff sessions, while staff with sessions
                // are protected by the Restrict link below.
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
                // Cascade from branch to QR menu settings. Most other SubeId columns in this model
                // declare no relationship at all, so deleting a branch leaves those rows in place
                // with a dangling id.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Sube", "Sube")
                    .WithMany()
                    .HasForeignKey("SubeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.Navigation("Sube");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrMenuUrunu", b =>
            {
                // Deleting either the branch or the product removes the product's QR menu row.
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
                // SetNull: deleting the check keeps the QR order and only clears its link, so the
                // order history survives check removal.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon")
                    .WithMany()
                    .HasForeignKey("AdisyonId")
                    .OnDelete(DeleteBehavior.SetNull);

                // SetNull here too: deleting a table keeps its QR orders, and the MasaNo text
                // column still holds the table label.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa")
                    .WithMany()
                    .HasForeignKey("MasaId")
                    .OnDelete(DeleteBehavior.SetNull);

                b.Navigation("Adisyon");

                b.Navigation("Masa");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokHareket", b =>
            {
                // Movements that come from a sale point at the check item. Restrict stops that
                // item from being deleted while such a movement exists; null means the movement
                // did not come from a sale.
                b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                    .WithMany()
                    .HasForeignKey("AdisyonKalemId")
                    .OnDelete(DeleteBehavior.Restrict);

                b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel")
                    .WithMany()
                    .HasForeignKey("PersonelId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                // Restrict: a stock item with movements cannot be deleted, which keeps the
                // movement history complete.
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

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Teslimat", b =>
            {
                // Deleting a check clears the link on its delivery instead of removing the
                // delivery. A delivery with a null AdisyonId also drops out of the filtered unique
                // index.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon")
                    .WithMany()
                    .HasForeignKey("AdisyonId")
                    .OnDelete(DeleteBehavior.SetNull);

                // Deleting a courier leaves the deliveries in place with no courier, so they can
                // be reassigned.
                b.HasOne("Mellanex.Restoran.Domain.Entities.Kurye", "Kurye")
                    .WithMany("Teslimatlar")
                    .HasForeignKey("KuryeId")
                    .OnDelete(DeleteBehavior.SetNull);

                // Deleting a payment type clears it on deliveries, while payments and account
                // movements still block that delete.
                b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi")
                    .WithMany()
                    .HasForeignKey("OdemeTipiId")
                    .OnDelete(DeleteBehavior.SetNull);

                // Deleting a marketplace order unlinks its delivery but keeps it.
                b.HasOne("Mellanex.Restoran.Domain.Entities.PazarYeriSiparis", "PazarYeriSiparis")
                    .WithMany()
                    .HasForeignKey("PazarYeriSiparisId")
                    .OnDelete(DeleteBehavior.SetNull);

                b.Navigation("Adisyon");

                b.Navigation("Kurye");

                b.Navigation("OdemeTipi");

                b.Navigation("PazarYeriSiparis");
            });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Urun", b =>
            {
                // Restrict: a category that still has products cannot be deleted.
                b.HasOne("Mellanex.Restoran.Domain.Entities.UrunKategori", "Kategori")
                    .WithMany("Urunler")
                    .HasForeignKey("KategoriId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                // Restrict: a kitchen station assigned to any product cannot be deleted. Products
                // with a null station are not tied to one.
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

                // Deleting a product removes its recipe lines, while the stock item side
                // restricts, so stock items used in a recipe cannot be deleted.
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
                // Cascade chain: deleting a product removes its option groups and, through them,
                // their options. Options already used on check items restrict, so that chain fails
                // once an option has been sold.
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

            // These blocks declare the collection side of relationships already set up above; they
            // add no columns.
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
