using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class IlkOlusturma : Migration
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Objects without an explicit schema land in "restoran". Every ToTable call below also
            // names "restoran" explicitly.
            modelBuilder
                .HasDefaultSchema("restoran")
                .HasAnnotation("ProductVersion", "8.0.10")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // The identity-by-default strategy applies only to integer keys picked up by
            // convention. All keys here are uuid, and the two identity columns below override it
            // with GENERATED ALWAYS.
            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            // Audit rows have no foreign keys. UserId and RecordId are plain uuids, so they can
            // outlive or predate the rows they name, and deleting a user or record never touches
            // them. Apart from the key, no column is indexed, so lookups by TableName or RecordId
            // scan the table.
            modelBuilder.Entity("Mellanex.Library.Domain.Entities.Audit", b =>
                {
                    // There is no database default for the uuid key, so the value comes from EF's
                    // value generation when the entity is added with an empty Guid.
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

                    // "timestamp without time zone" stores no offset. Npgsql refuses to write a
                    // DateTime whose Kind is Utc into such a column, and values read back come
                    // with Kind Unspecified. Every DateTime column below follows the same rule.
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

                    // GENERATED ALWAYS identity: PostgreSQL rejects an INSERT that supplies
                    // AdisyonNo unless it uses OVERRIDING SYSTEM VALUE, so the entity's value must
                    // stay unset on add. The sequence does not give numbers back after a rollback
                    // or failed insert, so AdisyonNo values can have gaps (for example 41, 42,
                    // 44). They are unique but not contiguous.
                    NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("AdisyonNo"));

                    // numeric(14,2) holds at most 999,999,999,999.99. On store, PostgreSQL rounds
                    // extra decimals, so 12.345 is saved as 12.35. A value with more than 12
                    // integer digits raises a numeric field overflow. The other money columns use
                    // the same type.
                    b.Property<decimal>("AraToplam")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    // IsUnicode(false) does not change a PostgreSQL varchar. The column type stays
                    // character varying(40), and a longer value fails on write.
                    b.Property<string>("Durum")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<decimal>("GenelToplam")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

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

                    // smallint allows -32768 to 32767. A larger guest count fails on write instead
                    // of wrapping.
                    b.Property<short>("MisafirSayisi")
                        .HasColumnType("smallint");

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

                    // This is a concurrency token that is not database-generated. Each UPDATE adds
                    // "WHERE Versiyon = <loaded value>", and zero affected rows raises
                    // DbUpdateConcurrencyException. A conflict is only detected if the writer
                    // changes the value, for example from 3 to 4. If both writers save 3
                    // unchanged, the second silently overwrites the first.
                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("AcanPersonelId");

                    // The unique index duplicates the guarantee the identity already gives and
                    // lets lookups by AdisyonNo use an index.
                    b.HasIndex("AdisyonNo")
                        .IsUnique();

                    b.HasIndex("KasaOturumId");

                    b.HasIndex("MasaId");

                    // Serves filtering by Durum together with a KapanisTarihi range, for example
                    // closed orders in a date window.
                    b.HasIndex("Durum", "KapanisTarihi");

                    // Serves finding orders in a given state for a table, for example whether a
                    // table already has an open order.
                    b.HasIndex("Durum", "MasaId");

                    // Serves the common RowIsActive/RowIsDeleted filter. Each entity below carries
                    // the same pair and the same index.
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

                    b.Property<string>("IptalIkramNedeni")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    // numeric(5,2) holds up to 999.99, so a rate such as 18.00 fits with room to
                    // spare. Fractions beyond two decimals are rounded.
                    b.Property<decimal>("KdvOrani")
                        .HasPrecision(5, 2)
                        .HasColumnType("numeric(5,2)");

                    // numeric(12,3) allows fractional quantities up to 999,999,999.999. For
                    // example, 0.5 or 1.250 can be stored.
                    b.Property<decimal>("Miktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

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

                    // SatirToplam is stored, not computed by the database. Nothing in this model
                    // ties it to BirimFiyat, Miktar or SecenekEkFiyat, so keeping it consistent
                    // falls to the code that writes it.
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

                    // EkFiyat is stored on the line option itself. A later change to
                    // UrunSecenek.EkFiyat does not alter rows already written here.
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

                    // The same option can be attached only once per order line. The index has no
                    // filter on RowIsDeleted, so a soft-deleted row still occupies the pair, and
                    // re-adding that option to the same line fails. All unique indexes in this
                    // model share that property.
                    b.HasIndex("AdisyonKalemId", "UrunSecenekId")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("AdisyonKalemSecenekleri", "restoran");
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

                    // This closing amount is nullable, which allows a session to exist before a
                    // counted amount is recorded.
                    b.Property<decimal?>("SayilanKapanisTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.HasKey("Id");

                    b.HasIndex("AcanPersonelId");

                    // A single-column index on Durum serves finding sessions by state, for example
                    // the currently open one.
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

                    // Station names are unique across all rows, soft-deleted ones included.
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

                    // IstasyonId is required, so every queue entry belongs to a station even
                    // though Urun.KdsIstasyonId is optional.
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

                    // Unique on AdisyonKalemId, so an order line has at most one kitchen queue
                    // entry. This backs the one-to-one relationship declared for KdsKuyruk further
                    // down. Inserting a second entry for the same line fails.
                    b.HasIndex("AdisyonKalemId")
                        .IsUnique();

                    b.HasIndex("HazirlayanPersonelId");

                    b.HasIndex("KuyrugaGirisTarihi");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // Column order suits queries that match IstasyonId and Durum exactly, then
                    // sort by Oncelik and then KuyrugaGirisTarihi. A query that filters only on
                    // Durum cannot use the leading column and gets little from this index.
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

                    // MasaNo is unique per salon only. The same number, for example "5", may exist
                    // once in each of two salons.
                    b.HasIndex("SalonId", "MasaNo")
                        .IsUnique();

                    b.ToTable("Masalar", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AdisyonId")
                        .HasColumnType("uuid");

                    b.Property<Guid>("AlanPersonelId")
                        .HasColumnType("uuid");

                    b.Property<Guid>("OdemeTipiId")
                        .HasColumnType("uuid");

                    // OdenenTutar, ParaUstu and Tutar are independent columns. No check constraint
                    // relates them in this model.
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

                    b.HasIndex("OdemeTipiId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Odemeler", "restoran");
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

                    // NakitMi is a flag stored per payment type, so cash handling can be decided
                    // from the type row.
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

                    // Payment type names are unique, soft-deleted rows included.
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

                    // Sira is an identity and not the primary key. Id stays the key, and Sira
                    // supplies a database-wide order together with a unique index.
                    b.Property<long>("Sira")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    // Sira is a GENERATED ALWAYS identity, like AdisyonNo. PostgreSQL assigns it
                    // when the row is inserted, not when the transaction commits. A transaction
                    // that inserts later but commits earlier therefore makes a higher Sira visible
                    // before a lower one. A reader that resumes after the highest Sira it has seen
                    // can skip a row that appears later with a smaller number. Numbers taken by
                    // rolled-back inserts are never reused, so gaps are normal.
                    NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("Sira"));

                    // jsonb: PostgreSQL rejects text that is not valid JSON and stores it parsed.
                    // Key order, duplicate keys and whitespace of the original string are not
                    // kept, so reading Veri back may not return the exact string that was written.
                    b.Property<string>("Veri")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    // IslenmeTarihi is nullable. A PostgreSQL btree indexes NULLs, so this index
                    // can serve both "IS NULL" filters and date ranges.
                    b.HasIndex("IslenmeTarihi");

                    b.HasIndex("Sira")
                        .IsUnique();

                    // Serves reading one Kanal's events in Sira order, for example "Kanal = x AND
                    // Sira > n ORDER BY Sira".
                    b.HasIndex("Kanal", "Sira");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // This index serves reading one aggregate's events in Sira order: equality on
                    // AgregaTipi and AgregaId, then a range or sort on Sira.
                    b.HasIndex("AgregaTipi", "AgregaId", "Sira");

                    b.ToTable("OlayKuyruklari", "restoran");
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

                    // FcmToken is unbounded text and nullable, so staff without a registered
                    // device are allowed.
                    b.Property<string>("FcmToken")
                        .HasColumnType("text");

                    b.Property<string>("PersonelKodu")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("character varying(20)");

                    // PinHash is nullable and capped at 255 characters, so staff may exist without
                    // a PIN.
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

                    // Each AuthUserId maps to at most one Personel row, including soft-deleted
                    // ones. Recreating staff for the same auth user after a soft delete fails.
                    b.HasIndex("AuthUserId")
                        .IsUnique();

                    // PersonelKodu is unique across all rows, soft-deleted ones included.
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

                    // AdisyonKalemId is optional, so stock movements that do not come from an
                    // order line are allowed.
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

                    // OncekiMiktar and SonrakiMiktar are stored as given. No constraint here
                    // relates them to Miktar or StokKalem.MevcutMiktar.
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

                    // Serves reading one stock item's movement history in creation order.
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

                    // KritikSeviye uses the same scale as MevcutMiktar, numeric(12,3), so the two
                    // compare without rounding.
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

                    // Same rule as for Adisyon.Versiyon: stock updates conflict only if the writer
                    // changes this value.
                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    // Stock item names are unique across all rows, soft-deleted ones included.
                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("StokKalemleri", "restoran");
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

                    // Supplier names are unique. Telefon and VergiNo are optional and not unique.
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

                    b.Property<decimal>("Fiyat")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    // Foto is bytea inside the Urun row, so a query that loads whole Urun entities
                    // also pulls every photo. Projecting without Foto avoids that.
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

                    // KdsIstasyonId is nullable, so a product may have no station.
                    b.Property<Guid?>("KdsIstasyonId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("KdvOrani")
                        .HasPrecision(5, 2)
                        .HasColumnType("numeric(5,2)");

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

                    b.Property<string>("UrunKodu")
                        .IsRequired()
                        .HasMaxLength(30)
                        .HasColumnType("character varying(30)");

                    b.HasKey("Id");

                    b.HasIndex("KategoriId");

                    b.HasIndex("KdsIstasyonId");

                    // UrunKodu is unique across all products, soft-deleted ones included.
                    b.HasIndex("UrunKodu")
                        .IsUnique();

                    // Serves listing quick-sale products ordered by Sira.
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

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    // The value is generated on add and has a database default. EF omits the
                    // column from the INSERT when the property still holds its CLR default (null),
                    // so PostgreSQL fills in "#607D8B". Any other value that is set is sent as-is.
                    // The length is 7 characters, which fits '#' plus six hex digits.
                    b.Property<string>("RenkKodu")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasMaxLength(7)
                        .HasColumnType("character varying(7)")
                        .HasDefaultValue("#607D8B");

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

                    // A stock item appears at most once in a product's recipe, so quantities for
                    // the same ingredient must be combined into one row.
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

                    // Option names are unique within a group. The same name may be reused in
                    // another group.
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

                    // Group names are unique within a product.
                    b.HasIndex("UrunId", "Ad")
                        .IsUnique();

                    b.ToTable("UrunSecenekGruplari", "restoran");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    // Restrict on staff keys means a Personel row that opened, added, served,
                    // closed or moved anything cannot be hard-deleted while those rows exist.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AcanPersonel")
                        .WithMany()
                        .HasForeignKey("AcanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Restrict: a cash session with orders cannot be deleted.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.KasaOturum", "KasaOturum")
                        .WithMany("Adisyonlar")
                        .HasForeignKey("KasaOturumId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // MasaId is optional, so an order may have no table. Deleting a table that
                    // orders still reference fails.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa")
                        .WithMany()
                        .HasForeignKey("MasaId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.Navigation("AcanPersonel");

                    b.Navigation("KasaOturum");

                    b.Navigation("Masa");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
                {
                    // Deleting an Adisyon cascades to its Kalemler, and from there to their
                    // Secenekler and KdsKuyruk rows. The delete still fails while any Odeme row
                    // points at the Adisyon, or any StokHareket row points at one of its lines,
                    // because both of those keys are Restrict.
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

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun")
                        .WithMany()
                        .HasForeignKey("UrunId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Adisyon");

                    b.Navigation("EkleyenPersonel");

                    b.Navigation("Urun");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalemSecenek", b =>
                {
                    // Removing an order line removes its chosen options with it.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                        .WithMany("Secenekler")
                        .HasForeignKey("AdisyonKalemId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Restrict: an option chosen on any order line cannot be deleted. This also
                    // blocks the cascade from its group or product.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.UrunSecenek", "UrunSecenek")
                        .WithMany()
                        .HasForeignKey("UrunSecenekId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("AdisyonKalem");

                    b.Navigation("UrunSecenek");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KasaOturum", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AcanPersonel")
                        .WithMany()
                        .HasForeignKey("AcanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // KapatanPersonelId is optional, which allows a session that has not yet been
                    // closed by anyone.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "KapatanPersonel")
                        .WithMany()
                        .HasForeignKey("KapatanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.Navigation("AcanPersonel");

                    b.Navigation("KapatanPersonel");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsKuyruk", b =>
                {
                    // One-to-one with a required key. The queue entry lives only as long as its
                    // order line and is removed by cascade with it.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                        .WithOne("KdsKuyruk")
                        .HasForeignKey("Mellanex.Restoran.Domain.Entities.KdsKuyruk", "AdisyonKalemId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "HazirlayanPersonel")
                        .WithMany()
                        .HasForeignKey("HazirlayanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict);

                    // Restrict: a station with queued items cannot be deleted.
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
                    // Restrict: a salon that still has tables cannot be deleted.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Salon", "Salon")
                        .WithMany("Masalar")
                        .HasForeignKey("SalonId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Salon");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
                {
                    // Restrict: payments are not removed with their order. An order with payments
                    // cannot be deleted at all.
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

                    b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi")
                        .WithMany()
                        .HasForeignKey("OdemeTipiId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Adisyon");

                    b.Navigation("AlanPersonel");

                    b.Navigation("OdemeTipi");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokHareket", b =>
                {
                    // Restrict on an optional key: an order line referenced by a stock movement
                    // cannot be deleted. The key is not cleared either.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                        .WithMany()
                        .HasForeignKey("AdisyonKalemId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel")
                        .WithMany()
                        .HasForeignKey("PersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Restrict: a stock item with movements or recipe rows cannot be deleted.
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
                    // Restrict: a category that still has products cannot be deleted.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.UrunKategori", "Kategori")
                        .WithMany("Urunler")
                        .HasForeignKey("KategoriId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Restrict on an optional key: a station assigned to products cannot be
                    // deleted until they are reassigned or cleared.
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

                    // Deleting an Urun cascades to its recipe rows and option groups, and through
                    // the groups to their options. The delete fails once any AdisyonKalem
                    // references the product, since that key is Restrict. It also fails once any
                    // AdisyonKalemSecenek references one of the cascaded options.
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
                    // Options belong to their group and are removed with it, unless an order line
                    // option blocks the delete.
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

            // These blocks only declare the collection side of relationships already configured
            // above. They add no keys or columns.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    b.Navigation("Kalemler");

                    b.Navigation("Odemeler");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
                {
                    b.Navigation("KdsKuyruk");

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
