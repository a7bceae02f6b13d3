/*
 * Adds the Cariler table to the restoran schema with its primary key and three indexes, removes it
 * again on rollback, and records the full entity model of RestoranDbContext as it stands once that
 * table exists. Up creates the table first and its indexes after, because each CreateIndex names a
 * table that must already be there. Down drops only that table, which also takes its indexes and
 * rows with it. BuildTargetModel runs no SQL: it describes every entity's columns, keys, indexes,
 * delete rules and navigations for EF Core, and its Cari block has to agree with what Up creates.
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
    [Migration("20260816105401_CariTanimi")]
    public class CariTanimi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The table goes into the restoran schema, the same schema BuildTargetModel sets as
            // the default, so queries EF Core builds for the Cari entity find it there. Every
            // column is declared with an explicit PostgreSQL type, so the database layout does not
            // depend on type mapping conventions at the time this runs.
            migrationBuilder.CreateTable(
                name: "Cariler",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Tur = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Ad = table.Column<string>(type: "character varying(150)", maxLength: 150, nullable: false),
                    Telefon = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: false),
                    Adres = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // The constraint name PK_Cariler must match what the target model expects for
                    // the key; PostgreSQL backs the primary key with its own unique index on Id,
                    // so no separate Id index is created.
                    table.PrimaryKey("PK_Cariler", x => x.Id);
                });

            // A non-unique index on Ad speeds lookups and ordering by name without restricting
            // duplicates.
            migrationBuilder.CreateIndex(
                name: "IX_Cariler_Ad",
                schema: "restoran",
                table: "Cariler",
                column: "Ad");

            // Column order matters in this composite index: it serves filters on RowIsActive alone
            // or on both flags, but is of little use for a filter on RowIsDeleted alone. Every
            // entity in the model except Audit carries the same pair index.
            migrationBuilder.CreateIndex(
                name: "IX_Cariler_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Cariler",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // The partial unique index enforces uniqueness only among rows where RowIsDeleted is
            // false. Example: a row with Tur A and Telefon B is soft-deleted by setting
            // RowIsDeleted to true; a new live row with A and B then inserts fine, but a second
            // live row with A and B fails. Setting the old row's RowIsDeleted back to false also
            // fails while the new one is live. The identifiers in the filter are double-quoted
            // because PostgreSQL folds unquoted names to lower case and these columns are mixed
            // case.
            migrationBuilder.CreateIndex(
                name: "IX_Cariler_Tur_Telefon",
                schema: "restoran",
                table: "Cariler",
                columns: new[] { "Tur", "Telefon" },
                unique: true,
                filter: "\"RowIsDeleted\" = false");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table removes its three indexes, its primary key and every stored row;
            // the data is not kept anywhere, so rolling back and forward again yields an empty
            // table. Nothing else in the schema is touched, since Up adds only this table.
            migrationBuilder.DropTable(
                name: "Cariler",
                schema: "restoran");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The default schema makes every entity without an explicit schema land in restoran,
            // although each ToTable call below also names it. The 63-character identifier limit
            // matches PostgreSQL's, so EF Core shortens any key, index or constraint name it
            // builds that would run longer.
            modelBuilder
                .HasDefaultSchema("restoran")
                .HasAnnotation("ProductVersion", "8.0.10")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // This convention asks for identity columns on integer keys that are generated on add.
            // Every key in this model is a uuid, and the two bigint columns that use identity
            // override it with an always-identity column further down, so the convention has no
            // column of its own to act on here.
            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            // Audit rows stand apart from the rest of the model: RecordId and UserId are plain
            // uuid columns with no foreign keys, there are no RowIsActive or RowIsDeleted flags,
            // and the only index is the primary key. Audit rows therefore never block or follow
            // deletion of any other row.
            modelBuilder.Entity("Mellanex.Library.Domain.Entities.Audit", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    // Action, TableName and Username are the required text columns of Audit; the
                    // rest may be null. Plain text has no length limit, unlike the character
                    // varying columns of the other entities.
                    b.Property<string>("Action")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("CustomerId")
                        .HasColumnType("text");

                    b.Property<string>("IpAddress")
                        .HasColumnType("text");

                    // NewValues and OldValues are unbounded text, so a row can hold a whole
                    // serialized record without a length error.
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

                    // Both transaction timestamps are nullable while RowCreatedDate is not, so an
                    // Audit row always has its own creation time but may lack either transaction
                    // time.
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

                    // The table name Audits is given explicitly, so renaming the CLR type would
                    // not move the table.
                    b.ToTable("Audits", "restoran");
                });

            // Adisyon carries the most rules of any entity here: an always-identity number, a row
            // version, a partial unique index tying one open row to a MasaId, and three restricted
            // references plus three collections on the inverse side.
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

                    // AdisyonNo is a bigint that the database assigns on insert; EF Core reads it
                    // back after saving, so a new Adisyon has no usable number until SaveChanges
                    // has run.
                    b.Property<long>("AdisyonNo")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    // An always-identity column makes PostgreSQL assign every value and reject an
                    // INSERT that supplies one, unless the statement uses OVERRIDING SYSTEM VALUE.
                    // The unique index on AdisyonNo makes distinct numbers a constraint in its own
                    // right, not only a consequence of the identity sequence.
                    NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("AdisyonNo"));

                    // Money columns use numeric(14,2): at most 12 digits before the point and 2
                    // after, so the largest value is 999999999999.99. PostgreSQL rounds extra
                    // decimals on write, for example 10.005 is stored as 10.01, and raises an
                    // error for anything too large.
                    b.Property<decimal>("AraToplam")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    // Durum is free text up to 40 characters with no check constraint. The partial
                    // index further down compares it with the literal 'Acik', so only a value
                    // spelled exactly that way, with the same case, counts for the open-row rule.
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

                    // KapanisTarihi is nullable, and the composite index on Durum and
                    // KapanisTarihi lets lookups by status narrow further by this date in index
                    // order.
                    b.Property<DateTime?>("KapanisTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<Guid>("KasaOturumId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("KdvTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    // MasaId is nullable, which matches the optional relationship to Masa declared
                    // later, so an Adisyon can exist without any Masa.
                    b.Property<Guid?>("MasaId")
                        .HasColumnType("uuid");

                    // smallint holds -32768 through 32767, so a larger MisafirSayisi fails on
                    // write rather than wrapping.
                    b.Property<short>("MisafirSayisi")
                        .HasColumnType("smallint");

                    // The three Musteri columns have the same lengths as Ad, Adres and Telefon in
                    // Cariler (150, 500 and 20) but no foreign key to that table; only
                    // MusteriTelefon is indexed.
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

                    // A concurrency token is added to the WHERE clause of every UPDATE and DELETE
                    // EF Core issues for this row. If another writer has changed Versiyon since
                    // the row was read, zero rows match and SaveChanges throws
                    // DbUpdateConcurrencyException. The value is not generated by the database, so
                    // a conflict is only seen when the value is changed on each update.
                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    // Each foreign key column gets its own index, so finding the Adisyon rows for
                    // a given Personel, KasaOturum or Masa, and checking references on delete,
                    // need not scan the table.
                    b.HasIndex("AcanPersonelId");

                    b.HasIndex("AdisyonNo")
                        .IsUnique();

                    b.HasIndex("KasaOturumId");

                    // At most one row per MasaId may have Durum equal to 'Acik' and RowIsDeleted
                    // false at any time. Example: with one open row for a Masa, inserting a second
                    // open one for it fails; once the first is given another Durum, the second
                    // succeeds. Rows with a null MasaId never collide, since PostgreSQL treats
                    // NULLs as distinct in unique indexes.
                    b.HasIndex("MasaId")
                        .IsUnique()
                        .HasFilter("\"Durum\" = 'Acik' AND \"RowIsDeleted\" = false");

                    b.HasIndex("MusteriTelefon");

                    // Both composite indexes start with Durum, so either can serve a lookup by
                    // Durum alone; the second column decides which extra filter or ordering each
                    // one helps.
                    b.HasIndex("Durum", "KapanisTarihi");

                    b.HasIndex("Durum", "MasaId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // Adisyonlar in the restoran schema is the table every Adisyon reference in
                    // this model points to.
                    b.ToTable("Adisyonlar", "restoran");
                });

            // AdisyonKalem rows belong to one Adisyon and are removed with it, carry their own row
            // version, and are the target of the one-to-one KdsKuyruk link and of OdemeKalem and
            // StokHareket references.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AdisyonId")
                        .HasColumnType("uuid");

                    // BirimFiyat, SatirToplam and SecenekEkFiyat share the numeric(14,2) money
                    // rule, with rounding to two decimals on write; the database holds no formula
                    // linking them, so any relation between them rests on the code that sets them.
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

                    // numeric(5,2) tops out at 999.99; a value of 1000 or more raises an error,
                    // and extra decimals are rounded to two places.
                    b.Property<decimal>("KdvOrani")
                        .HasPrecision(5, 2)
                        .HasColumnType("numeric(5,2)");

                    // Quantities use numeric(12,3): 9 digits before the point and 3 after, so
                    // 1.2345 is stored as 1.235 and 1000000000 overflows.
                    b.Property<decimal>("Miktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    // The database default false is used when an insert leaves the column out; EF
                    // Core omits a property marked ValueGeneratedOnAdd with a default when its
                    // value is the CLR default, and false is that default here.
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

                    // Same concurrency-token rule as Adisyon: an update made with a stale Versiyon
                    // matches no row and SaveChanges throws.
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

            // AdisyonKalemSecenek joins an AdisyonKalem to a chosen UrunSecenek and stores its own
            // EkFiyat on the row, so the price recorded for the choice is held here rather than
            // read through the option.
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

                    // The unique pair has no filter, so one AdisyonKalem can hold a given
                    // UrunSecenek only once, and even a soft-deleted row keeps blocking the same
                    // pair from being added again.
                    b.HasIndex("AdisyonKalemId", "UrunSecenekId")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("AdisyonKalemSecenekleri", "restoran");
                });

            // AdisyonMasa links an Adisyon to Masa rows; the AnaMasaMi flag marks a row, but
            // nothing at the database level limits how many rows per AdisyonId have it set to
            // true.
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

                    // A MasaId may appear in only one row that is both active and not deleted.
                    // Example: linking a Masa to a second Adisyon fails until the first link has
                    // RowIsActive false or RowIsDeleted true. Inactive or deleted links may pile
                    // up freely.
                    b.HasIndex("MasaId")
                        .IsUnique()
                        .HasFilter("\"RowIsActive\" = true AND \"RowIsDeleted\" = false");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("AdisyonMasalari", "restoran");
                });

            // The Cari block must describe exactly the table Up creates, with the same column
            // types, lengths, nullability and indexes; if the two disagree, the model EF Core is
            // given for this step no longer matches the database.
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

                    // This filter is the same SQL text Up passes to CreateIndex, so the model and
                    // the database agree that soft-deleted rows are left out of the Tur plus
                    // Telefon uniqueness check.
                    b.HasIndex("Tur", "Telefon")
                        .IsUnique()
                        .HasFilter("\"RowIsDeleted\" = false");

                    b.ToTable("Cariler", "restoran");
                });

            // KasaOturum has two references to Personel, one required for AcanPersonelId and one
            // optional for KapatanPersonelId, and it is the required parent of every Adisyon.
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

                    // SayilanKapanisTutari is the only nullable money column here, so a row can
                    // exist with no value in it while AcilisTutari is always set.
                    b.Property<decimal?>("SayilanKapanisTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.HasKey("Id");

                    b.HasIndex("AcanPersonelId");

                    // Durum is indexed but not unique, so nothing in the database limits how many
                    // KasaOturum rows share a status at once.
                    b.HasIndex("Durum");

                    b.HasIndex("KapatanPersonelId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("KasaOturumlari", "restoran");
                });

            // Ad is unique with no filter, so unlike Cariler a soft-deleted KdsIstasyon still
            // holds its name and a new row cannot reuse it. Salon, OdemeTipi, StokKalem, Tedarikci
            // and UrunKategori follow the same rule for their Ad columns.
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

                    // Sira is a smallint with no unique index, so two rows may share the same
                    // value.
                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("KdsIstasyonlari", "restoran");
                });

            // KdsKuyruk holds exactly one row per AdisyonKalem, carries a row version, and is
            // indexed for lookups by station, status, priority and entry time.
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

                    // Oncelik is a smallint with no constraint on its range beyond -32768 through
                    // 32767.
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

                    // Versiyon guards concurrent changes to a queue row the same way it does for
                    // Adisyon: a stale value makes SaveChanges throw instead of overwriting.
                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    // The unique index on AdisyonKalemId is what makes the relationship one-to-one
                    // in the database: a second KdsKuyruk row for the same AdisyonKalem is
                    // rejected.
                    b.HasIndex("AdisyonKalemId")
                        .IsUnique();

                    b.HasIndex("HazirlayanPersonelId");

                    b.HasIndex("KuyrugaGirisTarihi");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // B-tree indexes serve any leading prefix of their columns, so this one helps
                    // a filter on IstasyonId, on IstasyonId and Durum, or on both plus Oncelik,
                    // and returns the rows already ordered by the remaining columns.
                    b.HasIndex("IstasyonId", "Durum", "Oncelik", "KuyrugaGirisTarihi");

                    b.ToTable("KdsKuyruklari", "restoran");
                });

            // Masa rows belong to one Salon; MasaNo is text up to 20 characters, not a number.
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

                    // The pair (SalonId, MasaNo) is unique without a filter: the same MasaNo may
                    // exist in two different Salon rows, but not twice in one, soft-deleted rows
                    // included.
                    b.HasIndex("SalonId", "MasaNo")
                        .IsUnique();

                    b.ToTable("Masalar", "restoran");
                });

            // Odeme carries three money columns, Tutar, OdenenTutar and ParaUstu, each rounded to
            // two decimals on write; the database does not check how they relate to one another.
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

                    b.HasIndex("OdemeTipiId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Odemeler", "restoran");
                });

            // OdemeKalem links an Odeme to an AdisyonKalem with a Miktar and Tutar; there is no
            // unique index on the pair, so the same AdisyonKalem can appear in several rows of one
            // Odeme.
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

            // OdemeTipi has a unique Ad and three flags, two of which fall back to database
            // defaults when an insert leaves them out.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeTipi", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // CariMi and KasayaGirer take database defaults of false and true when EF Core
                    // leaves them out of an insert; NakitMi further down has no default and is
                    // always written with the value in the entity.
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

            // OlayKuyrugu rows carry a database-assigned bigint Sira that orders them, a jsonb
            // Veri payload, and a nullable IslenmeTarihi; the indexes are laid out for reading
            // rows in Sira order per Kanal or per AgregaTipi and AgregaId.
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

                    // Like AdisyonNo, Sira is an always-identity column: PostgreSQL assigns the
                    // next value on insert and rejects one supplied by the client, so values grow
                    // in insert order from the sequence, and the unique index on Sira makes
                    // duplicates impossible.
                    NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("Sira"));

                    // jsonb makes PostgreSQL parse Veri on write, so text that is not valid JSON
                    // is rejected with an error; the value is stored in parsed form, so key order
                    // and whitespace are not kept.
                    b.Property<string>("Veri")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    // PostgreSQL b-tree indexes include NULL entries, so this index also serves
                    // lookups for rows where IslenmeTarihi is still null.
                    b.HasIndex("IslenmeTarihi");

                    b.HasIndex("Sira")
                        .IsUnique();

                    // Both composite indexes end in Sira, so within one Kanal, or within one
                    // AgregaTipi and AgregaId, rows can be read straight from the index in Sira
                    // order.
                    b.HasIndex("Kanal", "Sira");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.HasIndex("AgregaTipi", "AgregaId", "Sira");

                    b.ToTable("OlayKuyruklari", "restoran");
                });

            // Platform is unique without a filter, so there can be only one PazarYeriAyar row per
            // Platform value, soft-deleted rows included, and a second one fails on insert.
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

                    b.HasIndex("Platform")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("PazarYeriAyarlari", "restoran");
                });

            // PazarYeriSiparis is the only entity here with both a row version and a unique
            // business key, (Platform, PaketId).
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

                    // HamVeri is unbounded text and nullable, while KalemOzeti on the next line is
                    // required and capped at 2000 characters, so a longer KalemOzeti fails the
                    // write.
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

                    // TeslimatModeli is required text up to 40 characters with no check
                    // constraint, so any string that fits is accepted.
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

                    // Versiyon above is a concurrency token like on Adisyon, so two writers
                    // updating the same row from the same read cannot both succeed once the value
                    // changes on each update.
                    b.HasKey("Id");

                    b.HasIndex("Durum");

                    // The unique pair means a second insert with the same Platform and PaketId
                    // fails, whatever its other values; the pair is unfiltered, so soft deletion
                    // does not free it.
                    b.HasIndex("Platform", "PaketId")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("PazarYeriSiparisleri", "restoran");
                });

            // Personel is the most referenced entity in the model: Adisyon, AdisyonKalem,
            // KasaOturum (twice), KdsKuyruk, Odeme and StokHareket all point to it with restricted
            // deletes.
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

                    // AuthUserId and PersonelKodu are each unique without a filter, so neither can
                    // be shared by two rows, including a soft-deleted one; Rol is indexed but not
                    // unique.
                    b.HasIndex("AuthUserId")
                        .IsUnique();

                    b.HasIndex("PersonelKodu")
                        .IsUnique();

                    b.HasIndex("Rol");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Personeller", "restoran");
                });

            // Salon has a unique Ad, a Sira, and the Masalar collection filled by the Masa
            // relationship.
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

            // StokHareket rows reference a StokKalem and a Personel, and optionally an
            // AdisyonKalem and a Tedarikci; OncekiMiktar, Miktar and SonrakiMiktar share
            // numeric(12,3), but the database holds no rule linking them.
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

                    // The (StokKalemId, RowCreatedDate) index returns one StokKalem's rows already
                    // in creation-time order, which avoids a sort when reading them by date.
                    b.HasIndex("StokKalemId", "RowCreatedDate");

                    b.ToTable("StokHareketleri", "restoran");
                });

            // StokKalem carries a row version, so concurrent writers changing the same row from
            // the same read cannot both commit once Versiyon changes on each update.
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

                    // KritikSeviye and MevcutMiktar use numeric(12,3), so quantities are kept to
                    // three decimals.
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

            // Tedarikci requires only Ad, which is unique; Telefon and VergiNo are optional and
            // not unique, so two suppliers may share them.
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

            // Urun has a unique UrunKodu, a required category and an optional KdsIstasyon, and it
            // owns recipe rows and option groups that are removed with it.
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

                    // bytea keeps the whole picture inside the row, so loading a full Urun entity
                    // reads those bytes too unless the query projects other columns only.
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

                    // The (HizliSatistaGorunur, Sira) index lets rows with a given flag value be
                    // read in Sira order straight from the index.
                    b.HasIndex("HizliSatistaGorunur", "Sira");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Urunler", "restoran");
                });

            // UrunKategori has a unique Ad and a RenkKodu that falls back to a database default.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunKategori", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    // The default string is exactly seven characters, the column's full maximum;
                    // the database applies it when EF Core leaves RenkKodu out of an insert, which
                    // it does when the property holds the CLR default, null for a string.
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

            // UrunRecete links an Urun to a StokKalem with a Miktar; its rows are removed when the
            // Urun is deleted.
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

                    // The unique (UrunId, StokKalemId) pair lets a StokKalem appear only once per
                    // Urun, soft-deleted rows included.
                    b.HasIndex("UrunId", "StokKalemId")
                        .IsUnique();

                    b.ToTable("UrunReceteleri", "restoran");
                });

            // UrunSecenek belongs to one UrunSecenekGrubu; the unique (GrupId, Ad) pair means an
            // option name can repeat across groups but not within one.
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

            // UrunSecenekGrubu belongs to one Urun and owns its UrunSecenek rows.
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

                    // EnAzSecim and EnCokSecim both default to 0 in the database, and no check
                    // constraint ties them to each other or to CokluSecim and Zorunlu, so any
                    // smallint pair is accepted.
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

                    // Group names are unique per Urun without a filter, so a soft-deleted group
                    // still holds its name for that Urun.
                    b.HasIndex("UrunId", "Ad")
                        .IsUnique();

                    b.ToTable("UrunSecenekGruplari", "restoran");
                });

            // A second Entity call for the same type adds to the configuration already given
            // above; from here on the blocks declare relationships, and the last blocks name the
            // collection navigations on the principal side.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    // Restrict turns into ON DELETE RESTRICT on the foreign key, so deleting a
                    // Personel that any Adisyon still names as AcanPersonel fails with an error
                    // instead of changing the Adisyon.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AcanPersonel")
                        .WithMany()
                        .HasForeignKey("AcanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // KasaOturum is required, and the inverse collection Adisyonlar is declared on
                    // KasaOturum, so both sides of this link are reachable from code.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.KasaOturum", "KasaOturum")
                        .WithMany("Adisyonlar")
                        .HasForeignKey("KasaOturumId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Without IsRequired the link is optional and MasaId may be null; Restrict
                    // still blocks deleting a Masa that any Adisyon points to, instead of setting
                    // those keys to null.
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
                    // Cascade deletes an Adisyon's AdisyonKalem rows with it, and those cascade on
                    // to their KdsKuyruk and AdisyonKalemSecenek rows. The chain stops at
                    // restricted links: an Adisyon that has any Odeme, or an AdisyonKalem
                    // referenced by OdemeKalem or StokHareket, makes the whole delete fail.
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
                    // AdisyonKalemSecenek rows go with their AdisyonKalem, but an UrunSecenek that
                    // any of them references cannot be deleted.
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
                    // Link rows in AdisyonMasalari are removed with their Adisyon, while any Masa
                    // they reference is protected from deletion.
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

            // KasaOturum has two relationships to Personel, so each needs its own navigation and
            // foreign key name; both are restricted, so a Personel who opened or closed any
            // KasaOturum cannot be deleted.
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
                    // WithOne makes this one-to-one, and the foreign key is given with the
                    // dependent type's name because EF Core cannot tell on its own which side of a
                    // one-to-one link holds the key. Deleting an AdisyonKalem removes its
                    // KdsKuyruk row.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                        .WithOne("KdsKuyruk")
                        .HasForeignKey("Mellanex.Restoran.Domain.Entities.KdsKuyruk", "AdisyonKalemId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // HazirlayanPersonel is optional, matching the nullable HazirlayanPersonelId;
                    // the station reference below is required.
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
                    // A Salon that still has any Masa rows cannot be deleted, soft-deleted ones
                    // included, because the foreign key restricts it.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Salon", "Salon")
                        .WithMany("Masalar")
                        .HasForeignKey("SalonId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Salon");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
                {
                    // Unlike AdisyonKalem, payments do not follow their Adisyon on delete: the
                    // restricted key makes deleting an Adisyon fail while any Odeme points to it.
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

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeKalem", b =>
                {
                    // OdemeKalem rows are removed with their Odeme but keep their AdisyonKalem
                    // from being deleted; an Odeme can therefore be deleted on its own, while the
                    // AdisyonKalem it covered cannot.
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

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokHareket", b =>
                {
                    // Both AdisyonKalem and Tedarikci links are optional here, matching their
                    // nullable key columns; all four references are restricted, so stock history
                    // blocks deleting any row it points to.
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
                    // A UrunKategori that still has Urun rows cannot be deleted; the optional
                    // KdsIstasyon link below is restricted the same way.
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
                    // A StokKalem used in any UrunRecete row cannot be deleted, but deleting the
                    // Urun removes its recipe rows.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.StokKalem", "StokKalem")
                        .WithMany()
                        .HasForeignKey("StokKalemId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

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
                    // Deleting an Urun cascades to its UrunSecenekGrubu rows and from them to
                    // their UrunSecenek rows. The delete fails if any of those options is
                    // referenced by an AdisyonKalemSecenek, or if the Urun itself is referenced by
                    // an AdisyonKalem, since both links are restricted.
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

            // These closing blocks name the collection navigations on the principal side, pairing
            // each with the WithMany or WithOne name used in the relationships above; a name here
            // that does not match one used there would be a separate navigation.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    b.Navigation("Kalemler");

                    b.Navigation("Masalar");

                    b.Navigation("Odemeler");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
                {
                    // KdsKuyruk is a single reference rather than a collection, the principal side
                    // of the one-to-one link keyed by the unique AdisyonKalemId.
                    b.Navigation("KdsKuyruk");

                    b.Navigation("OdemeKalemleri");

                    b.Navigation("Secenekler");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KasaOturum", b =>
                {
                    // Adisyonlar is the inverse of the required KasaOturum reference on Adisyon.
                    b.Navigation("Adisyonlar");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsIstasyon", b =>
                {
                    // Urunler here collects the Urun rows whose optional KdsIstasyonId points to
                    // this station.
                    b.Navigation("Urunler");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
                {
                    // Kalemler on Odeme is the inverse of the cascading OdemeOdeme link, so its
                    // rows are the ones deleted along with the Odeme.
                    b.Navigation("Kalemler");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Salon", b =>
                {
                    // Masalar is the inverse of the required, restricted Salon reference on Masa.
                    b.Navigation("Masalar");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Urun", b =>
                {
                    // Both collections on Urun hold rows that are removed with it by cascade.
                    b.Navigation("ReceteKalemleri");

                    b.Navigation("SecenekGruplari");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunKategori", b =>
                {
                    // Urunler is the inverse of the required, restricted Kategori reference on
                    // Urun.
                    b.Navigation("Urunler");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", b =>
                {
                    // Secenekler is the inverse of the cascading Grup reference on UrunSecenek,
                    // the last step of the delete chain that starts at Urun.
                    b.Navigation("Secenekler");
                });
#pragma warning restore 612, 618
        }
    }
}
