/*
 * Extends the payment-type and payment tables in the "restoran" PostgreSQL schema and seeds a
 * fixed list of payment types, as one EF Core migration. Up adds two non-null boolean flags,
 * CariMi and KasayaGirer, to OdemeTipleri and a nullable Aciklama to Odemeler, then runs the seed
 * INSERT, which writes both flags and so must come after them. Down undoes this in reverse: it
 * removes the seeded rows that no payment points at, then drops the three columns.
 * BuildTargetModel describes every entity, index and relationship as they stand once the migration
 * is applied; it builds metadata only and sends no SQL.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260815203601_OdemeTipiKasaBayraklari")]
    public class OdemeTipiKasaBayraklari : Migration
    {
        /// <summary>Standart ödeme tiplerini ekler. Ada göre (unique index) ON CONFLICT DO NOTHING;
        /// yeniden çalıştırmaya dayanıklıdır, aynı adlı mevcut kayıtlara dokunulmaz.
        /// </summary>
        private const string VarsayilanOdemeTipleriSql = """
            INSERT INTO restoran."OdemeTipleri"
                ("Id","Ad","NakitMi","KasayaGirer","CariMi","Sira","RowCreatedDate","RowIsActive","RowIsDeleted")
            VALUES
                ('a1000000-0000-4000-8000-000000000001','Nakit',true,true,false,1,'2026-01-01 00:00:00',true,false),
                ('a1000000-0000-4000-8000-000000000002','Kredi Kartı',false,true,false,2,'2026-01-01 00:00:00',true,false),
                ('a1000000-0000-4000-8000-000000000003','Banka Kartı',false,true,false,3,'2026-01-01 00:00:00',true,false),
                ('a1000000-0000-4000-8000-000000000004','Yemek Kartı - Multinet',false,true,false,4,'2026-01-01 00:00:00',true,false),
                ('a1000000-0000-4000-8000-000000000005','Yemek Kartı - Sodexo',false,true,false,5,'2026-01-01 00:00:00',true,false),
                ('a1000000-0000-4000-8000-000000000006','Yemek Kartı - Edenred',false,true,false,6,'2026-01-01 00:00:00',true,false),
                ('a1000000-0000-4000-8000-000000000007','Yemek Kartı - Setcard',false,true,false,7,'2026-01-01 00:00:00',true,false),
                ('a1000000-0000-4000-8000-000000000008','Yemek Kartı - Metropol',false,true,false,8,'2026-01-01 00:00:00',true,false),
                ('a1000000-0000-4000-8000-000000000009','Yemek Kartı - Paye',false,true,false,9,'2026-01-01 00:00:00',true,false),
                ('a1000000-0000-4000-8000-000000000010','Havale / EFT',false,true,false,10,'2026-01-01 00:00:00',true,false),
                ('a1000000-0000-4000-8000-000000000011','QR / Mobil Ödeme',false,true,false,11,'2026-01-01 00:00:00',true,false),
                ('a1000000-0000-4000-8000-000000000012','Hediye Çeki',false,true,false,12,'2026-01-01 00:00:00',true,false),
                ('a1000000-0000-4000-8000-000000000013','Cari Hesap (Veresiye)',false,false,true,13,'2026-01-01 00:00:00',true,false),
                ('a1000000-0000-4000-8000-000000000014','Online Platform Ödemesi',false,false,false,14,'2026-01-01 00:00:00',true,false)
            ON CONFLICT ("Ad") DO NOTHING;
            """;

        /// <summary>
        /// EF Core runs these operations in the order they are added, so the three AddColumn calls
        /// reach the database before the seed. The seed's column list names CariMi and KasayaGirer,
        /// and it would fail on a table that lacks them. The INSERT writes 14 rows with Sira 1 to
        /// 14. Only Sira 1 has NakitMi true. Sira 1 to 12 have KasayaGirer true and CariMi false,
        /// Sira 13 has the reverse, and Sira 14 has both false. Every seeded row has RowIsActive
        /// true, RowIsDeleted false and RowUpdatedDate left NULL.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Adding a NOT NULL column to a table that already has rows needs a default, or
            // PostgreSQL rejects the ALTER because existing rows would hold NULL. With this
            // default, every OdemeTipleri row present before Up runs gets CariMi false. Rows
            // written by the seed set the flag explicitly, so this default does not apply to them.
            migrationBuilder.AddColumn<bool>(
                name: "CariMi",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // Existing rows get KasayaGirer true, the opposite of CariMi's default. A payment type
            // that was already in the table counts as KasayaGirer and not CariMi until something
            // changes it. A row that survived Down and is later skipped by the seed also ends up
            // in this state; the note on the column drops in Down shows that case.
            migrationBuilder.AddColumn<bool>(
                name: "KasayaGirer",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "boolean",
                nullable: false,
                defaultValue: true);

            // Aciklama is nullable and has no default, so existing Odemeler rows keep NULL and no
            // backfill runs. The limit of 255 matches HasMaxLength(255) on Odeme.Aciklama in the
            // target model, which keeps the entity and the column in step. A longer string is
            // rejected by PostgreSQL when saved.
            migrationBuilder.AddColumn<string>(
                name: "Aciklama",
                schema: "restoran",
                table: "Odemeler",
                type: "character varying(255)",
                maxLength: 255,
                nullable: true);

            // varsayılan ödeme tiplerini ekle
            migrationBuilder.Sql(VarsayilanOdemeTipleriSql);
        }

        /// <summary>
        /// The delete comes before the column drops, though it does not read the dropped columns.
        /// It matches only the fourteen Id values that the seed uses. A row that already held one
        /// of the seeded names keeps its own Id, and the seed skipped it, so Down leaves it alone.
        /// The NOT EXISTS check keeps any seeded type that an Odemeler row still references. The
        /// Odeme to OdemeTipi foreign key is Restrict, so deleting such a row would abort the whole
        /// rollback. For example, if 'Nakit' has been used in a payment, the 'Nakit' row stays and
        /// the other unused rows go.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Yalnızca bu migration'ın eklediği Id'lere sahip ve hiçbir Odemeler satırının
            // referans vermediği ödeme tipleri silinir. Ada göre silme YAPILMAZ.
            migrationBuilder.Sql(
                """
                DELETE FROM restoran."OdemeTipleri"
                WHERE "Id" IN (
                    'a1000000-0000-4000-8000-000000000001','a1000000-0000-4000-8000-000000000002',
                    'a1000000-0000-4000-8000-000000000003','a1000000-0000-4000-8000-000000000004',
                    'a1000000-0000-4000-8000-000000000005','a1000000-0000-4000-8000-000000000006',
                    'a1000000-0000-4000-8000-000000000007','a1000000-0000-4000-8000-000000000008',
                    'a1000000-0000-4000-8000-000000000009','a1000000-0000-4000-8000-000000000010',
                    'a1000000-0000-4000-8000-000000000011','a1000000-0000-4000-8000-000000000012',
                    'a1000000-0000-4000-8000-000000000013','a1000000-0000-4000-8000-000000000014')
                  AND NOT EXISTS (
                    SELECT 1 FROM restoran."Odemeler" o WHERE o."OdemeTipiId" = restoran."OdemeTipleri"."Id");
                """);

            // Dropping CariMi and KasayaGirer discards their values on the rows that the delete
            // kept. If Up runs again, ON CONFLICT ("Ad") skips those rows. A kept 'Cari Hesap
            // (Veresiye)' row then comes back with the column defaults, CariMi false and
            // KasayaGirer true, and not with its seeded values of true and false.
            migrationBuilder.DropColumn(
                name: "CariMi",
                schema: "restoran",
                table: "OdemeTipleri");

            migrationBuilder.DropColumn(
                name: "KasayaGirer",
                schema: "restoran",
                table: "OdemeTipleri");

            // Dropping Aciklama from Odemeler deletes every note stored on a payment. Down copies
            // it nowhere, so running Up again brings back the column with NULL in every row.
            migrationBuilder.DropColumn(
                name: "Aciklama",
                schema: "restoran",
                table: "Odemeler");
        }

        /// <summary>
        /// Describes the model as the database looks once this migration has run, and EF Core reads
        /// it as the migration's target model. It creates no tables and sends no SQL. Each entity
        /// type is first declared with its columns, key, indexes and table. Later blocks for the
        /// same type name add its foreign keys, and then its collection navigations. EF merges all
        /// blocks with one type name into a single entity definition, so the order of the blocks
        /// only groups the statements.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // "restoran" is the default schema, and every ToTable call and every operation in Up
            // and Down names the same schema. The value 63 is PostgreSQL's limit on identifier
            // length. EF Core truncates generated names for keys, indexes and constraints to fit
            // it, so a long name may not appear in the database exactly as EF would otherwise
            // build it.
            modelBuilder.HasDefaultSchema("restoran").HasAnnotation("ProductVersion", "8.0.10").HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Sets identity BY DEFAULT as the model-wide way to generate integer values, which
            // would still accept an explicit value on insert. Every key in this model is a uuid.
            // The two generated integer properties, Adisyon.AdisyonNo and OlayKuyrugu.Sira, each
            // override this with identity ALWAYS.
            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            // Audit has only its primary key. RecordId and UserId are plain uuid columns, with no
            // foreign key or index behind them. Audit also lacks the RowIsActive and RowIsDeleted
            // pair and its index, which every other entity in this model has.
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

        // Every date column in this model is "timestamp without time zone". The database stores
        // the clock value with no offset, so the meaning of a stored time depends on how the
        // writing code fills it.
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
        // Every entity's Guid Id is marked ValueGeneratedOnAdd with no database default, so EF
        // Core gives the key a value on the client side before the INSERT.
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

        // AdisyonNo is a bigint numbered by the database. It also has a unique index, so two rows
        // can never share a number, even when one of them is soft-deleted.
        b.Property<long>("AdisyonNo")
            .ValueGeneratedOnAdd()
            .HasColumnType("bigint");

        // Identity ALWAYS means PostgreSQL assigns the value itself. An INSERT that supplies
        // AdisyonNo is rejected unless it uses OVERRIDING SYSTEM VALUE, and EF Core does not send
        // the column on insert.
        NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("AdisyonNo"));

        // numeric(14,2) holds 14 digits, two of them after the point, so the largest amount is
        // 999,999,999,999.99. PostgreSQL rounds extra decimals when storing, so 10.005 is saved as
        // 10.01. All money columns in this model use this type.
        b.Property<decimal>("AraToplam")
            .HasPrecision(14, 2)
            .HasColumnType("numeric(14,2)");

        // Each enum-like string in this model, such as Durum, SatisTipi, Kanal, Platform, Rol,
        // Birim, HareketTipi and Kaynak, is stored as character varying(40). Filters in the
        // database, such as the MasaId index filter, compare against these exact text values.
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

        // Versiyon is a concurrency token. EF Core puts the value it loaded into the WHERE clause
        // of its UPDATE and DELETE statements. If another writer has changed Versiyon since then,
        // no row matches and SaveChanges throws DbUpdateConcurrencyException instead of
        // overwriting the other change.
        b.Property<int>("Versiyon")
            .IsConcurrencyToken()
            .HasColumnType("integer");

        b.HasKey("Id");

        b.HasIndex("AcanPersonelId");

        b.HasIndex("AdisyonNo")
            .IsUnique();

        b.HasIndex("KasaOturumId");

        // At most one row per MasaId may have Durum 'Acik' and RowIsDeleted false at a time. A
        // second open check on the same table fails on insert. Once the first row's Durum changes,
        // or it is flagged deleted, another may be opened. Rows with a NULL MasaId never conflict
        // here, because PostgreSQL does not treat NULLs as equal in a unique index.
        b.HasIndex("MasaId")
            .IsUnique()
            .HasFilter("\"Durum\" = 'Acik' AND \"RowIsDeleted\" = false");

        // A composite index only helps queries that filter on its leading column. This one serves
        // Durum, or Durum with KapanisTarihi; the next one serves Durum, or Durum with MasaId.
        b.HasIndex("Durum", "KapanisTarihi");

        b.HasIndex("Durum", "MasaId");

        // Each entity in this model carries this (RowIsActive, RowIsDeleted) index. None of the
        // unique indexes, except the MasaId one, filter on RowIsDeleted, so a row flagged deleted
        // still holds its unique values.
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

        // numeric(5,2) allows three digits before the point and two after, so KdvOrani ranges up
        // to 999.99. Urun.KdvOrani uses the same type.
        b.Property<decimal>("KdvOrani")
            .HasPrecision(5, 2)
            .HasColumnType("numeric(5,2)");

        // numeric(12,3) keeps three decimals, so a quantity such as 0.250 is stored exactly, and
        // the largest value is 999,999,999.999. All quantity columns in the stock and recipe
        // tables share this type.
        b.Property<decimal>("Miktar")
            .HasPrecision(12, 3)
            .HasColumnType("numeric(12,3)");

        // HasDefaultValue together with ValueGeneratedOnAdd gives the column a DEFAULT false in
        // the database. An INSERT that leaves the column out gets false from PostgreSQL.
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

        // SatirToplam and SecenekEkFiyat are stored columns with no computed-column setting here,
        // so the database keeps whatever values the writing code supplies.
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

        // The same UrunSecenekId can appear only once per AdisyonKalemId. Attaching an option
        // twice to one line fails on insert, while the single-column UrunSecenekId index serves
        // lookups by option alone.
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

        // SayilanKapanisTutari is the only nullable amount on KasaOturum, so a stored NULL and a
        // stored 0.00 stay distinct values. KapanisTarihi and KapatanPersonelId are nullable in
        // the same way.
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

        // Ad is unique with no filter, so no two stations may share a name. This holds even when
        // one of them is flagged deleted.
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

        b.Property<int>("Versiyon")
            .IsConcurrencyToken()
            .HasColumnType("integer");

        b.HasKey("Id");

        // The unique index on AdisyonKalemId lets each line have at most one queue row. This is
        // the database side of the one-to-one relationship that KdsKuyruk declares further down.
        b.HasIndex("AdisyonKalemId")
            .IsUnique();

        b.HasIndex("HazirlayanPersonelId");

        b.HasIndex("KuyrugaGirisTarihi");

        b.HasIndex("RowIsActive", "RowIsDeleted");

        // Column order matters here. The index serves queries that fix IstasyonId, optionally
        // Durum and Oncelik, and then range over or order by KuyrugaGirisTarihi. A query that does
        // not filter on IstasyonId cannot use it as a prefix.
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

        // MasaNo is unique only within a SalonId. The same number, such as "12", may exist once in
        // each salon, but a second "12" in the same salon fails on insert.
        b.HasIndex("SalonId", "MasaNo")
            .IsUnique();

        b.ToTable("Masalar", "restoran");
    });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
    {
        b.Property<Guid>("Id")
            .ValueGeneratedOnAdd()
            .HasColumnType("uuid");

        // Aciklama is the column Up adds. Its length of 255 and its optional status match the
        // AddColumn call, so the model and the database agree after Up.
        b.Property<string>("Aciklama")
            .HasMaxLength(255)
            .HasColumnType("character varying(255)");

        b.Property<Guid>("AdisyonId")
            .HasColumnType("uuid");

        b.Property<Guid>("AlanPersonelId")
            .HasColumnType("uuid");

        b.Property<string>("IptalNedeni")
            .HasMaxLength(255)
            .HasColumnType("character varying(255)");

        b.Property<Guid>("OdemeTipiId")
            .HasColumnType("uuid");

        // Tutar, OdenenTutar and ParaUstu are three independent numeric(14,2) columns. No database
        // constraint links them, so any arithmetic between them happens in the code that writes
        // them.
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

        // The unique index on Ad is the conflict target of the seed's ON CONFLICT ("Ad"). Because
        // the index has no filter, a row flagged deleted that still holds a seeded name also makes
        // the seed skip that name.
        b.Property<string>("Ad")
            .IsRequired()
            .HasMaxLength(50)
            .HasColumnType("character varying(50)");

        // The defaults of false for CariMi and true for KasayaGirer repeat the defaultValue
        // arguments in Up. Changing one side alone would make the model and the database disagree.
        b.Property<bool>("CariMi")
            .ValueGeneratedOnAdd()
            .HasColumnType("boolean")
            .HasDefaultValue(false);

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

        // Sira is a bigint numbered by the database with identity ALWAYS, and its unique index
        // forbids repeats. The (Kanal, Sira) and (AgregaTipi, AgregaId, Sira) indexes put it last,
        // so rows for one Kanal, or for one aggregate, can be read in Sira order from the index.
        b.Property<long>("Sira")
            .ValueGeneratedOnAdd()
            .HasColumnType("bigint");

        NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("Sira"));

        // Veri is jsonb. PostgreSQL parses it on write and rejects text that is not valid JSON, so
        // a malformed payload fails at insert time and not later on read.
        b.Property<string>("Veri")
            .IsRequired()
            .HasColumnType("jsonb");

        b.HasKey("Id");

        // IslenmeTarihi is nullable and indexed, so lookups of rows with or without a processing
        // time can use this index.
        b.HasIndex("IslenmeTarihi");

        b.HasIndex("Sira")
            .IsUnique();

        b.HasIndex("Kanal", "Sira");

        b.HasIndex("RowIsActive", "RowIsDeleted");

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

        // Platform is unique without a filter, so the table holds at most one settings row per
        // Platform value, counting rows flagged deleted.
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

        // HamVeri is unbounded text, while KalemOzeti is capped at 2000 characters and required. A
        // longer summary is rejected on save, and the raw payload is not limited.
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

        // PaketId is unique only together with Platform. The same PaketId may exist under two
        // platforms, but inserting the same pair again fails, so a repeated order for one platform
        // cannot create a second row.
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

        // AuthUserId and PersonelKodu each have their own unique index, so one AuthUserId maps to
        // at most one Personel row. A duplicate code fails on insert even if the other row is
        // flagged deleted.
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

        // AdisyonKalemId and TedarikciId are nullable, so a stock movement may belong to neither a
        // check line nor a supplier. PersonelId and StokKalemId are required.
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

        // OncekiMiktar, Miktar and SonrakiMiktar use the same numeric(12,3) as
        // StokKalem.MevcutMiktar. No database rule ties the three together, so any arithmetic
        // between them happens in the code that writes them.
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

        // This (StokKalemId, RowCreatedDate) index lets movements for one stock item be read in
        // creation order without a separate sort.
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

        // StokKalem has its own Versiyon token. Two concurrent saves that both change the same
        // item's MevcutMiktar cannot both succeed: the second finds no matching row and throws.
        b.Property<int>("Versiyon")
            .IsConcurrencyToken()
            .HasColumnType("integer");

        b.HasKey("Id");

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

        // Foto is stored inline as bytea in the Urunler row, with no size limit set here.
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

        b.HasIndex("UrunKodu")
            .IsUnique();

        // The (HizliSatistaGorunur, Sira) index serves queries that filter on HizliSatistaGorunur
        // and order by Sira.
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

        // The database default for RenkKodu is exactly seven characters, matching HasMaxLength(7).
        // A longer value is rejected on save, and a row that omits the column gets the default.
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

        // The same StokKalemId may appear only once in one product's recipe. A second row for the
        // same (UrunId, StokKalemId) pair fails on insert.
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

        // Option names are unique within a GrupId, and group names are unique within a UrunId. The
        // same name may repeat in other groups or products.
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

        // EnAzSecim and EnCokSecim both default to 0 in the database. No check constraint orders
        // them, so the model does not enforce EnAzSecim being no greater than EnCokSecim.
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

            // All foreign keys on Adisyon are Restrict. A Personel, KasaOturum or Masa that a
            // check refers to cannot be deleted while that check exists.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
    {
        b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AcanPersonel")
            .WithMany()
            .HasForeignKey("AcanPersonelId")
            .OnDelete(DeleteBehavior.Restrict)
            .IsRequired();

        b.HasOne("Mellanex.Restoran.Domain.Entities.KasaOturum", "KasaOturum")
            .WithMany("Adisyonlar")
            .HasForeignKey("KasaOturumId")
            .OnDelete(DeleteBehavior.Restrict)
            .IsRequired();

        // MasaId is Guid? and the relationship is not marked IsRequired, so a check may have no
        // table. The filtered unique index on MasaId then does not apply to it.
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
        // Deleting an Adisyon cascades to its AdisyonKalem rows, and each of those cascades to its
        // AdisyonKalemSecenek and KdsKuyruk rows. Example: a check with three lines and no
        // payments can be deleted in one statement. If one of those lines has a StokHareket, that
        // row's Restrict key makes the whole delete fail.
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
        // WithOne, with the foreign key on KdsKuyruk, makes this a one-to-one relationship, backed
        // by the unique index on AdisyonKalemId. Deleting a line removes its queue row through the
        // cascade.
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
        // Odeme to Adisyon is Restrict. A check with any payment cannot be deleted, which stops
        // the cascade to its lines before it starts.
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

        // Odeme to OdemeTipi is Restrict. A payment type in use cannot be deleted, which is why
        // Down's DELETE skips referenced types instead of failing.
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
        // The AdisyonKalem link is optional and Restrict. A stock movement with a NULL
        // AdisyonKalemId blocks nothing, but one that points at a line blocks that line's
        // deletion.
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
        // Urun to UrunKategori and Urun to KdsIstasyon are Restrict, so a category or station
        // cannot be deleted while a product refers to it. KdsIstasyonId is nullable, so a product
        // may have no station.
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

        // Deleting an Urun cascades to its UrunRecete rows and its UrunSecenekGrubu rows, and each
        // group cascades to its UrunSecenek rows. AdisyonKalem to Urun and AdisyonKalemSecenek to
        // UrunSecenek are Restrict, so a product that appears on any check line cannot be deleted.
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

            // These blocks only declare the collection side of relationships configured above,
            // such as Kalemler and Odemeler on Adisyon. They add no columns or constraints.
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
