/*
 * Replaces the four integration columns on restoran."OdemeTipleri" with key/value rows in a new
 * restoran."OdemeTipiParametreleri" table, and gives each payment type a required Saglayici
 * column. Up adds Saglayici, filling existing rows with 'Yok'. It then creates the parameter table
 * with its key, foreign key and indexes, and copies every non-empty old value into a parameter row
 * through raw SQL. Types that received parameters become 'Diger', and only after that are six old
 * columns dropped. Down re-creates those columns, writes the parameter values back and drops the
 * table. BuildTargetModel records the whole entity model as it stands after Up, which EF Core
 * diffs against when it generates the next migration.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260824060411_OdemeSaglayiciParametreleri")]
    public class OdemeSaglayiciParametreleri : Migration
    {
        /// <summary>Dört eski entegrasyon kolonunu parametreye çevirir; parametresi olan ödeme tiplerinin sağlayıcısı Diger olarak işaretlenir.</summary>
        private const string EskiAlanlariParametreyeTasi = """
INSERT INTO restoran."OdemeTipiParametreleri"
    ("Id", "OdemeTipiId", "Anahtar", "Deger", "RowCreatedDate", "RowIsActive", "RowIsDeleted")
SELECT gen_random_uuid(), t."Id", k."Anahtar", k."Deger", NOW() AT TIME ZONE 'UTC', TRUE, FALSE
FROM restoran."OdemeTipleri" t
CROSS JOIN LATERAL (VALUES
    ('apiAdresi', t."ApiAdresi"),
    ('apiAnahtari', t."ApiAnahtari"),
    ('apiSifresi', t."ApiSifresi"),
    ('terminalNo', t."TerminalNo")
) AS k("Anahtar", "Deger")
WHERE k."Deger" IS NOT NULL AND k."Deger" <> '';

UPDATE restoran."OdemeTipleri" SET "Saglayici" = 'Diger'
WHERE "Id" IN (SELECT DISTINCT "OdemeTipiId" FROM restoran."OdemeTipiParametreleri");
""";

        /// <summary>Parametre değerlerini yeniden oluşturulan dört eski kolona geri yazar.</summary>
        private const string ParametreleriEskiAlanlaraTasi = """
UPDATE restoran."OdemeTipleri" t SET
    "ApiAdresi" = (SELECT p."Deger" FROM restoran."OdemeTipiParametreleri" p WHERE p."OdemeTipiId" = t."Id" AND p."Anahtar" = 'apiAdresi'),
    "ApiAnahtari" = (SELECT p."Deger" FROM restoran."OdemeTipiParametreleri" p WHERE p."OdemeTipiId" = t."Id" AND p."Anahtar" = 'apiAnahtari'),
    "ApiSifresi" = (SELECT p."Deger" FROM restoran."OdemeTipiParametreleri" p WHERE p."OdemeTipiId" = t."Id" AND p."Anahtar" = 'apiSifresi'),
    "TerminalNo" = (SELECT p."Deger" FROM restoran."OdemeTipiParametreleri" p WHERE p."OdemeTipiId" = t."Id" AND p."Anahtar" = 'terminalNo');
""";

        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Önce parametre tablosu ve ödeme tipi sağlayıcısı eklenir; eski kolonlardaki veri silinmeden önce taşınır.
            migrationBuilder.AddColumn<string>(
                name: "Saglayici",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(40)",
                maxLength: 40,
                nullable: false,
                defaultValue: "Yok");

            // Each parameter row ties one Anahtar/Deger pair to one payment type. Id has no
            // database default, so every insert must supply it; the copy SQL in Up calls
            // gen_random_uuid() for this. Deger is nullable and holds up to 512 characters. That
            // is at least as wide as every old column it receives (255 for ApiAdresi, 512 for
            // ApiAnahtari and ApiSifresi, 50 for TerminalNo), so the copy cannot overflow it.
            // Copied rows leave RowUpdatedDate null because the INSERT names no value for it.
            migrationBuilder.CreateTable(
                name: "OdemeTipiParametreleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    OdemeTipiId = table.Column<Guid>(type: "uuid", nullable: false),
                    Anahtar = table.Column<string>(type: "character varying(40)", maxLength: 40, nullable: false),
                    Deger = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // The primary key is Id alone; uniqueness of a key within one payment type
                    // comes from the separate unique index created below, not from the key.
                    table.PrimaryKey("PK_OdemeTipiParametreleri", x => x.Id);
                    // Cascade means deleting a row of OdemeTipleri also deletes its parameter rows
                    // in the database. The foreign key exists before the copy runs, so every
                    // OdemeTipiId the INSERT writes must already be in OdemeTipleri. It always is,
                    // because the INSERT takes those ids from the same table it joins against.
                    table.ForeignKey(
                        name: "FK_OdemeTipiParametreleri_OdemeTipleri_OdemeTipiId",
                        column: x => x.OdemeTipiId,
                        principalSchema: "restoran",
                        principalTable: "OdemeTipleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Allows at most one row per (OdemeTipiId, Anahtar). The copy satisfies it because its
            // VALUES list names each of the four keys once per type, so a type yields zero to four
            // rows with distinct keys. Down depends on this index as well. Each of its scalar
            // subqueries must return no more than one row, and a second row with the same key
            // would make PostgreSQL raise an error instead of picking one.
            migrationBuilder.CreateIndex(
                name: "IX_OdemeTipiParametreleri_OdemeTipiId_Anahtar",
                schema: "restoran",
                table: "OdemeTipiParametreleri",
                columns: new[] { "OdemeTipiId", "Anahtar" },
                unique: true);

            // A composite index on the two soft-delete flags, matching the one every other table
            // in the model carries. Rows written by the copy get RowIsActive TRUE and RowIsDeleted
            // FALSE, so they count as live, undeleted rows.
            migrationBuilder.CreateIndex(
                name: "IX_OdemeTipiParametreleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "OdemeTipiParametreleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Eski kolon değerlerini parametre satırlarına taşı; parametresi olan tiplerin sağlayıcısını Diger yap.
            migrationBuilder.Sql(EskiAlanlariParametreyeTasi);

            // The drops come after the copy; dropping first would destroy the values before they
            // reach the parameter table. The copy maps the old columns to the keys apiAdresi,
            // apiAnahtari, apiSifresi and terminalNo, skipping NULL and empty strings. Example: a
            // type with ApiAdresi set, ApiAnahtari empty and the other two NULL gets one row with
            // key apiAdresi and Saglayici 'Diger'. A type whose four columns are all NULL or empty
            // gets no rows and keeps 'Yok'.
            migrationBuilder.DropColumn(name: "ApiAdresi", schema: "restoran", table: "OdemeTipleri");

            // ApiAnahtari's value, when non-empty, now lives only in the apiAnahtari parameter row
            // of the same type.
            migrationBuilder.DropColumn(name: "ApiAnahtari", schema: "restoran", table: "OdemeTipleri");

            // ApiAnahtariMaskeli is not among the four columns the copy reads, so its values are
            // not carried into any parameter row before this drop removes them.
            migrationBuilder.DropColumn(name: "ApiAnahtariMaskeli", schema: "restoran", table: "OdemeTipleri");

            // ApiSifresi's value, when non-empty, now lives only in the apiSifresi parameter row;
            // its text is copied as it was, without any change.
            migrationBuilder.DropColumn(name: "ApiSifresi", schema: "restoran", table: "OdemeTipleri");

            // SaglayiciAdi is likewise dropped without being copied. The new Saglayici column is
            // set only to 'Yok' or 'Diger' by this migration and never takes the text this column
            // held.
            migrationBuilder.DropColumn(name: "SaglayiciAdi", schema: "restoran", table: "OdemeTipleri");

            // After this drop OdemeTipleri has none of the six old integration columns, and the
            // OdemeTipi entity in the target model below lists none of them.
            migrationBuilder.DropColumn(name: "TerminalNo", schema: "restoran", table: "OdemeTipleri");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down removes Saglayici first. The write-back SQL never reads it, so this order has
            // no effect on the result. On rollback, however, the 'Yok' and 'Diger' values are
            // lost, along with anything else stored in the column by then.
            migrationBuilder.DropColumn(name: "Saglayici", schema: "restoran", table: "OdemeTipleri");

            // The old columns come back nullable and without defaults, so PostgreSQL can add them
            // to rows that already exist, filling them with NULL, before the write-back runs. Each
            // one gets its pre-migration length rather than the 512 that Deger allows.
            migrationBuilder.AddColumn<string>(
                name: "ApiAdresi",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(255)",
                maxLength: 255,
                nullable: true);

            // ApiAnahtari returns at 512 characters, the same width as Deger, so any apiAnahtari
            // parameter value fits back into it.
            migrationBuilder.AddColumn<string>(
                name: "ApiAnahtari",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(512)",
                maxLength: 512,
                nullable: true);

            // ApiAnahtariMaskeli is re-created, but the write-back SQL sets only ApiAdresi,
            // ApiAnahtari, ApiSifresi and TerminalNo. This column therefore holds NULL in every
            // row after rollback.
            migrationBuilder.AddColumn<string>(
                name: "ApiAnahtariMaskeli",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(40)",
                maxLength: 40,
                nullable: true);

            // ApiSifresi returns at 512 characters, matching Deger, so any apiSifresi value fits
            // back unchanged.
            migrationBuilder.AddColumn<string>(
                name: "ApiSifresi",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(512)",
                maxLength: 512,
                nullable: true);

            // SaglayiciAdi is re-created in the same way and is likewise not filled by the
            // write-back, leaving NULL in every row.
            migrationBuilder.AddColumn<string>(
                name: "SaglayiciAdi",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(75)",
                maxLength: 75,
                nullable: true);

            // TerminalNo is the narrowest re-created column, at 50 characters. The write-back
            // copies Deger as it is, so a stored parameter value longer than its target column
            // makes PostgreSQL reject the UPDATE with a length error. Example: a 60-character
            // terminalNo value, or a 300-character apiAdresi value against ApiAdresi's 255.
            migrationBuilder.AddColumn<string>(
                name: "TerminalNo",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(50)",
                maxLength: 50,
                nullable: true);

            // Parameter values are copied back into the re-created columns. Only after that is the
            // parameter table dropped, which also removes its foreign key to OdemeTipleri.
            migrationBuilder.Sql(ParametreleriEskiAlanlaraTasi);

            // The write-back is one UPDATE over all of OdemeTipleri. For each type, four
            // correlated subqueries look up the row with that OdemeTipiId and the matching Anahtar
            // and return its Deger, or NULL when no such row exists. They do not filter on
            // RowIsActive or RowIsDeleted, so every stored row counts. Rows with any other key are
            // ignored and disappear with the table, which is dropped here together with its
            // foreign key and both indexes.
            migrationBuilder.DropTable(
                name: "OdemeTipiParametreleri",
                schema: "restoran");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Tables with no explicit schema go to "restoran", and every ToTable call below also
            // names it. MaxIdentifierLength 63 is PostgreSQL's identifier limit, and EF Core
            // shortens generated names of keys, indexes and constraints to fit it.
            modelBuilder
                .HasDefaultSchema("restoran")
                .HasAnnotation("ProductVersion", "8.0.10")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Makes identity BY DEFAULT the convention for database-generated integer keys. All
            // primary keys in this model are Guid, so the convention reaches none of them, and the
            // two long counters, AdisyonNo and OlayKuyrugu's Sira, override it with ALWAYS.
            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            // The audit entity is the only one here without RowIsActive, RowIsDeleted or
            // RowUpdatedDate, and it has no index besides its primary key. Its strings are
            // unbounded text; Action, TableName and Username are required, while CustomerId,
            // IpAddress and the two value columns may be null.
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

                    // RowCreatedDate is timestamp without time zone here as in every entity. This
                    // matches the copy SQL in Up, which converts NOW() to UTC before storing it in
                    // such a column.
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

            // Snapshot blocks list each entity's properties alphabetically, so this order says
            // nothing about column order in the database. Adisyon pairs its Guid key with a
            // separate database-numbered AdisyonNo, several numeric(14,2) amounts and a Versiyon
            // concurrency token.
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

                    // ValueGeneratedOnAdd tells EF Core to leave AdisyonNo out of the INSERT and
                    // read back the number the database assigned.
                    b.Property<long>("AdisyonNo")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    // Identity ALWAYS means PostgreSQL takes each number from the column's
                    // sequence and rejects an explicit value on INSERT unless the statement says
                    // OVERRIDING SYSTEM VALUE. Sequence values are not reused, so an insert that
                    // is rolled back leaves a gap in the numbering.
                    NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("AdisyonNo"));

                    // numeric(14,2) allows 12 digits before the point and 2 after, so the largest
                    // value is 999999999999.99. PostgreSQL rounds extra fractional digits on
                    // input; for example, 12.345 is stored as 12.35.
                    b.Property<decimal>("AraToplam")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    // Durum is a required string of at most 40 characters. IsUnicode(false) is
                    // recorded in the model, but the column type is still character varying(40).
                    // The filtered index further down compares Durum with the exact text 'Acik'.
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

                    // MisafirSayisi is a smallint, so it holds values from -32768 to 32767.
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

                    // As a concurrency token, Versiyon is added with its loaded value to the WHERE
                    // clause of every UPDATE and DELETE of the row. When no row matches,
                    // SaveChanges throws DbUpdateConcurrencyException. No database generation is
                    // configured for it here, so the model itself does not change it on save.
                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("AcanPersonelId");

                    // Each AdisyonNo may occur once, on top of the sequence that already hands out
                    // distinct numbers.
                    b.HasIndex("AdisyonNo")
                        .IsUnique();

                    b.HasIndex("IadeKaynakAdisyonId");

                    b.HasIndex("KasaOturumId");

                    // Among rows whose Durum is 'Acik' and RowIsDeleted is false, a MasaId may
                    // appear once. Example: one MasaId can have any number of closed or
                    // soft-deleted rows, but a second open, undeleted row with it fails on insert.
                    // Rows with a NULL MasaId never collide, because PostgreSQL treats NULLs as
                    // distinct in unique indexes.
                    b.HasIndex("MasaId")
                        .IsUnique()
                        .HasFilter("\"Durum\" = 'Acik' AND \"RowIsDeleted\" = false");

                    b.HasIndex("MusteriTelefon");

                    // Both composite indexes lead with Durum. A query filtering on Durum can use
                    // the second column from the index in order, while a query on KapanisTarihi or
                    // MasaId alone cannot use the leading column.
                    b.HasIndex("Durum", "KapanisTarihi");

                    b.HasIndex("Durum", "MasaId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Adisyonlar", "restoran");
                });

            // Each line of an Adisyon: quantity in numeric(12,3), prices and totals in
            // numeric(14,2), KdvOrani in numeric(5,2), plus the line's own Durum and Versiyon.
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

                    // numeric(5,2) holds at most 999.99. Miktar's numeric(12,3) holds up to
                    // 999999999.999, so quantities keep three fractional places, for example
                    // 0.125.
                    b.Property<decimal>("KdvOrani")
                        .HasPrecision(5, 2)
                        .HasColumnType("numeric(5,2)");

                    b.Property<decimal>("Miktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    // MutfagaGonderildi has a database default of false and is marked as generated
                    // on add. EF Core leaves the column out of an INSERT when the property still
                    // holds its CLR default, false, and the database then writes its own default,
                    // which is the same value.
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

                    // The line has its own Versiyon token, separate from the one on Adisyon.
                    // Saving a changed line checks only the line's token, not the parent's.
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

            // Links one chosen option to one Adisyon line, with the extra price stored on the link
            // itself as EkFiyat.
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

                    // Each UrunSecenekId may be attached to a given AdisyonKalemId once. Adding
                    // the same option to the same line a second time fails on the unique index,
                    // even when the earlier row is soft-deleted, because no filter applies here.
                    b.HasIndex("AdisyonKalemId", "UrunSecenekId")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("AdisyonKalemSecenekleri", "restoran");
                });

            // Links a Masa to an Adisyon; AnaMasaMi flags one link among several, and the index
            // below limits how many live links a MasaId can have.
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

                    // At most one row per MasaId may be both active and undeleted across all
                    // checks. Clearing RowIsActive or setting RowIsDeleted takes a row out of the
                    // index and frees the MasaId for a new link. This filter uses the Row flags,
                    // whereas Adisyon's own MasaId index filters on Durum.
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

                    // (Tur, Telefon) must be unique among rows not soft-deleted. Example: a second
                    // row with the same Tur and Telefon can be inserted only after the first has
                    // RowIsDeleted set to true. The same Telefon under a different Tur is always
                    // allowed.
                    b.HasIndex("Tur", "Telefon")
                        .IsUnique()
                        .HasFilter("\"RowIsDeleted\" = false");

                    b.ToTable("Cariler", "restoran");
                });

            // A movement on a Cari account: Tur and Tutar are required, and the links to Adisyon,
            // KasaOturum, Odeme and OdemeTipi are all optional.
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

                    // KasaOturumId is stored and nullable, but no relationship block below
                    // declares a foreign key for it, so the model puts no database constraint on
                    // its value.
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

                    // (CariId, HareketTarihi) lets a query for one Cari read its movements in date
                    // order straight from the index.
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

                    // CihazKimligi, up to 64 characters, must be unique across all rows, deleted
                    // or not. SonGorulmeTarihi is required, so every row carries a value for it.
                    b.HasIndex("CihazKimligi")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Cihazlar", "restoran");
                });

            // A register session with an opening time and amount. KapanisTarihi, KapatanPersonelId
            // and SayilanKapanisTutari are all nullable, so they stay empty until the session has
            // these values.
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

                    // SayilanKapanisTutari is the only nullable decimal in this block; NULL is
                    // distinct from a stored 0.00 and should not be read as zero.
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

                    // Ad is unique over the whole table, not per SubeId, and the index has no
                    // filter, so even a soft-deleted station keeps its name reserved.
                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("KdsIstasyonlari", "restoran");
                });

            // A queue entry for one Adisyon line at one station, with optional timestamps that
            // stay null until each step occurs and its own Versiyon token.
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

                    // The unique AdisyonKalemId makes this a one-to-one link: an Adisyon line can
                    // have at most one queue entry.
                    b.HasIndex("AdisyonKalemId")
                        .IsUnique();

                    b.HasIndex("HazirlayanPersonelId");

                    b.HasIndex("KuyrugaGirisTarihi");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // The composite index lets a query filtering by IstasyonId and Durum, and
                    // optionally Oncelik, read entries already ordered by the remaining columns up
                    // to KuyrugaGirisTarihi.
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

                    b.Property<short>("Numara")
                        .HasColumnType("smallint");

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

                    // Within one SalonId both MasaNo (text up to 20) and Numara (smallint) must be
                    // unique. The same values may repeat in another salon, and neither index is
                    // filtered, so deleted rows still hold their values.
                    b.HasIndex("SalonId", "MasaNo")
                        .IsUnique();

                    b.HasIndex("SalonId", "Numara")
                        .IsUnique();

                    b.ToTable("Masalar", "restoran");
                });

            // A payment against an Adisyon. Tutar, OdenenTutar and ParaUstu are separate
            // numeric(14,2) amounts, and the Okc-prefixed columns are optional unbounded text.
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

            // OdemeTipi as it stands after Up: the old integration columns are gone, Saglayici is
            // present, and Parametreler is declared as a collection navigation at the end of the
            // model.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeTipi", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // CariMi defaults to false in the database. EF Core omits it from an INSERT
                    // while it is false, and the database writes the same false.
                    b.Property<bool>("CariMi")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(false);

                    b.Property<bool>("EntegrasyonluMu")
                        .HasColumnType("boolean");

                    // KasayaGirer has a database default of true. EF Core omits a bool from the
                    // INSERT while it holds the CLR default, false, so a new row saved with
                    // KasayaGirer false receives the database value true.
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

                    // Saglayici is required and has no default in this model, so EF Core sends the
                    // property's value on every insert. The 'Yok' default given in Up applies to
                    // the column definition and filled the rows that already existed when the
                    // column was added.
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

                    // Ad is unique across all payment types, including soft-deleted ones, since
                    // the index has no filter.
                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("OdemeTipleri", "restoran");
                });

            // Matches the table Up creates, column for column: Anahtar is required and up to 40
            // characters, Deger optional and up to 512.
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

                    // The same unique (OdemeTipiId, Anahtar) index as in Up. Application code
                    // adding a key that a type already has, even on a soft-deleted row, fails on
                    // save.
                    b.HasIndex("OdemeTipiId", "Anahtar")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("OdemeTipiParametreleri", "restoran");
                });

            // Device settings for OKC hardware. Several required string modes are stored as
            // strings of up to 40 characters, alongside an optional address, ports and a timeout
            // held in integer columns.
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

                    b.Property<int>("ZamanAsimiMs")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // Ad must be unique within one SubeId; two branches may use the same device
                    // name.
                    b.HasIndex("SubeId", "Ad")
                        .IsUnique();

                    b.ToTable("OkcCihazlari", "restoran");
                });

            // Event rows ordered by a database-assigned Sira. Veri is stored as jsonb and is
            // required, so every event must carry a JSON payload.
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

                    // Sira uses identity ALWAYS like AdisyonNo, so the database assigns it from a
                    // sequence and rejects explicit values. It is unique, and both composite
                    // indexes end in Sira.
                    NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("Sira"));

                    b.Property<string>("Veri")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.HasIndex("IslenmeTarihi");

                    b.HasIndex("Sira")
                        .IsUnique();

                    // (Kanal, Sira) serves reading one channel's events in Sira order;
                    // (AgregaTipi, AgregaId, Sira) does the same for the events of one aggregate.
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

                    // This entity keeps its own ApiAnahtari, ApiAnahtariMaskeli and ApiSifresi
                    // columns. This migration does not touch them; only OdemeTipleri loses its
                    // columns of those names.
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

                    // Platform is unique, so the table holds at most one settings row per Platform
                    // value, with no exception for deleted rows.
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

                    // (Platform, PaketId) is unique, so a second order row with the same PaketId
                    // on the same Platform fails on insert. Versiyon guards concurrent updates as
                    // on Adisyon.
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

                    // AuthUserId and PersonelKodu are each unique across all staff rows, including
                    // soft-deleted ones, so neither value can be reused.
                    b.HasIndex("AuthUserId")
                        .IsUnique();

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

                    // (PersonelId, KapanisTarihi) supports looking up one person's sessions by
                    // close time, including those where KapanisTarihi is NULL.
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

                    b.Property<bool>("KoyuTema")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("LisansBitisTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("MenuAdresi")
                        .IsRequired()
                        .HasMaxLength(300)
                        .HasColumnType("character varying(300)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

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

                    b.Property<bool>("YayindaMi")
                        .HasColumnType("boolean");

                    b.HasKey("Id");

                    // SubeId is unique, so each Sube has at most one QrMenuAyar row.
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

                    // (SubeId, UrunId) is unique, so a product is listed once per branch; Sira
                    // stores its position within that branch.
                    b.HasIndex("SubeId", "UrunId")
                        .IsUnique();

                    b.ToTable("QrMenuUrunleri", "restoran");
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

                    // Ad and Kod are each unique over the whole table, not per SubeId, so two
                    // branches cannot both have a salon of the same name.
                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("Kod")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Salonlar", "restoran");
                });

            // Stock movement rows. OncekiMiktar, Miktar and SonrakiMiktar all use numeric(12,3),
            // so each row carries the quantity before, the amount of the movement and the quantity
            // after.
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

                    b.Property<Guid>("SubeId")
                        .HasColumnType("uuid");

                    b.Property<Guid?>("TedarikciId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("AdisyonKalemId");

                    b.HasIndex("PersonelId");

                    b.HasIndex("TedarikciId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // (StokKalemId, RowCreatedDate) lets the movements of one stock item be read
                    // in creation order from the index.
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

                    b.Property<Guid>("SubeId")
                        .HasColumnType("uuid");

                    // StokKalem carries a Versiyon concurrency token, so two saves of the same row
                    // from stale copies cannot both succeed; the second one throws.
                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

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

                    // Ad and Kod of Sube are each unique across all rows, deleted or not.
                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("Kod")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Subeler", "restoran");
                });

            // Scale settings: the two divisors are int, the two prefixes are required strings of
            // at most 3 characters, and the digit counts are smallint.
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

                    // Supplier names are unique over the whole table, with no filter for deleted
                    // rows.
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

                    // Foto is stored inline as bytea and is nullable, so a product may have no
                    // photo.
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

                    // MutfaktaGosterilsin has a database default of true. As with KasayaGirer, EF
                    // Core omits the column while the property is false, so a new row saved with
                    // false receives true.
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

                    // SatisBirimi is required, with the database default 'Adet' used whenever EF
                    // Core leaves the column out of an INSERT.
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

                    // Barkod must be unique only among rows where it is set; any number of
                    // products may have a NULL Barkod. TartiPlu follows the same rule.
                    b.HasIndex("Barkod")
                        .IsUnique()
                        .HasFilter("\"Barkod\" IS NOT NULL");

                    b.HasIndex("KategoriId");

                    b.HasIndex("KdsIstasyonId");

                    b.HasIndex("TartiPlu")
                        .IsUnique()
                        .HasFilter("\"TartiPlu\" IS NOT NULL");

                    // UrunKodu is required and unique across all products, including soft-deleted
                    // ones.
                    b.HasIndex("UrunKodu")
                        .IsUnique();

                    // (HizliSatistaGorunur, Sira) supports listing the products flagged for quick
                    // sale in Sira order.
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

                    // RenkKodu is required, at most 7 characters, with the database default
                    // '#607D8B' applied when EF Core leaves it out of an insert.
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

                    // (UrunId, StokKalemId) is unique, so a product lists each stock item in its
                    // recipe once, with the amount stored in Miktar.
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

                    // Option names are unique within one GrupId, and group names are unique within
                    // one UrunId.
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

                    // EnAzSecim and EnCokSecim both default to 0 in the database. EF Core omits
                    // them while they are 0, which gives the same stored value.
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

                    // KarakterGenisligi defaults to 48 and Port to 9100. EF Core omits each while
                    // it holds 0, the CLR default, so saving 0 stores the database default
                    // instead.
                    b.Property<short>("KarakterGenisligi")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValue((short)48);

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

                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Yazicilar", "restoran");
                });

            // Relationship blocks start here. Restrict makes the database refuse to delete a row
            // that another row still references, while Cascade deletes the referencing rows along
            // with it. Each block ends by naming its reference navigations.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AcanPersonel")
                        .WithMany()
                        .HasForeignKey("AcanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Adisyon references itself through IadeKaynakAdisyonId, which is optional.
                    // Restrict keeps a source Adisyon from being deleted while another row points
                    // to it.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "IadeKaynakAdisyon")
                        .WithMany()
                        .HasForeignKey("IadeKaynakAdisyonId")
                        .OnDelete(DeleteBehavior.Restrict);

                    // KasaOturum's Adisyonlar collection is the inverse of this link, and the link
                    // is required: every Adisyon must reference an existing KasaOturum.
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
                    // Deleting an Adisyon cascades to its lines. The cascade stops at any line
                    // still referenced with Restrict, for example by OdemeKalem, StokHareket or
                    // another line's IadeKaynakKalemId, and the whole delete then fails.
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
                    // Options of a line are deleted with the line, but UrunSecenek uses Restrict,
                    // so an option still used on a line cannot itself be deleted.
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
                    // WithOne makes this one-to-one. HasForeignKey names KdsKuyruk as the side
                    // holding AdisyonKalemId, which a one-to-one needs because either side could
                    // hold the key. Deleting the line deletes its queue entry.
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
                    // Odeme references Adisyon with Restrict, so an Adisyon that has any payment
                    // row cannot be deleted, whatever cascade its lines carry.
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
                    // OdemeKalem is deleted with its Odeme (Cascade) but blocks deletion of the
                    // AdisyonKalem it points to (Restrict).
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                        .WithMany("OdemeKalemleri")
                        .HasForeignKey("AdisyonKalemId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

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
                    // Cascade here matches the foreign key Up creates, so removing a payment type
                    // from the model's tracked data deletes its parameters as well.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi")
                        .WithMany("Parametreler")
                        .HasForeignKey("OdemeTipiId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("OdemeTipi");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PersonelOturum", b =>
                {
                    // Sessions are deleted with their Cihaz, but Personel uses Restrict, so staff
                    // with sessions cannot be deleted.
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
                    // Deleting a Sube deletes its QrMenuAyar row and, through the next block, its
                    // QrMenuUrunu rows.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Sube", "Sube")
                        .WithMany()
                        .HasForeignKey("SubeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Sube");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrMenuUrunu", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Sube", "Sube")
                        .WithMany()
                        .HasForeignKey("SubeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting an Urun also deletes its QrMenuUrunu rows, but AdisyonKalem
                    // references Urun with Restrict, so a product used on any line cannot be
                    // deleted.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun")
                        .WithMany()
                        .HasForeignKey("UrunId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Sube");

                    b.Navigation("Urun");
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

                    // Recipe rows go with their Urun, but deleting a StokKalem fails while any
                    // recipe or stock movement still references it.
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
                    // Deleting an Urun cascades to its UrunSecenekGrubu rows and from there to
                    // their UrunSecenek rows. The delete fails if any of those options is still
                    // referenced by AdisyonKalemSecenek, which uses Restrict.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun")
                        .WithMany("SecenekGruplari")
                        .HasForeignKey("UrunId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Urun");
                });

            // The closing blocks only declare collection and one-to-one navigations on the
            // principal side. Each one names the inverse of a relationship already configured
            // above.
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

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
                {
                    b.Navigation("Kalemler");
                });

            // Parametreler is the collection on OdemeTipi that pairs with the OdemeTipi reference
            // on OdemeTipiParametresi, the relationship this migration adds.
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
