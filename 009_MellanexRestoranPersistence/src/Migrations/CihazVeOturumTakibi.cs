/*
 * Adds two tables to the restoran schema, Cihazlar and PersonelOturumlari, and removes them again
 * on rollback. Each PersonelOturumlari row points at one Cihazlar row and one existing Personeller
 * row. Up must create Cihazlar first because the session table's foreign key names it, and Down
 * drops the two tables in the reverse order for the same reason. BuildTargetModel then restates
 * the whole entity model of the schema as it stands once Up has run: columns, keys, indexes and
 * delete rules, with relationships declared in a second pass after every entity's shape. EF Core
 * reads that model as the state this migration leads to.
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
    [Migration("20260821100054_CihazVeOturumTakibi")]
    public class CihazVeOturumTakibi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Cihazlar is created first so that the foreign key from PersonelOturumlari further
            // down has a table to reference. Its string columns are bounded varchar, so PostgreSQL
            // rejects an insert whose CihazKimligi exceeds 64 characters or whose Ad exceeds 100
            // instead of cutting it short. The four Row* columns repeat the bookkeeping shape that
            // each entity except Audit carries in the model below. Only RowUpdatedDate is nullable
            // among them, so a row that was never updated can leave it NULL.
            migrationBuilder.CreateTable(
                name: "Cihazlar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    CihazKimligi = table.Column<string>(type: "character varying(64)", maxLength: 64, nullable: false),
                    Ad = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    Uygulama = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    SonGorulmeTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // The key is the uuid Id alone, and this migration gives the column no
                    // database default, so every INSERT has to bring its own Id value.
                    table.PrimaryKey("PK_Cihazlar", x => x.Id);
                });

            // Each session row needs a PersonelId, a CihazId, a BaslangicTarihi and a
            // SonIstekTarihi. KapanisTarihi is the only nullable timestamp apart from
            // RowUpdatedDate, so a session row can exist with no closing time. All timestamps are
            // timestamp without time zone: the column keeps the clock value only, with no offset,
            // so two values written from different offsets are stored side by side with nothing to
            // tell them apart.
            migrationBuilder.CreateTable(
                name: "PersonelOturumlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    CihazId = table.Column<Guid>(type: "uuid", nullable: false),
                    BaslangicTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    SonIstekTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    KapanisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Same single-column uuid key as Cihazlar, again with no database default.
                    table.PrimaryKey("PK_PersonelOturumlari", x => x.Id);
                    // Cascade makes PostgreSQL delete every PersonelOturumlari row whose CihazId
                    // matches when a Cihazlar row is deleted, inside the same statement. For
                    // example, removing a device that has three sessions removes four rows in
                    // total.
                    table.ForeignKey(
                        name: "FK_PersonelOturumlari_Cihazlar_CihazId",
                        column: x => x.CihazId,
                        principalSchema: "restoran",
                        principalTable: "Cihazlar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // This constraint references Personeller in the same schema, a table this
                    // migration does not create, so that table has to exist when Up runs or adding
                    // the constraint fails. With Restrict, the database refuses to delete a
                    // Personeller row while any session row still points at it, so those sessions
                    // have to be removed first.
                    table.ForeignKey(
                        name: "FK_PersonelOturumlari_Personeller_PersonelId",
                        column: x => x.PersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Unique with no filter: two Cihazlar rows can never share a CihazKimligi. A row whose
            // RowIsDeleted is true still holds its value, so inserting a new row with that value
            // fails with a unique violation. PostgreSQL compares the strings exactly, so values
            // that differ only in letter case count as distinct.
            migrationBuilder.CreateIndex(
                name: "IX_Cihazlar_CihazKimligi",
                schema: "restoran",
                table: "Cihazlar",
                column: "CihazKimligi",
                unique: true);

            // Composite index with RowIsActive leading. It serves filters on RowIsActive alone or
            // on both flags together. A filter on RowIsDeleted alone can't seek on the leading
            // column.
            migrationBuilder.CreateIndex(
                name: "IX_Cihazlar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Cihazlar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // PostgreSQL does not index a foreign key column on its own. This index lets the
            // cascade from Cihazlar and joins on CihazId find matching session rows without
            // scanning the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_PersonelOturumlari_CihazId",
                schema: "restoran",
                table: "PersonelOturumlari",
                column: "CihazId");

            // Leads with PersonelId, then KapanisTarihi. A lookup of one staff member's sessions
            // narrowed by closing time, including KapanisTarihi IS NULL, reads one index range. It
            // also covers PersonelId alone, which is why no separate index on that foreign key is
            // created. It is not unique, so the database allows one person several sessions that
            // have no closing time.
            migrationBuilder.CreateIndex(
                name: "IX_PersonelOturumlari_PersonelId_KapanisTarihi",
                schema: "restoran",
                table: "PersonelOturumlari",
                columns: new[] { "PersonelId", "KapanisTarihi" });

            // Same flag index as on Cihazlar, for filters on RowIsActive or on both flags of
            // session rows.
            migrationBuilder.CreateIndex(
                name: "IX_PersonelOturumlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "PersonelOturumlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up. PersonelOturumlari goes first because its foreign key still references
            // Cihazlar, and PostgreSQL refuses to drop a table that another table's constraint
            // depends on. Dropping a table also drops its indexes and constraints, so none of the
            // five indexes needs its own drop call. Personeller is left as it is. Any rows in the
            // two dropped tables are lost.
            migrationBuilder.DropTable(
                name: "PersonelOturumlari",
                schema: "restoran");

            // By now nothing references Cihazlar any more, so this drop succeeds without CASCADE.
            migrationBuilder.DropTable(
                name: "Cihazlar",
                schema: "restoran");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Model-wide settings. restoran is the default schema for any table mapped without
            // one. ProductVersion records the EF Core version that built this model.
            // MaxIdentifierLength 63 matches PostgreSQL's limit on identifier length, so EF
            // shortens any longer table, index or constraint name to fit.
            modelBuilder
                .HasDefaultSchema("restoran")
                .HasAnnotation("ProductVersion", "8.0.10")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Makes GENERATED BY DEFAULT identity the convention for database-generated integer
            // properties. Every key in this model is a uuid, so the convention matters only for
            // bigint properties that don't override it. The two bigint counters below, AdisyonNo
            // and Sira, both override it with an ALWAYS identity.
            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            // Audit differs from the other entities. Of the four Row* columns it has only
            // RowCreatedDate, it has no index besides its key, and no relationship is declared for
            // it. So RecordId and UserId are plain uuid values that the database doesn't check
            // against any table. It comes from a different namespace than the rest but is mapped
            // into the same restoran schema.
            modelBuilder.Entity("Mellanex.Library.Domain.Entities.Audit", b =>
                {
                    // A Guid key marked ValueGeneratedOnAdd gets a value from EF on add when it
                    // still holds Guid.Empty. The uuid column has no default of its own, so rows
                    // inserted outside EF must carry their own Id. The same pattern repeats for
                    // each entity's Id below.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    // Action, TableName and Username are required text with no length limit.
                    // OldValues, NewValues, CustomerId and IpAddress may be NULL.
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

                    // Unlike RowCreatedDate, the two Transaction* timestamps are nullable, so an
                    // audit row may carry neither.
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

            // Adisyon carries the running amounts of one record as numeric(14,2) columns. It
            // carries links to the staff member who opened it, to a KasaOturum, optionally to one
            // Masa, and optionally to another Adisyon. A Versiyon concurrency token guards
            // updates. Its indexes include a filtered unique rule that ties MasaId to the Durum
            // text.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AcanPersonelId")
                        .HasColumnType("uuid");

                    // Optional text capped at 500 characters; PostgreSQL rejects a longer value
                    // rather than truncating it.
                    b.Property<string>("Aciklama")
                        .HasMaxLength(500)
                        .HasColumnType("character varying(500)");

                    b.Property<DateTime>("AcilisTarihi")
                        .HasColumnType("timestamp without time zone");

                    // AdisyonNo is a bigint numbered by the database, separate from the uuid key.
                    // With ValueGeneratedOnAdd, EF leaves it out of the INSERT and reads back the
                    // number it received.
                    b.Property<long>("AdisyonNo")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    // ALWAYS identity, unlike the BY DEFAULT convention above. PostgreSQL rejects
                    // an INSERT that supplies AdisyonNo unless it says OVERRIDING SYSTEM VALUE, so
                    // numbers come only from the sequence. Numbers taken by rolled-back inserts
                    // are not handed out again, so runs such as 41, 42, 44 can appear.
                    NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("AdisyonNo"));

                    // numeric(14,2) holds up to 12 digits before the point and 2 after, so the
                    // largest amount is 999999999999.99. PostgreSQL rounds extra decimals when
                    // storing, so 10.005 is kept as 10.01, and it rejects a value whose integer
                    // part needs 13 digits. AraToplam, IndirimTutari, KdvTutari and GenelToplam
                    // share this type, and nothing in the schema ties their values to one another.
                    b.Property<decimal>("AraToplam")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    // Durum is stored as text of at most 40 characters, not as a number.
                    // IsUnicode(false) leaves the PostgreSQL type as plain character varying(40).
                    // The filtered index below compares Durum with the literal 'Acik', so only
                    // rows stored with exactly that spelling fall under its rule.
                    b.Property<string>("Durum")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<decimal>("GenelToplam")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    // Nullable self-reference: an Adisyon may point at another Adisyon of the same
                    // table. The link is declared with Restrict further down.
                    b.Property<Guid?>("IadeKaynakAdisyonId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("IndirimTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    // Nullable, so a row can exist without a closing time. The (Durum,
                    // KapanisTarihi) index below pairs it with the status text.
                    b.Property<DateTime?>("KapanisTarihi")
                        .HasColumnType("timestamp without time zone");

                    // Required, unlike MasaId, so every Adisyon belongs to one KasaOturum row.
                    b.Property<Guid>("KasaOturumId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("KdvTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<Guid?>("MasaId")
                        .HasColumnType("uuid");

                    // smallint holds -32768 to 32767; a larger guest count fails on store.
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

                    // Another required 40-character text code, stored as text like Durum.
                    b.Property<string>("SatisTipi")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    // Concurrency token. On UPDATE or DELETE, EF adds a WHERE clause comparing
                    // Versiyon with the value it originally read. If another writer changed it in
                    // between, zero rows match and SaveChanges throws
                    // DbUpdateConcurrencyException. This configuration compares the token but does
                    // not change it, so the value has to be changed on each update for the check
                    // to catch anything.
                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    // Plain index on a foreign key column, so joins and Restrict checks on
                    // AcanPersonelId don't scan the table. The single-column indexes that follow
                    // serve the same purpose for their own foreign keys.
                    b.HasIndex("AcanPersonelId");

                    // Unique, so the identity counter's values can't repeat even if rows are
                    // inserted with OVERRIDING SYSTEM VALUE.
                    b.HasIndex("AdisyonNo")
                        .IsUnique();

                    b.HasIndex("IadeKaynakAdisyonId");

                    b.HasIndex("KasaOturumId");

                    // At most one row per MasaId may have Durum 'Acik' while RowIsDeleted is
                    // false. Example: table 7 with one open row and two closed ones is accepted; a
                    // second open row for table 7 fails with a unique violation. Rows with a NULL
                    // MasaId never collide, because PostgreSQL unique indexes treat NULLs as
                    // distinct.
                    b.HasIndex("MasaId")
                        .IsUnique()
                        .HasFilter("\"Durum\" = 'Acik' AND \"RowIsDeleted\" = false");

                    // Non-unique, so many rows may share a telephone value; it only speeds lookups
                    // by MusteriTelefon.
                    b.HasIndex("MusteriTelefon");

                    // Durum leads, so the index serves filters by status alone, or by status plus
                    // a closing time range. It does not serve a filter on KapanisTarihi alone.
                    b.HasIndex("Durum", "KapanisTarihi");

                    // Durum plus MasaId in that order. Unlike the filtered unique index above, it
                    // covers rows of every status.
                    b.HasIndex("Durum", "MasaId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Adisyonlar", "restoran");
                });

            // AdisyonKalem is one line of an Adisyon. It stores quantity, unit price, option
            // surcharge, tax rate and line total as separate numeric columns, along with a kitchen
            // flag and note, and links to a product, to the staff member who added it, and
            // optionally to another line.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AdisyonId")
                        .HasColumnType("uuid");

                    // BirimFiyat, SecenekEkFiyat and SatirToplam all use numeric(14,2). How
                    // SatirToplam is obtained from the other columns is not set here, so the
                    // database stores whatever value arrives.
                    b.Property<decimal>("BirimFiyat")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    // Line status as text of at most 40 characters, with the same storage as the
                    // Durum of Adisyon.
                    b.Property<string>("Durum")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<Guid>("EkleyenPersonelId")
                        .HasColumnType("uuid");

                    // Nullable self-reference to another line, declared with Restrict below, so a
                    // line that others point at can't be deleted.
                    b.Property<Guid?>("IadeKaynakKalemId")
                        .HasColumnType("uuid");

                    // Optional free text of at most 255 characters.
                    b.Property<string>("IptalIkramNedeni")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    // numeric(5,2) allows three digits before the point, so the largest rate is
                    // 999.99 and 18.5 is stored as 18.50.
                    b.Property<decimal>("KdvOrani")
                        .HasPrecision(5, 2)
                        .HasColumnType("numeric(5,2)");

                    // numeric(12,3) keeps three decimals, so a quantity such as 0.250 is stored
                    // exactly. The largest value is 999999999.999, and a fourth decimal is
                    // rounded, so 1.2345 becomes 1.235.
                    b.Property<decimal>("Miktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    // The database default is false. ValueGeneratedOnAdd tells EF that the column
                    // has a default, which applies whenever an INSERT leaves the column out.
                    b.Property<bool>("MutfagaGonderildi")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(false);

                    // Optional note capped at 255 characters.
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

                    // Same Versiyon concurrency check as Adisyon: a stale value makes the update
                    // match zero rows and fail.
                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    // Index on the parent key. It serves loading an Adisyon's lines and the
                    // cascade from Adisyon to its lines.
                    b.HasIndex("AdisyonId");

                    b.HasIndex("EkleyenPersonelId");

                    // Index on the self-reference, so the Restrict check when a line is deleted
                    // doesn't scan the table.
                    b.HasIndex("IadeKaynakKalemId");

                    b.HasIndex("UrunId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("AdisyonKalemleri", "restoran");
                });

            // AdisyonKalemSecenek links one line to one chosen UrunSecenek and records that
            // option's EkFiyat as numeric(14,2) on the link row.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalemSecenek", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AdisyonKalemId")
                        .HasColumnType("uuid");

                    // The price is stored on this row, so it is kept separately from the EkFiyat
                    // column of UrunSecenek; the schema does not compare the two.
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

                    // Needed on its own because the unique index below leads with AdisyonKalemId
                    // and can't serve lookups by UrunSecenekId alone.
                    b.HasIndex("UrunSecenekId");

                    // The same option can be attached to one line only once: a second row with an
                    // equal (AdisyonKalemId, UrunSecenekId) pair fails. This index also covers
                    // lookups by AdisyonKalemId, so that foreign key gets no separate index.
                    b.HasIndex("AdisyonKalemId", "UrunSecenekId")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("AdisyonKalemSecenekleri", "restoran");
                });

            // AdisyonMasa links an Adisyon to a Masa, with AnaMasaMi as a flag on each link, so
            // one Adisyon can list several tables.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonMasa", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AdisyonId")
                        .HasColumnType("uuid");

                    // Plain boolean with no default and no index; the schema does not limit how
                    // many links of one Adisyon carry true.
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

                    // A Masa may appear in only one AdisyonMasa row that has RowIsActive true and
                    // RowIsDeleted false. Rows that are inactive or deleted drop out of the index,
                    // so any number of them can name the same MasaId.
                    b.HasIndex("MasaId")
                        .IsUnique()
                        .HasFilter("\"RowIsActive\" = true AND \"RowIsDeleted\" = false");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("AdisyonMasalari", "restoran");
                });

            // Cari holds a required name, a required telephone and a Tur code, plus an optional
            // address. Uniqueness is scoped by both Tur and Telefon.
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

                    // Required and capped at 20 characters; unlike the customer telephone on
                    // Adisyon, it may not be NULL.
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

                    // Non-unique, so several Cari rows may share a name.
                    b.HasIndex("Ad");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // The pair (Tur, Telefon) must be unique among rows with RowIsDeleted false.
                    // Rows with RowIsDeleted true are outside the index, so their pair can be used
                    // again. The same telephone under a different Tur is allowed.
                    b.HasIndex("Tur", "Telefon")
                        .IsUnique()
                        .HasFilter("\"RowIsDeleted\" = false");

                    b.ToTable("Cariler", "restoran");
                });

            // CariHareket is a dated amount posted against one Cari by one Personel. It may
            // optionally point at an Adisyon, an Odeme and an OdemeTipi, and each of these links
            // is declared with Restrict below.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.CariHareket", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Aciklama")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    // AdisyonId, KasaOturumId, OdemeId and OdemeTipiId are nullable. KasaOturumId
                    // has no relationship declared in this model, so the database doesn't check
                    // its value.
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

                    // numeric(14,2). The column has no check constraint, so negative values are
                    // accepted as well; the sign rules, if any, are not part of this schema.
                    b.Property<decimal>("Tutar")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.HasKey("Id");

                    b.HasIndex("AdisyonId");

                    b.HasIndex("OdemeId");

                    b.HasIndex("OdemeTipiId");

                    b.HasIndex("PersonelId");

                    // CariId first, then HareketTarihi, so one account's movements over a date
                    // range come from a single index range already ordered by date. It also covers
                    // CariId alone.
                    b.HasIndex("CariId", "HareketTarihi");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("CariHareketleri", "restoran");
                });

            // Same Cihaz shape that Up creates: a required name and identifier, an application
            // code and a last-seen timestamp.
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

                    b.Property<string>("Uygulama")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.HasKey("Id");

                    // Same unique, unfiltered rule as the IX_Cihazlar_CihazKimligi index created
                    // in Up.
                    b.HasIndex("CihazKimligi")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Cihazlar", "restoran");
                });

            // KasaOturum stores an opening time and amount, an optional closing time, counted
            // amount and closing staff member, and a Durum text. Two separate relationships to
            // Personel are declared below.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KasaOturum", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AcanPersonelId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("AcilisTarihi")
                        .HasColumnType("timestamp without time zone");

                    // Required numeric(14,2) amount; the schema sets no range or default for it.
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

                    // Nullable, unlike AcanPersonelId, so a row can exist without a closing staff
                    // member.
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

                    // Nullable numeric(14,2), so no counted amount and an amount of 0.00 are
                    // different stored values.
                    b.Property<decimal?>("SayilanKapanisTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.HasKey("Id");

                    b.HasIndex("AcanPersonelId");

                    // Plain index on the status text for filtering by Durum. It is not unique, so
                    // the schema allows several rows with the same status.
                    b.HasIndex("Durum");

                    b.HasIndex("KapatanPersonelId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("KasaOturumlari", "restoran");
                });

            // KdsIstasyon is a named row with a display flag and a smallint order value.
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

                    // Unique and unfiltered, so a name stays taken even when its row has
                    // RowIsDeleted true.
                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("KdsIstasyonlari", "restoran");
                });

            // KdsKuyruk is one queue entry per order line. It records entry time, priority,
            // station, optional preparing staff member and nullable timestamps for later stages,
            // guarded by its own Versiyon token.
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

                    // HazirTarihi, HazirlamayaBaslamaTarihi and TeslimTarihi are nullable, while
                    // KuyrugaGirisTarihi is required. The schema does not enforce any order among
                    // these times.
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

                    // smallint priority in the range -32768 to 32767; it is third in the composite
                    // index below.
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

                    // Concurrency token like the others: two writers updating the same entry with
                    // the same read Versiyon can't both succeed.
                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    // Unique, which with WithOne further down makes this a one-to-one link: a line
                    // can have at most one queue entry, and a second insert for the same line
                    // fails.
                    b.HasIndex("AdisyonKalemId")
                        .IsUnique();

                    b.HasIndex("HazirlayanPersonelId");

                    // Separate index on entry time alone, because in the composite index below it
                    // sits last and can't be sought on by itself.
                    b.HasIndex("KuyrugaGirisTarihi");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // Order of columns matters. A query for one IstasyonId and one Durum that
                    // sorts by Oncelik and then KuyrugaGirisTarihi reads the rows already in that
                    // order. Filtering by Durum without IstasyonId can't use this index.
                    b.HasIndex("IstasyonId", "Durum", "Oncelik", "KuyrugaGirisTarihi");

                    b.ToTable("KdsKuyruklari", "restoran");
                });

            // Masa has a capacity, a text MasaNo, a numeric Numara and a required Salon. Both
            // identifiers are unique only within a salon.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Masa", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    // smallint: capacities outside -32768 to 32767 fail on store.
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

                    b.HasKey("Id");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // Unique pair, so two salons may each have a table with MasaNo "1", but one
                    // salon may not have two. The index has no filter, so a row with RowIsDeleted
                    // true still holds its number.
                    b.HasIndex("SalonId", "MasaNo")
                        .IsUnique();

                    // The same rule applied to the smallint Numara, checked separately from
                    // MasaNo.
                    b.HasIndex("SalonId", "Numara")
                        .IsUnique();

                    b.ToTable("Masalar", "restoran");
                });

            // Odeme records one payment against an Adisyon: amounts, the taking staff member, the
            // payment type, an optional Cari and an optional cancel reason.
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

                    // Nullable, so only some payments point at a Cari.
                    b.Property<Guid?>("CariId")
                        .HasColumnType("uuid");

                    b.Property<string>("IptalNedeni")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<Guid>("OdemeTipiId")
                        .HasColumnType("uuid");

                    // OdenenTutar, ParaUstu and Tutar are three separate numeric(14,2) columns;
                    // the schema stores each as given and checks no relation among them.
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

            // OdemeKalem splits a payment across order lines by storing a quantity as
            // numeric(12,3) and an amount as numeric(14,2) per line.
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

                    // Index on the line key. It serves the Restrict check that stops a line with
                    // payment items from being deleted.
                    b.HasIndex("AdisyonKalemId");

                    // Index on the payment key, used when deleting an Odeme cascades to its items.
                    b.HasIndex("OdemeId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("OdemeKalemleri", "restoran");
                });

            // OdemeTipi is a named payment type with flags, an order value and optional connection
            // fields. Some flags have database defaults.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeTipi", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("ApiAdresi")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<string>("ApiAnahtari")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.Property<string>("ApiAnahtariMaskeli")
                        .HasMaxLength(40)
                        .HasColumnType("character varying(40)");

                    b.Property<string>("ApiSifresi")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    // Database default false when an INSERT leaves the column out.
                    b.Property<bool>("CariMi")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(false);

                    b.Property<bool>("EntegrasyonluMu")
                        .HasColumnType("boolean");

                    // Database default true when an INSERT leaves the column out; the other flags,
                    // NakitMi and EntegrasyonluMu, have no default.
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

                    b.Property<string>("SaglayiciAdi")
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    // smallint order value, not unique, so two types may share a position.
                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    b.Property<string>("TerminalNo")
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("Tur")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.HasKey("Id");

                    // Unique name, with no filter for deleted rows.
                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("OdemeTipleri", "restoran");
                });

            // OlayKuyrugu stores entries with a type, a channel, an aggregate type and id, a JSON
            // body, an optional processed time and a database-assigned running number.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OlayKuyrugu", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    // AgregaId has no relationship in this model, so the database doesn't check it
                    // against any table.
                    b.Property<Guid>("AgregaId")
                        .HasColumnType("uuid");

                    b.Property<string>("AgregaTipi")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Nullable. The index on it below serves filters on this column, such as rows
                    // where it is still NULL.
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

                    // Second database-numbered bigint in the model; as with AdisyonNo, EF omits it
                    // on INSERT and reads it back.
                    b.Property<long>("Sira")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    // ALWAYS identity, so PostgreSQL assigns every value and rejects one supplied
                    // by the caller. Values rise with the sequence, but gaps appear when inserts
                    // roll back, and under concurrent inserts the commit order can differ from the
                    // number order.
                    NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("Sira"));

                    // jsonb: PostgreSQL parses the text on store and rejects anything that is not
                    // valid JSON. It keeps the parsed form, so key order and whitespace of the
                    // input are not preserved.
                    b.Property<string>("Veri")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.HasIndex("IslenmeTarihi");

                    // Unique on the running number, on top of the identity guarantee.
                    b.HasIndex("Sira")
                        .IsUnique();

                    // Kanal then Sira, so one channel's entries can be read in number order, or
                    // from a given number onward, without sorting.
                    b.HasIndex("Kanal", "Sira");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // AgregaTipi, AgregaId, Sira: the entries of one aggregate come out in number
                    // order. It also serves filters on AgregaTipi alone.
                    b.HasIndex("AgregaTipi", "AgregaId", "Sira");

                    b.ToTable("OlayKuyruklari", "restoran");
                });

            // PazarYeriAyar holds per-platform connection settings, one row per Platform value.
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

                    // Optional, unlike SaticiId, which is required.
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

                    // Nullable timestamp; a row can exist with no recorded time here.
                    b.Property<DateTime?>("SonSenkronTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("WebhookGizliAnahtari")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.Property<string>("YetkiliEposta")
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.HasKey("Id");

                    // Unique and unfiltered: a second row for the same Platform fails, even when
                    // the first has RowIsDeleted true.
                    b.HasIndex("Platform")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("PazarYeriAyarlari", "restoran");
                });

            // PazarYeriSiparis stores incoming orders keyed by platform and package id, with
            // totals, customer fields, an optional raw payload and a Versiyon token.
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

                    // text with no length limit and nullable, unlike the summary column that
                    // follows.
                    b.Property<string>("HamVeri")
                        .HasColumnType("text");

                    // Required and capped at 2000 characters; a longer value is rejected, not
                    // shortened.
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

                    // MusteriTelefonu allows 30 characters here, while MusteriTelefon on Adisyon
                    // allows 20.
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

                    // TeslimatTutari and ToplamTutar are separate numeric(14,2) values; the schema
                    // does not check one against the other.
                    b.Property<decimal>("TeslimatTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<decimal>("ToplamTutar")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    // Concurrency token, so two updates that read the same Versiyon can't both
                    // apply.
                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    // Non-unique index on the status text for filtering by Durum.
                    b.HasIndex("Durum");

                    // The same PaketId can be stored once per Platform. Storing an order twice
                    // fails with a unique violation, so a repeat can be detected by that error or
                    // by checking this pair first.
                    b.HasIndex("Platform", "PaketId")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("PazarYeriSiparisleri", "restoran");
                });

            // Personel holds a name, username, staff code, role, an optional PinHash and a
            // required AuthUserId, which is unique per row.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Personel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    // Required and unique below, so each AuthUserId maps to at most one Personel.
                    // No relationship is declared for it in this model.
                    b.Property<Guid>("AuthUserId")
                        .HasColumnType("uuid");

                    b.Property<string>("FcmToken")
                        .HasColumnType("text");

                    // KullaniciAdi is required but has no unique index, so the database allows
                    // duplicates.
                    b.Property<string>("KullaniciAdi")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<string>("PersonelKodu")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("character varying(20)");

                    // Nullable and capped at 255 characters.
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

                    b.HasIndex("AuthUserId")
                        .IsUnique();

                    // Unique and unfiltered, so a code stays taken by a row with RowIsDeleted
                    // true.
                    b.HasIndex("PersonelKodu")
                        .IsUnique();

                    // Non-unique index for filtering staff by Rol.
                    b.HasIndex("Rol");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Personeller", "restoran");
                });

            // PersonelOturum mirrors the PersonelOturumlari table that Up creates: same columns,
            // key and indexes.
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

                    // Same (PersonelId, KapanisTarihi) index as in Up, also serving the PersonelId
                    // foreign key.
                    b.HasIndex("PersonelId", "KapanisTarihi");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("PersonelOturumlari", "restoran");
                });

            // Salon holds a name, a short code and an order value, with both name and code unique.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Salon", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    // At most 6 characters; a seventh is rejected.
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

                    b.HasKey("Id");

                    // Name and code are each unique on their own, with no filter, so deleted rows
                    // keep both taken.
                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("Kod")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Salonlar", "restoran");
                });

            // StokHareket records one stock movement of a StokKalem: quantity, before and after
            // amounts, unit price, type, source and staff member, plus an optional order line and
            // supplier.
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

                    // HareketTipi and Kaynak are required 40-character codes stored as text.
                    b.Property<string>("Kaynak")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<decimal>("Miktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    // OncekiMiktar, Miktar and SonrakiMiktar are three numeric(12,3) columns; the
                    // schema stores them as given and does not check that they add up.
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

                    // StokKalemId then RowCreatedDate, so one item's movements come out in
                    // creation order from a single range; it also serves the StokKalemId foreign
                    // key.
                    b.HasIndex("StokKalemId", "RowCreatedDate");

                    b.ToTable("StokHareketleri", "restoran");
                });

            // StokKalem holds a name, a unit code, the current and critical amounts as
            // numeric(12,3), a last purchase price and a Versiyon token.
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

                    // No check constraint, so negative values are accepted.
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

                    // Concurrency token: if two writers change the same row from the same read
                    // Versiyon, the second update matches zero rows and fails.
                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    // Unique, unfiltered name.
                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("StokKalemleri", "restoran");
                });

            // TartiAyari stores named settings with text prefixes, integer divisors, digit counts,
            // an address and port, and a default flag.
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

                    // AgirlikOneki and FiyatOneki are required and capped at 3 characters.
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

                    // PluHaneSayisi and VeriHaneSayisi are smallints with no default or check.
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

                    // Plain boolean, not covered by any unique index, so several rows may have it
                    // set to true. The Yazici table uses the same pattern.
                    b.Property<bool>("VarsayilanMi")
                        .HasColumnType("boolean");

                    b.Property<short>("VeriHaneSayisi")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    // Unique, unfiltered name.
                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("TartiAyarlari", "restoran");
                });

            // Tedarikci is a named supplier with an optional telephone and VergiNo.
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

                    // Optional and not unique, so two suppliers may share a VergiNo.
                    b.Property<string>("VergiNo")
                        .HasMaxLength(20)
                        .HasColumnType("character varying(20)");

                    b.HasKey("Id");

                    // Only the name is unique.
                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Tedarikciler", "restoran");
                });

            // Urun holds the sellable item: code, name, price, tax rate, optional barcode and PLU,
            // optional photo bytes, display flags, a category and an optional KDS station.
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

                    // numeric(14,2) like the other amounts.
                    b.Property<decimal>("Fiyat")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    // bytea keeps raw bytes in the row, with no size cap set by this model.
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

                    // numeric(5,2), the same range as KdvOrani on AdisyonKalem, largest value
                    // 999.99.
                    b.Property<decimal>("KdvOrani")
                        .HasPrecision(5, 2)
                        .HasColumnType("numeric(5,2)");

                    // Database default true when an INSERT leaves the column out.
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

                    // Required text with database default 'Adet', used when an INSERT leaves the
                    // column out.
                    b.Property<string>("SatisBirimi")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)")
                        .HasDefaultValue("Adet");

                    // smallint order value, also the second column of the index with
                    // HizliSatistaGorunur.
                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    // Optional and capped at 10 characters; it is unique among non-NULL values
                    // below.
                    b.Property<string>("TartiPlu")
                        .HasMaxLength(10)
                        .HasColumnType("character varying(10)");

                    b.Property<string>("UrunKodu")
                        .IsRequired()
                        .HasMaxLength(30)
                        .HasColumnType("character varying(30)");

                    b.HasKey("Id");

                    // Unique only among rows where Barkod is not NULL, so any number of products
                    // can have no barcode. The filter also keeps NULL rows out of the index.
                    // Deleted rows are not excluded, so their barcode stays taken.
                    b.HasIndex("Barkod")
                        .IsUnique()
                        .HasFilter("\"Barkod\" IS NOT NULL");

                    b.HasIndex("KategoriId");

                    b.HasIndex("KdsIstasyonId");

                    // Same NULL-filtered uniqueness for TartiPlu.
                    b.HasIndex("TartiPlu")
                        .IsUnique()
                        .HasFilter("\"TartiPlu\" IS NOT NULL");

                    // UrunKodu is required and unique with no filter.
                    b.HasIndex("UrunKodu")
                        .IsUnique();

                    // The flag leads, so listing products where HizliSatistaGorunur is true,
                    // ordered by Sira, reads one range already sorted.
                    b.HasIndex("HizliSatistaGorunur", "Sira");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Urunler", "restoran");
                });

            // UrunKategori holds a unique name, a color code with a default and an order value.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunKategori", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    // Required, capped at 7 characters, with a database default that is itself 7
                    // characters long, exactly the cap.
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

            // UrunRecete links a product to a stock item with a numeric(12,3) quantity.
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

                    // Needed on its own because the unique index below leads with UrunId.
                    b.HasIndex("StokKalemId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // A stock item can appear only once per product; a second row with the same
                    // pair fails. The index also covers UrunId alone.
                    b.HasIndex("UrunId", "StokKalemId")
                        .IsUnique();

                    b.ToTable("UrunReceteleri", "restoran");
                });

            // UrunSecenek is a named option inside a group, with a surcharge and an order value.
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

                    // Names are unique within one group only, so two groups may each have an
                    // option with the same name. This index also serves the GrupId foreign key.
                    b.HasIndex("GrupId", "Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("UrunSecenekleri", "restoran");
                });

            // UrunSecenekGrubu belongs to one product and holds selection limits, a multi-select
            // flag, a required flag and an order value.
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

                    // EnAzSecim and EnCokSecim default to 0 in the database when an INSERT leaves
                    // them out; no check keeps EnAzSecim at or below EnCokSecim.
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

                    // Group names are unique per product; the index also serves the UrunId foreign
                    // key.
                    b.HasIndex("UrunId", "Ad")
                        .IsUnique();

                    b.ToTable("UrunSecenekGruplari", "restoran");
                });

            // Yazici holds a named device with an address, a port, a character width, optional
            // header and footer text, a type code and a default flag.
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

                    // Database default 48 when an INSERT leaves the column out.
                    b.Property<short>("KarakterGenisligi")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValue((short)48);

                    // Database default 9100 when an INSERT leaves the column out.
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

                    // Unique, unfiltered name.
                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Yazicilar", "restoran");
                });

            // Second pass: relationships are declared here, after every entity's shape, so each
            // referenced entity is already known. In this model, deleting a Personel, KasaOturum
            // or Masa that an Adisyon still references is refused by Restrict.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AcanPersonel")
                        .WithMany()
                        .HasForeignKey("AcanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Self-reference with Restrict: an Adisyon that another one points at through
                    // IadeKaynakAdisyonId can't be deleted until that link is removed. No
                    // IsRequired, so the link is optional.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "IadeKaynakAdisyon")
                        .WithMany()
                        .HasForeignKey("IadeKaynakAdisyonId")
                        .OnDelete(DeleteBehavior.Restrict);

                    // WithMany("Adisyonlar") pairs this reference with the collection on
                    // KasaOturum declared at the end.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.KasaOturum", "KasaOturum")
                        .WithMany("Adisyonlar")
                        .HasForeignKey("KasaOturumId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Optional, because MasaId is nullable, and Restrict, so a table in use by an
                    // Adisyon can't be deleted.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa")
                        .WithMany()
                        .HasForeignKey("MasaId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.Navigation("AcanPersonel");

                    b.Navigation("IadeKaynakAdisyon");

                    b.Navigation("KasaOturum");

                    b.Navigation("Masa");
                });

            // Lines cascade from their Adisyon, but their references to Personel, Urun and other
            // lines are all Restrict.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
                {
                    // Cascade: deleting an Adisyon deletes its lines. The delete is refused if any
                    // line is still referenced through a Restrict link, such as by an OdemeKalem,
                    // a StokHareket or another line's IadeKaynakKalemId.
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

                    // Restrict, so a product that appears on any line can't be deleted. This also
                    // blocks the cascade that would otherwise remove its recipe rows and option
                    // groups.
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

            // Option links sit under lines: they cascade away with their line but hold their
            // UrunSecenek with Restrict.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalemSecenek", b =>
                {
                    // Cascade chain example: an Adisyon with two lines, each holding one option,
                    // removes 1 + 2 + 2 = 5 rows on delete, plus any queue entries and AdisyonMasa
                    // rows, provided no Restrict link blocks it.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                        .WithMany("Secenekler")
                        .HasForeignKey("AdisyonKalemId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Restrict, so an option already chosen on a line can't be deleted. That in
                    // turn blocks the cascade from its group or product.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.UrunSecenek", "UrunSecenek")
                        .WithMany()
                        .HasForeignKey("UrunSecenekId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("AdisyonKalem");

                    b.Navigation("UrunSecenek");
                });

            // Table links cascade away with their Adisyon but hold the Masa with Restrict.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonMasa", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon")
                        .WithMany("Masalar")
                        .HasForeignKey("AdisyonId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // A Masa listed in any AdisyonMasa row, active or not, can't be deleted.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa")
                        .WithMany()
                        .HasForeignKey("MasaId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Adisyon");

                    b.Navigation("Masa");
                });

            // Each of the five references from CariHareket is Restrict, so none of the referenced
            // rows can be deleted while a movement points at it. Only CariId and PersonelId are
            // required.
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

            // Two separate relationships to the same Personel entity, told apart by their foreign
            // key columns. Both are Restrict, and only the opening one is required.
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

            // A queue entry is tied one-to-one to its line and to a station.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsKuyruk", b =>
                {
                    // WithOne plus the unique AdisyonKalemId index makes this one-to-one. Cascade
                    // removes the queue entry when its line is deleted, including when the line is
                    // removed by the cascade from Adisyon.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                        .WithOne("KdsKuyruk")
                        .HasForeignKey("Mellanex.Restoran.Domain.Entities.KdsKuyruk", "AdisyonKalemId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "HazirlayanPersonel")
                        .WithMany()
                        .HasForeignKey("HazirlayanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict);

                    // Required and Restrict, so a station with queue entries can't be deleted.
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
                    // Restrict, so a salon that still has tables can't be deleted;
                    // WithMany("Masalar") pairs with the collection on Salon.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Salon", "Salon")
                        .WithMany("Masalar")
                        .HasForeignKey("SalonId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Salon");
                });

            // A payment holds its Adisyon, staff member, type and optional Cari, all with
            // Restrict.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
                {
                    // Restrict, so any Adisyon that has a payment row can't be deleted, even
                    // though its lines and table links would cascade.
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

            // A payment item sits between a payment and an order line.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeKalem", b =>
                {
                    // Restrict toward the line: a line with payment items can't be deleted.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                        .WithMany("OdemeKalemleri")
                        .HasForeignKey("AdisyonKalemId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Cascade toward the payment: deleting an Odeme removes its items. Its own
                    // delete is still blocked while a CariHareket references it.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Odeme", "Odeme")
                        .WithMany("Kalemler")
                        .HasForeignKey("OdemeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("AdisyonKalem");

                    b.Navigation("Odeme");
                });

            // Matches the two foreign keys that Up creates: cascade from Cihaz and Restrict toward
            // Personel.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PersonelOturum", b =>
                {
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

            // Each of the four references from StokHareket is Restrict. The ones to AdisyonKalem
            // and Tedarikci are optional.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokHareket", b =>
                {
                    // Restrict, so an order line with stock movements blocks the cascade from its
                    // Adisyon.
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

            // Product links: a required category and an optional KDS station, both Restrict.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Urun", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.UrunKategori", "Kategori")
                        .WithMany("Urunler")
                        .HasForeignKey("KategoriId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Optional, because KdsIstasyonId is nullable; a station that any product
                    // points at can't be deleted.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.KdsIstasyon", "KdsIstasyon")
                        .WithMany("Urunler")
                        .HasForeignKey("KdsIstasyonId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.Navigation("Kategori");

                    b.Navigation("KdsIstasyon");
                });

            // Recipe rows hold their stock item with Restrict and cascade with their product.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunRecete", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.StokKalem", "StokKalem")
                        .WithMany()
                        .HasForeignKey("StokKalemId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Cascade: deleting a product removes its recipe rows, when the product's
                    // delete is not blocked by order lines.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun")
                        .WithMany("ReceteKalemleri")
                        .HasForeignKey("UrunId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("StokKalem");

                    b.Navigation("Urun");
                });

            // Options cascade with their group.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenek", b =>
                {
                    // Cascade chain: product to group to option. A delete anywhere along it fails
                    // if an option is still referenced by an AdisyonKalemSecenek row.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", "Grup")
                        .WithMany("Secenekler")
                        .HasForeignKey("GrupId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Grup");
                });

            // Groups cascade with their product.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun")
                        .WithMany("SecenekGruplari")
                        .HasForeignKey("UrunId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Urun");
                });

            // Last pass: declares the collection navigations that the relationships above named
            // with WithMany, so each principal exposes its dependents, for example Adisyon to its
            // lines, tables and payments.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    b.Navigation("Kalemler");

                    b.Navigation("Masalar");

                    b.Navigation("Odemeler");
                });

            // KdsKuyruk is a single reference, from the WithOne relationship; the other two are
            // collections.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
                {
                    b.Navigation("KdsKuyruk");

                    b.Navigation("OdemeKalemleri");

                    b.Navigation("Secenekler");
                });

            // Pairs with WithMany("Oturumlar") on PersonelOturum, the relationship that Up creates
            // as a cascading foreign key.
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
