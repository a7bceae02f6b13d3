/*
 * Builds the whole restoran schema in PostgreSQL and can remove it again, as an Entity Framework
 * Core migration whose Up and Down are run by the migrations tooling. Up makes sure the schema
 * exists, then creates 21 tables in an order where each table named by a foreign key is created
 * before any table that points at it, and adds the secondary indexes only after all tables exist.
 * Down drops the same 21 tables in reverse dependency order, dependents first, and leaves the
 * schema in place. The two methods share no state, but they must stay mirror images: a table,
 * column or key added to one needs its counterpart in the other.
 */
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
#nullable disable
using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class IlkOlusturma : Migration
    {
        /// <summary>
        /// Every CreateTable, foreign key and CreateIndex below names the schema restoran. If one
        /// call left it out, that object would land in the connection's default schema, and the
        /// foreign keys here, which look for their principal tables in restoran, would not find it.
        /// No Id column gets a database default or generation strategy, so every insert must supply
        /// its own uuid.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Issues a create-if-missing for the schema, so Up does not fail when restoran already
            // exists. It must run before the first CreateTable, because every table below is
            // placed in that schema. A table that already exists there would still make its
            // CreateTable fail.
            migrationBuilder.EnsureSchema(
                name: "restoran");

            // Audits has RowCreatedDate but none of the RowIsActive, RowIsDeleted or
            // RowUpdatedDate columns, no foreign key and no index besides its key. RecordId and
            // UserId are plain uuid columns, so nothing checks that the rows they name exist, and
            // deleting those rows leaves audit rows untouched. OldValues and NewValues are text,
            // not jsonb, so PostgreSQL stores any string given without checking its form.
            migrationBuilder.CreateTable(
                name: "Audits",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Action = table.Column<string>(type: "text", nullable: false),
                    CustomerId = table.Column<string>(type: "text", nullable: true),
                    IpAddress = table.Column<string>(type: "text", nullable: true),
                    NewValues = table.Column<string>(type: "text", nullable: true),
                    OldValues = table.Column<string>(type: "text", nullable: true),
                    RecordId = table.Column<Guid>(type: "uuid", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    TableName = table.Column<string>(type: "text", nullable: false),
                    TransactionCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    TransactionUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    UserId = table.Column<Guid>(type: "uuid", nullable: false),
                    Username = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    // The key is the only uniqueness on Audits. Since Id has no database default,
                    // the writer supplies it, and a repeated value is rejected here.
                    table.PrimaryKey("PK_Audits", x => x.Id);
                });

            // This table has the Row columns shared by every table except Audits. RowIsActive and
            // RowIsDeleted are required booleans with no default, so each insert sets them.
            // RowCreatedDate is required and RowUpdatedDate nullable; both are timestamp without
            // time zone, which keeps no offset, so all writers must agree on one zone. Ad is
            // capped at 75 characters, and PostgreSQL rejects a longer value with an error rather
            // than cutting it. Sira is a smallint, limited to -32768 through 32767.
            migrationBuilder.CreateTable(
                name: "KdsIstasyonlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(75)", maxLength: 75, nullable: false),
                    EkranVarMi = table.Column<bool>(type: "boolean", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Sira = table.Column<short>(type: "smallint", nullable: false)
                },
                constraints: table =>
                {
                    // Urunler.KdsIstasyonId and KdsKuyruklari.IstasyonId both reference this key
                    // with Restrict. A KdsIstasyonlari row that either of them names cannot be
                    // hard-deleted, even when the referencing row has RowIsDeleted set.
                    table.PrimaryKey("PK_KdsIstasyonlari", x => x.Id);
                });

            // Ad is capped at 50 characters, and the unique index on it is created further down
            // with the other indexes. NakitMi is a required boolean with no default.
            migrationBuilder.CreateTable(
                name: "OdemeTipleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: false),
                    NakitMi = table.Column<bool>(type: "boolean", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Sira = table.Column<short>(type: "smallint", nullable: false)
                },
                constraints: table =>
                {
                    // Odemeler.OdemeTipiId references this key as a required, Restrict key. An
                    // OdemeTipleri row used by any Odemeler row therefore cannot be deleted.
                    table.PrimaryKey("PK_OdemeTipleri", x => x.Id);
                });

            // Veri is jsonb: PostgreSQL parses the value on insert and rejects text that is not
            // valid JSON. It keeps the parsed form, so key order and whitespace are lost, and of
            // duplicate keys only the last survives. AgregaId is a plain uuid with no foreign key,
            // so the database does not check what it names. IslenmeTarihi is nullable, while Kanal
            // (40 characters) and OlayTipi (75 characters) are required.
            migrationBuilder.CreateTable(
                name: "OlayKuyruklari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    AgregaId = table.Column<Guid>(type: "uuid", nullable: false),
                    AgregaTipi = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: false),
                    IslenmeTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Kanal = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    OlayTipi = table.Column<string>(type: "character varying(75)", maxLength: 75, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Sira = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityAlwaysColumn),
                    Veri = table.Column<string>(type: "jsonb", nullable: false)
                },
                constraints: table =>
                {
                    // Id stays the key even though Sira is also made unique below. Sira is a
                    // bigint identity column with the always strategy: PostgreSQL generates it and
                    // rejects an insert that supplies its own value unless the insert uses
                    // OVERRIDING SYSTEM VALUE. Values come from a sequence, and a rolled-back
                    // insert still uses up its number, so gaps occur. A row that draws a lower
                    // Sira can also commit after one that drew a higher Sira.
                    table.PrimaryKey("PK_OlayKuyruklari", x => x.Id);
                });

            // AuthUserId is a required uuid with no foreign key; the unique index below allows at
            // most one Personeller row per value. PersonelKodu (20 characters) is also unique,
            // while Rol is only indexed, not unique. Rol is declared with unicode false, but its
            // type is still character varying(40) like the other strings, so the flag changes
            // nothing in the stored type. PinHash and FcmToken are nullable, so a row can exist
            // without either.
            migrationBuilder.CreateTable(
                name: "Personeller",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(75)", maxLength: 75, nullable: false),
                    AuthUserId = table.Column<Guid>(type: "uuid", nullable: false),
                    FcmToken = table.Column<string>(type: "text", nullable: true),
                    PersonelKodu = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: false),
                    PinHash = table.Column<string>(type: "character varying(255)", maxLength: 255, nullable: true),
                    Rol = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Soyad = table.Column<string>(type: "character varying(75)", maxLength: 75, nullable: false)
                },
                constraints: table =>
                {
                    // Seven foreign keys in six tables point at this key, all Restrict. A
                    // Personeller row named by any of them cannot be hard-deleted. Setting
                    // RowIsDeleted keeps the row, and so keeps those references valid.
                    table.PrimaryKey("PK_Personeller", x => x.Id);
                });

            // The unique index on Ad below has no filter, so uniqueness spans every row, including
            // rows with RowIsDeleted set. A new row cannot reuse the Ad of a row that is only
            // flagged deleted. Under the default collation the comparison is exact, so "A" and "a"
            // count as different values. The same holds for every unique Ad index in this
            // migration.
            migrationBuilder.CreateTable(
                name: "Salonlar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(75)", maxLength: 75, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Sira = table.Column<short>(type: "smallint", nullable: false)
                },
                constraints: table =>
                {
                    // Masalar.SalonId references this key with Restrict, so a Salonlar row that
                    // still has any Masalar row cannot be hard-deleted.
                    table.PrimaryKey("PK_Salonlar", x => x.Id);
                });

            // KritikSeviye and MevcutMiktar are numeric(12,3): nine digits before the point and
            // three after, so the largest value is 999999999.999. PostgreSQL rounds extra decimals
            // when storing, so 2.0005 becomes 2.001, and it raises a numeric overflow error for
            // ten integer digits. SonAlisFiyati is numeric(14,2), up to 999999999999.99. Nothing
            // in the schema bounds MevcutMiktar from below, so a negative value is stored as
            // given. Versiyon is a required integer with no default, capped at 2147483647.
            migrationBuilder.CreateTable(
                name: "StokKalemleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(150)", maxLength: 150, nullable: false),
                    Birim = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    KritikSeviye = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    MevcutMiktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    SonAlisFiyati = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Versiyon = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    // UrunReceteleri.StokKalemId and StokHareketleri.StokKalemId are required
                    // Restrict keys to this table. A StokKalemleri row named by either cannot be
                    // hard-deleted.
                    table.PrimaryKey("PK_StokKalemleri", x => x.Id);
                });

            // Telefon and VergiNo are optional 20-character strings with no index and no
            // uniqueness, so two rows may share either. Of these columns, only Ad is unique.
            migrationBuilder.CreateTable(
                name: "Tedarikciler",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(150)", maxLength: 150, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Telefon = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: true),
                    VergiNo = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: true)
                },
                constraints: table =>
                {
                    // StokHareketleri.TedarikciId is a nullable Restrict key. Rows where it is
                    // null are never checked against this table. A non-null value blocks deleting
                    // the Tedarikciler row it names.
                    table.PrimaryKey("PK_Tedarikciler", x => x.Id);
                });

            // RenkKodu has a database default, which PostgreSQL applies only when an INSERT leaves
            // the column out. The default literal is seven characters long, exactly the varchar(7)
            // limit. Any longer value is rejected, and because the column is not nullable, an
            // explicit null is rejected too.
            migrationBuilder.CreateTable(
                name: "UrunKategorileri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(75)", maxLength: 75, nullable: false),
                    RenkKodu = table.Column<string>(type: "character varying(7)", maxLength: 7, nullable: false, defaultValue: "#607D8B"),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Sira = table.Column<short>(type: "smallint", nullable: false)
                },
                constraints: table =>
                {
                    // Urunler.KategoriId is a required Restrict key. A UrunKategorileri row cannot
                    // be hard-deleted while any Urunler row names it, including a row flagged
                    // deleted.
                    table.PrimaryKey("PK_UrunKategorileri", x => x.Id);
                });

            // AcanPersonelId, AcilisTarihi and AcilisTutari are required. KapatanPersonelId,
            // KapanisTarihi and SayilanKapanisTutari are nullable, so a row can be stored with
            // only the first set filled. No constraint ties the nullable columns together or links
            // them to Durum, so one can be set while the others stay null. AcilisTutari and
            // SayilanKapanisTutari are numeric(14,2), rounded to two decimals on store.
            migrationBuilder.CreateTable(
                name: "KasaOturumlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    AcanPersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    KapatanPersonelId = table.Column<Guid>(type: "uuid", nullable: true),
                    AcilisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    AcilisTutari = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    KapanisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    SayilanKapanisTutari = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: true)
                },
                constraints: table =>
                {
                    // Adisyonlar.KasaOturumId references this key as a required Restrict key. A
                    // KasaOturumlari row with any Adisyonlar row cannot be deleted, and one must
                    // exist before an Adisyonlar row can be inserted for it.
                    table.PrimaryKey("PK_KasaOturumlari", x => x.Id);
                    // With Restrict, PostgreSQL refuses to delete a Personeller row still named
                    // here. The check runs when the delete statement executes, not at commit, so
                    // deleting the referencing row later in the same transaction does not help.
                    table.ForeignKey(
                        name: "FK_KasaOturumlari_Personeller_AcanPersonelId",
                        column: x => x.AcanPersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // A null KapatanPersonelId satisfies this key without any lookup; only a
                    // non-null value must match an existing Personeller.Id. Both keys on this
                    // table point at the same principal, so the same Personeller row may appear in
                    // both columns.
                    table.ForeignKey(
                        name: "FK_KasaOturumlari_Personeller_KapatanPersonelId",
                        column: x => x.KapatanPersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // MasaNo is a 20-character string that is unique only together with SalonId, through
            // the index created below. The same MasaNo may therefore appear in two different
            // Salonlar, but not twice in one. Kapasite is a smallint with no check, so zero or
            // negative values are stored as given.
            migrationBuilder.CreateTable(
                name: "Masalar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SalonId = table.Column<Guid>(type: "uuid", nullable: false),
                    Kapasite = table.Column<short>(type: "smallint", nullable: false),
                    MasaNo = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true)
                },
                constraints: table =>
                {
                    // Adisyonlar.MasaId references this key with Restrict. Because that column is
                    // nullable, only Adisyonlar rows that actually name a Masalar row block its
                    // deletion.
                    table.PrimaryKey("PK_Masalar", x => x.Id);
                    // No index of its own is created for SalonId. The unique (SalonId, MasaNo)
                    // index leads with SalonId, so it can serve lookups on SalonId alone. That
                    // includes the check PostgreSQL runs when a Salonlar row is deleted.
                    table.ForeignKey(
                        name: "FK_Masalar_Salonlar_SalonId",
                        column: x => x.SalonId,
                        principalSchema: "restoran",
                        principalTable: "Salonlar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Fiyat is numeric(14,2) and KdvOrani numeric(5,2), so KdvOrani holds at most 999.99
            // and a value of 8.125 is stored as 8.13. Foto is a nullable bytea stored in the same
            // row as the other columns. UrunKodu (30 characters) gets a unique index below.
            // KategoriId is required and KdsIstasyonId optional. HazirlikSuresiDk and Sira are
            // smallint, with no check on sign.
            migrationBuilder.CreateTable(
                name: "Urunler",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    KategoriId = table.Column<Guid>(type: "uuid", nullable: false),
                    KdsIstasyonId = table.Column<Guid>(type: "uuid", nullable: true),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    Ad = table.Column<string>(type: "character varying(150)", maxLength: 150, nullable: false),
                    Fiyat = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Foto = table.Column<byte[]>(type: "bytea", nullable: true),
                    FotoSadeceQrMenude = table.Column<bool>(type: "boolean", nullable: false),
                    HazirlikSuresiDk = table.Column<short>(type: "smallint", nullable: false),
                    HizliSatistaGorunur = table.Column<bool>(type: "boolean", nullable: false),
                    KdvOrani = table.Column<decimal>(type: "numeric(5,2)", precision: 5, scale: 2, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Sira = table.Column<short>(type: "smallint", nullable: false),
                    UrunKodu = table.Column<string>(type: "character varying(30)", maxLength: 30, nullable: false)
                },
                constraints: table =>
                {
                    // Deleting a Urunler row cascades to its UrunReceteleri and
                    // UrunSecenekGruplari rows, and from those on to UrunSecenekleri. The whole
                    // delete fails if any AdisyonKalemleri row names this Urunler row. It also
                    // fails if any AdisyonKalemSecenekleri row names one of the cascaded
                    // UrunSecenekleri rows, since both of those keys are Restrict.
                    table.PrimaryKey("PK_Urunler", x => x.Id);
                    // KdsIstasyonId is nullable, so a Urunler row may name no KdsIstasyonlari row
                    // at all. Only non-null values must match an existing row.
                    table.ForeignKey(
                        name: "FK_Urunler_KdsIstasyonlari_KdsIstasyonId",
                        column: x => x.KdsIstasyonId,
                        principalSchema: "restoran",
                        principalTable: "KdsIstasyonlari",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // KategoriId is required, so a UrunKategorileri row must exist before any
                    // Urunler row naming it is inserted.
                    table.ForeignKey(
                        name: "FK_Urunler_UrunKategorileri_KategoriId",
                        column: x => x.KategoriId,
                        principalSchema: "restoran",
                        principalTable: "UrunKategorileri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // AdisyonNo is a bigint identity with the always strategy, like OlayKuyruklari.Sira:
            // PostgreSQL assigns it, an insert that supplies it fails, and rolled-back inserts
            // leave gaps. AraToplam, KdvTutari, IndirimTutari and GenelToplam are independent
            // numeric(14,2) columns. The schema enforces no sum among them or against the
            // AdisyonKalemleri rows, so whatever writes them must keep them consistent.
            // MisafirSayisi is a smallint with no check. MasaId is nullable, while KasaOturumId
            // and AcanPersonelId are required.
            migrationBuilder.CreateTable(
                name: "Adisyonlar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    AcanPersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    KasaOturumId = table.Column<Guid>(type: "uuid", nullable: false),
                    MasaId = table.Column<Guid>(type: "uuid", nullable: true),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    AcilisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    AdisyonNo = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityAlwaysColumn),
                    AraToplam = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    GenelToplam = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    IndirimTutari = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    KapanisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    KdvTutari = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    MisafirSayisi = table.Column<short>(type: "smallint", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    SatisTipi = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Versiyon = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    // Deleting an Adisyonlar row cascades to its AdisyonKalemleri, and from them
                    // to KdsKuyruklari and AdisyonKalemSecenekleri. The delete fails as a whole if
                    // any Odemeler row names the Adisyonlar row, or if any StokHareketleri row
                    // names one of its AdisyonKalemleri rows, since those keys are Restrict.
                    table.PrimaryKey("PK_Adisyonlar", x => x.Id);
                    // KasaOturumId is required, so every Adisyonlar row must name an existing
                    // KasaOturumlari row at insert time. The KasaOturumId index below supports
                    // this lookup and the Restrict check.
                    table.ForeignKey(
                        name: "FK_Adisyonlar_KasaOturumlari_KasaOturumId",
                        column: x => x.KasaOturumId,
                        principalSchema: "restoran",
                        principalTable: "KasaOturumlari",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // A null MasaId lets an Adisyonlar row exist without any Masalar row. The
                    // Durum and MasaId index below still includes such rows, because PostgreSQL
                    // B-tree indexes store nulls.
                    table.ForeignKey(
                        name: "FK_Adisyonlar_Masalar_MasaId",
                        column: x => x.MasaId,
                        principalSchema: "restoran",
                        principalTable: "Masalar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // This is the second Restrict key from this migration to Personeller.Id. A
                    // Personeller row that opened any Adisyonlar row is kept in place for as long
                    // as that row exists.
                    table.ForeignKey(
                        name: "FK_Adisyonlar_Personeller_AcanPersonelId",
                        column: x => x.AcanPersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Each row links one Urunler row to one StokKalemleri row with a Miktar of
            // numeric(12,3). The unique (UrunId, StokKalemId) index below allows at most one row
            // per pair. A second amount for the same pair must therefore update the existing row;
            // inserting another one fails.
            migrationBuilder.CreateTable(
                name: "UrunReceteleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    StokKalemId = table.Column<Guid>(type: "uuid", nullable: false),
                    UrunId = table.Column<Guid>(type: "uuid", nullable: false),
                    Miktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UrunReceteleri", x => x.Id);
                    // Restrict means a StokKalemleri row used here cannot be deleted. StokKalemId
                    // gets an index of its own below, because in the unique pair index it is the
                    // second column.
                    table.ForeignKey(
                        name: "FK_UrunReceteleri_StokKalemleri_StokKalemId",
                        column: x => x.StokKalemId,
                        principalSchema: "restoran",
                        principalTable: "StokKalemleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // With Cascade, deleting the Urunler row removes these rows in the same
                    // statement. Nothing references UrunReceteleri, so that part of the cascade
                    // can never be blocked. UrunId needs no separate index, since the unique pair
                    // index leads with it.
                    table.ForeignKey(
                        name: "FK_UrunReceteleri_Urunler_UrunId",
                        column: x => x.UrunId,
                        principalSchema: "restoran",
                        principalTable: "Urunler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // CokluSecim and Zorunlu are required booleans with no default. Ad is unique only
            // within one UrunId, through the (UrunId, Ad) index, so two Urunler rows may each have
            // a UrunSecenekGruplari row with the same Ad. Sira is a smallint.
            migrationBuilder.CreateTable(
                name: "UrunSecenekGruplari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    UrunId = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(75)", maxLength: 75, nullable: false),
                    CokluSecim = table.Column<bool>(type: "boolean", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Sira = table.Column<short>(type: "smallint", nullable: false),
                    Zorunlu = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UrunSecenekGruplari", x => x.Id);
                    // This Cascade passes a Urunler delete on to these rows. From here it
                    // continues to UrunSecenekleri through that table's own cascading key on
                    // GrupId.
                    table.ForeignKey(
                        name: "FK_UrunSecenekGruplari_Urunler_UrunId",
                        column: x => x.UrunId,
                        principalSchema: "restoran",
                        principalTable: "Urunler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // BirimFiyat, KdvOrani and SecenekEkFiyat are stored on the row itself, with no link
            // to Urunler.Fiyat, Urunler.KdvOrani or UrunSecenekleri.EkFiyat. Later changes to
            // those columns therefore leave existing rows as they were. Miktar is numeric(12,3)
            // and SatirToplam numeric(14,2), so a value such as 19.485 written to SatirToplam is
            // stored as 19.49. Durum is required (40 characters); IptalIkramNedeni and MutfakNotu
            // are optional (255 characters each).
            migrationBuilder.CreateTable(
                name: "AdisyonKalemleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    AdisyonId = table.Column<Guid>(type: "uuid", nullable: false),
                    EkleyenPersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    UrunId = table.Column<Guid>(type: "uuid", nullable: false),
                    BirimFiyat = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    IptalIkramNedeni = table.Column<string>(type: "character varying(255)", maxLength: 255, nullable: true),
                    KdvOrani = table.Column<decimal>(type: "numeric(5,2)", precision: 5, scale: 2, nullable: false),
                    Miktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    MutfakNotu = table.Column<string>(type: "character varying(255)", maxLength: 255, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    SatirToplam = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    SecenekEkFiyat = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Versiyon = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    // Three tables point at this key. KdsKuyruklari and AdisyonKalemSecenekleri do
                    // so with Cascade and StokHareketleri with Restrict, so a row here can be
                    // deleted only when no StokHareketleri row names it.
                    table.PrimaryKey("PK_AdisyonKalemleri", x => x.Id);
                    // Cascade from Adisyonlar removes these rows together with their Adisyonlar
                    // row. AdisyonId gets its own index below, which lets PostgreSQL find these
                    // rows when the Adisyonlar row is deleted.
                    table.ForeignKey(
                        name: "FK_AdisyonKalemleri_Adisyonlar_AdisyonId",
                        column: x => x.AdisyonId,
                        principalSchema: "restoran",
                        principalTable: "Adisyonlar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // A required Restrict key: an AdisyonKalemleri row must name an existing
                    // Personeller row, and that Personeller row then cannot be hard-deleted.
                    table.ForeignKey(
                        name: "FK_AdisyonKalemleri_Personeller_EkleyenPersonelId",
                        column: x => x.EkleyenPersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Restrict means a Urunler row named by any AdisyonKalemleri row cannot be
                    // deleted, even when the AdisyonKalemleri row has RowIsDeleted set.
                    table.ForeignKey(
                        name: "FK_AdisyonKalemleri_Urunler_UrunId",
                        column: x => x.UrunId,
                        principalSchema: "restoran",
                        principalTable: "Urunler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Tutar, OdenenTutar and ParaUstu are separate numeric(14,2) columns. No constraint
            // relates them to each other or compares them with the Adisyonlar totals, so, for
            // example, a ParaUstu of 5.00 is stored whatever the other two hold. All three foreign
            // keys are required and Restrict, so each Odemeler row names existing Adisyonlar,
            // OdemeTipleri and Personeller rows.
            migrationBuilder.CreateTable(
                name: "Odemeler",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    AdisyonId = table.Column<Guid>(type: "uuid", nullable: false),
                    AlanPersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    OdemeTipiId = table.Column<Guid>(type: "uuid", nullable: false),
                    OdenenTutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    ParaUstu = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Tutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Odemeler", x => x.Id);
                    // This Restrict is what makes an Adisyonlar delete fail once that Adisyonlar
                    // row has any Odemeler row. Without it, the cascade from Adisyonlar would run
                    // unchecked for this table.
                    table.ForeignKey(
                        name: "FK_Odemeler_Adisyonlar_AdisyonId",
                        column: x => x.AdisyonId,
                        principalSchema: "restoran",
                        principalTable: "Adisyonlar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // OdemeTipiId is required, so an OdemeTipleri row must exist first. Its Ad
                    // uniqueness is kept by the index below, not by this key.
                    table.ForeignKey(
                        name: "FK_Odemeler_OdemeTipleri_OdemeTipiId",
                        column: x => x.OdemeTipiId,
                        principalSchema: "restoran",
                        principalTable: "OdemeTipleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // AlanPersonelId is the third Personeller reference kept with Restrict. A
                    // Personeller row named by any Odemeler row cannot be deleted.
                    table.ForeignKey(
                        name: "FK_Odemeler_Personeller_AlanPersonelId",
                        column: x => x.AlanPersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // EkFiyat is numeric(14,2) with no check, so zero or negative values are stored as
            // given. Ad is unique only within one GrupId, through the (GrupId, Ad) index below.
            // Sira is a smallint.
            migrationBuilder.CreateTable(
                name: "UrunSecenekleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    GrupId = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(75)", maxLength: 75, nullable: false),
                    EkFiyat = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Sira = table.Column<short>(type: "smallint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UrunSecenekleri", x => x.Id);
                    // With Cascade, a deleted UrunSecenekGruplari row takes these rows with it.
                    // AdisyonKalemSecenekleri references these rows with Restrict, however, so the
                    // cascade, and the delete that started it, fails as a whole when any of them
                    // is in use there.
                    table.ForeignKey(
                        name: "FK_UrunSecenekleri_UrunSecenekGruplari_GrupId",
                        column: x => x.GrupId,
                        principalSchema: "restoran",
                        principalTable: "UrunSecenekGruplari",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // The unique index on AdisyonKalemId allows at most one KdsKuyruklari row per
            // AdisyonKalemleri row, so inserting a second one for the same AdisyonKalemleri row
            // fails. KuyrugaGirisTarihi is required, while HazirlamayaBaslamaTarihi, HazirTarihi
            // and TeslimTarihi are nullable. No constraint orders these timestamps or ties them to
            // Durum. Oncelik is a smallint with no check.
            migrationBuilder.CreateTable(
                name: "KdsKuyruklari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    AdisyonKalemId = table.Column<Guid>(type: "uuid", nullable: false),
                    HazirlayanPersonelId = table.Column<Guid>(type: "uuid", nullable: true),
                    IstasyonId = table.Column<Guid>(type: "uuid", nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    HazirTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    HazirlamayaBaslamaTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    KuyrugaGirisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    Oncelik = table.Column<short>(type: "smallint", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    TeslimTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Versiyon = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_KdsKuyruklari", x => x.Id);
                    // With Cascade, deleting the AdisyonKalemleri row removes its KdsKuyruklari
                    // row too, whether the delete targets the AdisyonKalemleri row itself or comes
                    // through an Adisyonlar delete.
                    table.ForeignKey(
                        name: "FK_KdsKuyruklari_AdisyonKalemleri_AdisyonKalemId",
                        column: x => x.AdisyonKalemId,
                        principalSchema: "restoran",
                        principalTable: "AdisyonKalemleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // IstasyonId has no index of its own. It leads the four-column index below,
                    // which serves lookups on IstasyonId alone as well as the Restrict check when
                    // a KdsIstasyonlari row is deleted.
                    table.ForeignKey(
                        name: "FK_KdsKuyruklari_KdsIstasyonlari_IstasyonId",
                        column: x => x.IstasyonId,
                        principalSchema: "restoran",
                        principalTable: "KdsIstasyonlari",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // HazirlayanPersonelId is nullable, so rows without it are never checked
                    // against Personeller. A non-null value must match an existing Personeller
                    // row, which then cannot be deleted.
                    table.ForeignKey(
                        name: "FK_KdsKuyruklari_Personeller_HazirlayanPersonelId",
                        column: x => x.HazirlayanPersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // OncekiMiktar, Miktar and SonrakiMiktar are separate numeric(12,3) columns. The
            // schema does not require them to agree with each other or with
            // StokKalemleri.MevcutMiktar: OncekiMiktar 10.000, Miktar 2.500 and SonrakiMiktar
            // 7.500 are stored just as readily as with SonrakiMiktar 9.000. HareketTipi and Kaynak
            // are required 40-character strings with no check on their values. AdisyonKalemId and
            // TedarikciId are optional; PersonelId and StokKalemId are required.
            migrationBuilder.CreateTable(
                name: "StokHareketleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    AdisyonKalemId = table.Column<Guid>(type: "uuid", nullable: true),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    StokKalemId = table.Column<Guid>(type: "uuid", nullable: false),
                    TedarikciId = table.Column<Guid>(type: "uuid", nullable: true),
                    Aciklama = table.Column<string>(type: "character varying(255)", maxLength: 255, nullable: true),
                    BirimFiyat = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    HareketTipi = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Kaynak = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Miktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    OncekiMiktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    SonrakiMiktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_StokHareketleri", x => x.Id);
                    // This is a Restrict key on a nullable column. Only rows with AdisyonKalemId
                    // set block deleting that AdisyonKalemleri row, and with it any cascade from
                    // its Adisyonlar row.
                    table.ForeignKey(
                        name: "FK_StokHareketleri_AdisyonKalemleri_AdisyonKalemId",
                        column: x => x.AdisyonKalemId,
                        principalSchema: "restoran",
                        principalTable: "AdisyonKalemleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // PersonelId is required, so each StokHareketleri row names an existing
                    // Personeller row, which Restrict then keeps from deletion.
                    table.ForeignKey(
                        name: "FK_StokHareketleri_Personeller_PersonelId",
                        column: x => x.PersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // StokKalemId is required, with Restrict. It leads the (StokKalemId,
                    // RowCreatedDate) index below, so it needs no index of its own.
                    table.ForeignKey(
                        name: "FK_StokHareketleri_StokKalemleri_StokKalemId",
                        column: x => x.StokKalemId,
                        principalSchema: "restoran",
                        principalTable: "StokKalemleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // A null TedarikciId skips this check. A non-null one must match a
                    // Tedarikciler row and keeps that row from deletion.
                    table.ForeignKey(
                        name: "FK_StokHareketleri_Tedarikciler_TedarikciId",
                        column: x => x.TedarikciId,
                        principalSchema: "restoran",
                        principalTable: "Tedarikciler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Each row ties one AdisyonKalemleri row to one UrunSecenekleri row and holds its own
            // EkFiyat, with no link to UrunSecenekleri.EkFiyat. The unique (AdisyonKalemId,
            // UrunSecenekId) index below allows each pair once, so naming the same UrunSecenekleri
            // row twice for one AdisyonKalemleri row fails.
            migrationBuilder.CreateTable(
                name: "AdisyonKalemSecenekleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    AdisyonKalemId = table.Column<Guid>(type: "uuid", nullable: false),
                    UrunSecenekId = table.Column<Guid>(type: "uuid", nullable: false),
                    EkFiyat = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AdisyonKalemSecenekleri", x => x.Id);
                    // With Cascade, these rows go with their AdisyonKalemleri row. The unique pair
                    // index leads with AdisyonKalemId, so it serves that delete lookup.
                    table.ForeignKey(
                        name: "FK_AdisyonKalemSecenekleri_AdisyonKalemleri_AdisyonKalemId",
                        column: x => x.AdisyonKalemId,
                        principalSchema: "restoran",
                        principalTable: "AdisyonKalemleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // This Restrict blocks deleting a UrunSecenekleri row in use here, and so
                    // blocks any Urunler or UrunSecenekGruplari delete that would cascade to it.
                    // UrunSecenekId gets its own index below, because it is second in the pair
                    // index.
                    table.ForeignKey(
                        name: "FK_AdisyonKalemSecenekleri_UrunSecenekleri_UrunSecenekId",
                        column: x => x.UrunSecenekId,
                        principalSchema: "restoran",
                        principalTable: "UrunSecenekleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Indexes are created only after every table exists. PostgreSQL does not index
            // referencing columns by itself, so each foreign key column that does not lead some
            // other index gets a single-column index in this block.
            migrationBuilder.CreateIndex(
                name: "IX_AdisyonKalemleri_AdisyonId",
                schema: "restoran",
                table: "AdisyonKalemleri",
                column: "AdisyonId");

            migrationBuilder.CreateIndex(
                name: "IX_AdisyonKalemleri_EkleyenPersonelId",
                schema: "restoran",
                table: "AdisyonKalemleri",
                column: "EkleyenPersonelId");

            // Every table with RowIsActive and RowIsDeleted gets this same two-column index. With
            // RowIsActive first, it can serve filters on RowIsActive alone or on both columns, but
            // a filter on RowIsDeleted alone cannot use it as a leading-column lookup.
            migrationBuilder.CreateIndex(
                name: "IX_AdisyonKalemleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "AdisyonKalemleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_AdisyonKalemleri_UrunId",
                schema: "restoran",
                table: "AdisyonKalemleri",
                column: "UrunId");

            // Unique over both columns, neither of them nullable, so each AdisyonKalemId and
            // UrunSecenekId pair occurs once.
            migrationBuilder.CreateIndex(
                name: "IX_AdisyonKalemSecenekleri_AdisyonKalemId_UrunSecenekId",
                schema: "restoran",
                table: "AdisyonKalemSecenekleri",
                columns: new[] { "AdisyonKalemId", "UrunSecenekId" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_AdisyonKalemSecenekleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "AdisyonKalemSecenekleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_AdisyonKalemSecenekleri_UrunSecenekId",
                schema: "restoran",
                table: "AdisyonKalemSecenekleri",
                column: "UrunSecenekId");

            migrationBuilder.CreateIndex(
                name: "IX_Adisyonlar_AcanPersonelId",
                schema: "restoran",
                table: "Adisyonlar",
                column: "AcanPersonelId");

            // This index is unique on top of the identity generation, so even a value inserted
            // with OVERRIDING SYSTEM VALUE cannot repeat an AdisyonNo already stored.
            migrationBuilder.CreateIndex(
                name: "IX_Adisyonlar_AdisyonNo",
                schema: "restoran",
                table: "Adisyonlar",
                column: "AdisyonNo",
                unique: true);

            // Durum leads both this index and the Durum and MasaId index, so lookups that fix
            // Durum and then range over KapanisTarihi, or fix Durum and MasaId, can use them. Rows
            // with a null KapanisTarihi are included.
            migrationBuilder.CreateIndex(
                name: "IX_Adisyonlar_Durum_KapanisTarihi",
                schema: "restoran",
                table: "Adisyonlar",
                columns: new[] { "Durum", "KapanisTarihi" });

            migrationBuilder.CreateIndex(
                name: "IX_Adisyonlar_Durum_MasaId",
                schema: "restoran",
                table: "Adisyonlar",
                columns: new[] { "Durum", "MasaId" });

            migrationBuilder.CreateIndex(
                name: "IX_Adisyonlar_KasaOturumId",
                schema: "restoran",
                table: "Adisyonlar",
                column: "KasaOturumId");

            // MasaId gets its own index even though the Durum and MasaId index exists, because
            // there it is the second column and cannot serve lookups on MasaId alone.
            migrationBuilder.CreateIndex(
                name: "IX_Adisyonlar_MasaId",
                schema: "restoran",
                table: "Adisyonlar",
                column: "MasaId");

            migrationBuilder.CreateIndex(
                name: "IX_Adisyonlar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Adisyonlar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_KasaOturumlari_AcanPersonelId",
                schema: "restoran",
                table: "KasaOturumlari",
                column: "AcanPersonelId");

            // KasaOturumlari is indexed on Durum by itself, with no uniqueness, so any number of
            // rows may share one Durum value.
            migrationBuilder.CreateIndex(
                name: "IX_KasaOturumlari_Durum",
                schema: "restoran",
                table: "KasaOturumlari",
                column: "Durum");

            migrationBuilder.CreateIndex(
                name: "IX_KasaOturumlari_KapatanPersonelId",
                schema: "restoran",
                table: "KasaOturumlari",
                column: "KapatanPersonelId");

            migrationBuilder.CreateIndex(
                name: "IX_KasaOturumlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "KasaOturumlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Unique Ad, with no filter on RowIsDeleted, so a KdsIstasyonlari row flagged deleted
            // still holds its Ad.
            migrationBuilder.CreateIndex(
                name: "IX_KdsIstasyonlari_Ad",
                schema: "restoran",
                table: "KdsIstasyonlari",
                column: "Ad",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_KdsIstasyonlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "KdsIstasyonlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Besides enforcing one KdsKuyruklari row per AdisyonKalemleri row, this index lets
            // PostgreSQL find that row when the cascade from AdisyonKalemleri runs.
            migrationBuilder.CreateIndex(
                name: "IX_KdsKuyruklari_AdisyonKalemId",
                schema: "restoran",
                table: "KdsKuyruklari",
                column: "AdisyonKalemId",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_KdsKuyruklari_HazirlayanPersonelId",
                schema: "restoran",
                table: "KdsKuyruklari",
                column: "HazirlayanPersonelId");

            // Column order matters here. With IstasyonId and Durum fixed, entries are sorted
            // ascending by Oncelik and then by KuyrugaGirisTarihi, so of two rows with equal
            // Oncelik the one with the earlier KuyrugaGirisTarihi comes first.
            migrationBuilder.CreateIndex(
                name: "IX_KdsKuyruklari_IstasyonId_Durum_Oncelik_KuyrugaGirisTarihi",
                schema: "restoran",
                table: "KdsKuyruklari",
                columns: new[] { "IstasyonId", "Durum", "Oncelik", "KuyrugaGirisTarihi" });

            // A separate index on KuyrugaGirisTarihi alone serves range or ordering on that column
            // across all IstasyonId values, which the four-column index cannot do because the
            // column is last there.
            migrationBuilder.CreateIndex(
                name: "IX_KdsKuyruklari_KuyrugaGirisTarihi",
                schema: "restoran",
                table: "KdsKuyruklari",
                column: "KuyrugaGirisTarihi");

            migrationBuilder.CreateIndex(
                name: "IX_KdsKuyruklari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "KdsKuyruklari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_Masalar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Masalar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Unique per pair, so MasaNo repeats are refused only within one SalonId. The
            // comparison is exact, so "1" and "01" are different MasaNo values.
            migrationBuilder.CreateIndex(
                name: "IX_Masalar_SalonId_MasaNo",
                schema: "restoran",
                table: "Masalar",
                columns: new[] { "SalonId", "MasaNo" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_Odemeler_AdisyonId",
                schema: "restoran",
                table: "Odemeler",
                column: "AdisyonId");

            migrationBuilder.CreateIndex(
                name: "IX_Odemeler_AlanPersonelId",
                schema: "restoran",
                table: "Odemeler",
                column: "AlanPersonelId");

            migrationBuilder.CreateIndex(
                name: "IX_Odemeler_OdemeTipiId",
                schema: "restoran",
                table: "Odemeler",
                column: "OdemeTipiId");

            migrationBuilder.CreateIndex(
                name: "IX_Odemeler_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Odemeler",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Unique Ad for OdemeTipleri, with no filter, so a row flagged deleted still holds its
            // Ad.
            migrationBuilder.CreateIndex(
                name: "IX_OdemeTipleri_Ad",
                schema: "restoran",
                table: "OdemeTipleri",
                column: "Ad",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_OdemeTipleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "OdemeTipleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Within one AgregaTipi and AgregaId, entries are ordered by Sira, so the rows for one
            // AgregaId can be read from this index in Sira order. Because Sira values can commit
            // out of order, a reader may see a higher Sira before a lower one appears.
            migrationBuilder.CreateIndex(
                name: "IX_OlayKuyruklari_AgregaTipi_AgregaId_Sira",
                schema: "restoran",
                table: "OlayKuyruklari",
                columns: new[] { "AgregaTipi", "AgregaId", "Sira" });

            // IslenmeTarihi is nullable, and PostgreSQL B-tree indexes keep null entries, so a
            // filter for IslenmeTarihi IS NULL can use this index as well.
            migrationBuilder.CreateIndex(
                name: "IX_OlayKuyruklari_IslenmeTarihi",
                schema: "restoran",
                table: "OlayKuyruklari",
                column: "IslenmeTarihi");

            // Kanal leads, so rows of one Kanal can be read in Sira order. Sira is unique across
            // the table, so within one Kanal no two entries tie.
            migrationBuilder.CreateIndex(
                name: "IX_OlayKuyruklari_Kanal_Sira",
                schema: "restoran",
                table: "OlayKuyruklari",
                columns: new[] { "Kanal", "Sira" });

            migrationBuilder.CreateIndex(
                name: "IX_OlayKuyruklari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "OlayKuyruklari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Unique on top of the identity generation, so even an insert using OVERRIDING SYSTEM
            // VALUE cannot reuse a Sira already stored.
            migrationBuilder.CreateIndex(
                name: "IX_OlayKuyruklari_Sira",
                schema: "restoran",
                table: "OlayKuyruklari",
                column: "Sira",
                unique: true);

            // Unique and required: each AuthUserId value belongs to at most one Personeller row,
            // including rows flagged deleted, so an insert reusing the value of such a row fails.
            migrationBuilder.CreateIndex(
                name: "IX_Personeller_AuthUserId",
                schema: "restoran",
                table: "Personeller",
                column: "AuthUserId",
                unique: true);

            // PersonelKodu is unique over all rows, deleted-flagged ones included, and compared
            // exactly, so codes that differ only in letter case count as different.
            migrationBuilder.CreateIndex(
                name: "IX_Personeller_PersonelKodu",
                schema: "restoran",
                table: "Personeller",
                column: "PersonelKodu",
                unique: true);

            // Rol is only indexed, not unique, so any number of Personeller rows may share one
            // Rol.
            migrationBuilder.CreateIndex(
                name: "IX_Personeller_Rol",
                schema: "restoran",
                table: "Personeller",
                column: "Rol");

            migrationBuilder.CreateIndex(
                name: "IX_Personeller_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Personeller",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_Salonlar_Ad",
                schema: "restoran",
                table: "Salonlar",
                column: "Ad",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_Salonlar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Salonlar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_StokHareketleri_AdisyonKalemId",
                schema: "restoran",
                table: "StokHareketleri",
                column: "AdisyonKalemId");

            migrationBuilder.CreateIndex(
                name: "IX_StokHareketleri_PersonelId",
                schema: "restoran",
                table: "StokHareketleri",
                column: "PersonelId");

            migrationBuilder.CreateIndex(
                name: "IX_StokHareketleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "StokHareketleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Rows of one StokKalemId are ordered by RowCreatedDate in this index. Two rows with
            // equal RowCreatedDate have no defined order between them, so anything needing a
            // strict sequence cannot rely on this index alone.
            migrationBuilder.CreateIndex(
                name: "IX_StokHareketleri_StokKalemId_RowCreatedDate",
                schema: "restoran",
                table: "StokHareketleri",
                columns: new[] { "StokKalemId", "RowCreatedDate" });

            migrationBuilder.CreateIndex(
                name: "IX_StokHareketleri_TedarikciId",
                schema: "restoran",
                table: "StokHareketleri",
                column: "TedarikciId");

            migrationBuilder.CreateIndex(
                name: "IX_StokKalemleri_Ad",
                schema: "restoran",
                table: "StokKalemleri",
                column: "Ad",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_StokKalemleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "StokKalemleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_Tedarikciler_Ad",
                schema: "restoran",
                table: "Tedarikciler",
                column: "Ad",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_Tedarikciler_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Tedarikciler",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_UrunKategorileri_Ad",
                schema: "restoran",
                table: "UrunKategorileri",
                column: "Ad",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_UrunKategorileri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "UrunKategorileri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // HizliSatistaGorunur leads, so Urunler rows with one boolean value can be read in
            // Sira order. Sira is not unique, so ties have no defined order.
            migrationBuilder.CreateIndex(
                name: "IX_Urunler_HizliSatistaGorunur_Sira",
                schema: "restoran",
                table: "Urunler",
                columns: new[] { "HizliSatistaGorunur", "Sira" });

            migrationBuilder.CreateIndex(
                name: "IX_Urunler_KategoriId",
                schema: "restoran",
                table: "Urunler",
                column: "KategoriId");

            migrationBuilder.CreateIndex(
                name: "IX_Urunler_KdsIstasyonId",
                schema: "restoran",
                table: "Urunler",
                column: "KdsIstasyonId");

            migrationBuilder.CreateIndex(
                name: "IX_Urunler_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Urunler",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // UrunKodu is unique over all Urunler rows, deleted-flagged ones included.
            migrationBuilder.CreateIndex(
                name: "IX_Urunler_UrunKodu",
                schema: "restoran",
                table: "Urunler",
                column: "UrunKodu",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_UrunReceteleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "UrunReceteleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // StokKalemId needs this index because it is second in the unique (UrunId,
            // StokKalemId) index. Without it, the Restrict check on deleting a StokKalemleri row
            // would have no index to use.
            migrationBuilder.CreateIndex(
                name: "IX_UrunReceteleri_StokKalemId",
                schema: "restoran",
                table: "UrunReceteleri",
                column: "StokKalemId");

            // Unique over two required columns, so each UrunId and StokKalemId pair occurs once.
            migrationBuilder.CreateIndex(
                name: "IX_UrunReceteleri_UrunId_StokKalemId",
                schema: "restoran",
                table: "UrunReceteleri",
                columns: new[] { "UrunId", "StokKalemId" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_UrunSecenekGruplari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "UrunSecenekGruplari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Ad is unique only within one UrunId. Because the index leads with UrunId, it also
            // serves the cascade lookup from Urunler.
            migrationBuilder.CreateIndex(
                name: "IX_UrunSecenekGruplari_UrunId_Ad",
                schema: "restoran",
                table: "UrunSecenekGruplari",
                columns: new[] { "UrunId", "Ad" },
                unique: true);

            // Ad is unique only within one GrupId. Because the index leads with GrupId, it also
            // serves the cascade lookup from UrunSecenekGruplari.
            migrationBuilder.CreateIndex(
                name: "IX_UrunSecenekleri_GrupId_Ad",
                schema: "restoran",
                table: "UrunSecenekleri",
                columns: new[] { "GrupId", "Ad" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_UrunSecenekleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "UrunSecenekleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down drops each table before every table it references: AdisyonKalemSecenekleri goes
            // first because it points at AdisyonKalemleri and UrunSecenekleri, and Personeller and
            // Salonlar go last. Dropping a table also removes its indexes and its own foreign
            // keys, so no DropIndex or DropForeignKey calls appear. Moving a drop ahead of a table
            // that still has a foreign key to it makes PostgreSQL refuse the drop. The restoran
            // schema is left in place, and all rows are lost.
            migrationBuilder.DropTable(
                name: "AdisyonKalemSecenekleri",
                schema: "restoran");

            // Audits and OlayKuyruklari have no foreign keys in either direction, so their place
            // in this order has no effect on whether the drops succeed.
            migrationBuilder.DropTable(
                name: "Audits",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "KdsKuyruklari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Odemeler",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "OlayKuyruklari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "StokHareketleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "UrunReceteleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "UrunSecenekleri",
                schema: "restoran");

            // OdemeTipleri can be dropped only after Odemeler, the one table that references it.
            migrationBuilder.DropTable(
                name: "OdemeTipleri",
                schema: "restoran");

            // AdisyonKalemleri comes after KdsKuyruklari, StokHareketleri and
            // AdisyonKalemSecenekleri, its three referencing tables, and before Adisyonlar and
            // Urunler, which it references.
            migrationBuilder.DropTable(
                name: "AdisyonKalemleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Tedarikciler",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "StokKalemleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "UrunSecenekGruplari",
                schema: "restoran");

            // Adisyonlar comes after both Odemeler and AdisyonKalemleri have been dropped, and
            // before KasaOturumlari and Masalar.
            migrationBuilder.DropTable(
                name: "Adisyonlar",
                schema: "restoran");

            // Urunler can be dropped only once UrunReceteleri, UrunSecenekGruplari and
            // AdisyonKalemleri are gone; it must go before KdsIstasyonlari and UrunKategorileri.
            migrationBuilder.DropTable(
                name: "Urunler",
                schema: "restoran");

            // KasaOturumlari follows Adisyonlar, its only referencing table, and precedes
            // Personeller, which it references twice.
            migrationBuilder.DropTable(
                name: "KasaOturumlari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Masalar",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "KdsIstasyonlari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "UrunKategorileri",
                schema: "restoran");

            // Personeller is dropped only after all six tables holding keys to it: KasaOturumlari,
            // Adisyonlar, AdisyonKalemleri, Odemeler, KdsKuyruklari and StokHareketleri.
            migrationBuilder.DropTable(
                name: "Personeller",
                schema: "restoran");

            // Salonlar goes last, after Masalar, the only table referencing it.
            migrationBuilder.DropTable(
                name: "Salonlar",
                schema: "restoran");
        }
    }
}
