/*
 * Creates the PostgreSQL tables in the "restoran" schema for guests, room types, rooms,
 * reservations, stays and stay movements, together with their keys and indexes. Up builds the
 * tables from parent to child, so each foreign key points at a table that already exists, and then
 * adds all indexes once every table is in place. Down drops the same six tables in an order where
 * each table is dropped only after every table that references it. Every table carries the same
 * four Row* columns for creation time, update time, an active flag and a soft-delete flag, and
 * most tables get a composite index over the two flags.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class OtelModulu : Migration
    {
        /// <summary>
        /// Table creation order matters here: Misafirler and OdaTipleri reference nothing, Odalar
        /// needs OdaTipleri, Rezervasyonlar needs Misafirler, OdaTipleri and Odalar, Konaklamalar
        /// needs Rezervasyonlar, and KonaklamaHareketleri needs Konaklamalar. Moving a CreateTable
        /// above its principal would make the foreign key creation fail.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Guest table. Only Ad and Soyad are required; every contact and identity field is
            // nullable and length-capped, so inserting a longer value fails rather than being
            // truncated. DogumTarihi and the Row* timestamps use timestamp without time zone, so
            // no offset is stored and values are kept exactly as the application writes them.
            migrationBuilder.CreateTable(
                name: "Misafirler",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    Soyad = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    KimlikNo = table.Column<string>(type: "character varying(32)", maxLength: 32, nullable: true),
                    Telefon = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: true),
                    Eposta = table.Column<string>(type: "character varying(150)", maxLength: 150, nullable: true),
                    Uyruk = table.Column<string>(type: "character varying(60)", maxLength: 60, nullable: true),
                    Adres = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    DogumTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Notlar = table.Column<string>(type: "character varying(1000)", maxLength: 1000, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Misafirler", x => x.Id);
                });

            // Room type table holding a default nightly price in numeric(14,2), which allows up to
            // 12 digits before the decimal point and 2 after, so 999999999999.99 is the largest
            // value; PostgreSQL rounds extra decimals to two places. Kapasite and YatakSayisi are
            // smallint, limited to -32768 through 32767.
            migrationBuilder.CreateTable(
                name: "OdaTipleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    Kod = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: false),
                    Kapasite = table.Column<short>(type: "smallint", nullable: false),
                    YatakSayisi = table.Column<short>(type: "smallint", nullable: false),
                    VarsayilanGecelikFiyat = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    RenkKodu = table.Column<string>(type: "character varying(9)", maxLength: 9, nullable: true),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OdaTipleri", x => x.Id);
                });

            // Room table. SubeId has no foreign key in this migration, so the database does not
            // check it against another table; only OdaTipiId is enforced. Durum is a required text
            // column of at most 40 characters.
            migrationBuilder.CreateTable(
                name: "Odalar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    OdaTipiId = table.Column<Guid>(type: "uuid", nullable: false),
                    OdaNo = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: false),
                    Kat = table.Column<short>(type: "smallint", nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Odalar", x => x.Id);
                    // Restrict means a room type cannot be deleted while any room still points to
                    // it; the delete fails instead of removing or orphaning rooms.
                    table.ForeignKey(
                        name: "FK_Odalar_OdaTipleri_OdaTipiId",
                        column: x => x.OdaTipiId,
                        principalSchema: "restoran",
                        principalTable: "OdaTipleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Reservation table. OdaTipiId is required but OdaId is nullable, so a reservation can
            // name a room type without a specific room yet. Counts are smallint, and the three
            // amount columns share the numeric(14,2) format of the room type price. SubeId and
            // PersonelId carry no foreign key here.
            migrationBuilder.CreateTable(
                name: "Rezervasyonlar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    MisafirId = table.Column<Guid>(type: "uuid", nullable: false),
                    OdaTipiId = table.Column<Guid>(type: "uuid", nullable: false),
                    OdaId = table.Column<Guid>(type: "uuid", nullable: true),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    GirisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    CikisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    GeceSayisi = table.Column<short>(type: "smallint", nullable: false),
                    YetiskinSayisi = table.Column<short>(type: "smallint", nullable: false),
                    CocukSayisi = table.Column<short>(type: "smallint", nullable: false),
                    GecelikFiyat = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    ToplamTutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Kapora = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Kanal = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Notlar = table.Column<string>(type: "character varying(1000)", maxLength: 1000, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Rezervasyonlar", x => x.Id);
                    // All three reservation foreign keys use Restrict, so a guest, room type or
                    // room with reservations attached cannot be deleted at the database level.
                    table.ForeignKey(
                        name: "FK_Rezervasyonlar_Misafirler_MisafirId",
                        column: x => x.MisafirId,
                        principalSchema: "restoran",
                        principalTable: "Misafirler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_Rezervasyonlar_OdaTipleri_OdaTipiId",
                        column: x => x.OdaTipiId,
                        principalSchema: "restoran",
                        principalTable: "OdaTipleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Because OdaId is nullable, a reservation with no room assigned passes this
                    // constraint; once set, the value must match an existing room.
                    table.ForeignKey(
                        name: "FK_Rezervasyonlar_Odalar_OdaId",
                        column: x => x.OdaId,
                        principalSchema: "restoran",
                        principalTable: "Odalar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Stay table. RezervasyonId is nullable, so a stay can be recorded without a prior
            // reservation, while OdaId and MisafirId are required. CikisZamani is nullable and the
            // time columns have no offset. ToplamTutar and OdenenTutar are separate numeric(14,2)
            // columns with no check constraint relating them.
            migrationBuilder.CreateTable(
                name: "Konaklamalar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    RezervasyonId = table.Column<Guid>(type: "uuid", nullable: true),
                    OdaId = table.Column<Guid>(type: "uuid", nullable: false),
                    MisafirId = table.Column<Guid>(type: "uuid", nullable: false),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    GirisZamani = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    CikisZamani = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    ToplamTutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    OdenenTutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Notlar = table.Column<string>(type: "character varying(1000)", maxLength: 1000, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Konaklamalar", x => x.Id);
                    table.ForeignKey(
                        name: "FK_Konaklamalar_Misafirler_MisafirId",
                        column: x => x.MisafirId,
                        principalSchema: "restoran",
                        principalTable: "Misafirler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_Konaklamalar_Odalar_OdaId",
                        column: x => x.OdaId,
                        principalSchema: "restoran",
                        principalTable: "Odalar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // The link back to the reservation is Restrict, so a reservation that has
                    // produced a stay cannot be deleted while that stay exists; a stay with a null
                    // RezervasyonId is not bound by it.
                    table.ForeignKey(
                        name: "FK_Konaklamalar_Rezervasyonlar_RezervasyonId",
                        column: x => x.RezervasyonId,
                        principalSchema: "restoran",
                        principalTable: "Rezervasyonlar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Movement table for stays, each row tied to one stay with a type, amount, date and a
            // required description of at most 255 characters.
            migrationBuilder.CreateTable(
                name: "KonaklamaHareketleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    KonaklamaId = table.Column<Guid>(type: "uuid", nullable: false),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    Tur = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Tutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Tarih = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(255)", maxLength: 255, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_KonaklamaHareketleri", x => x.Id);
                    // This is the only Cascade rule in the migration: hard-deleting a Konaklamalar
                    // row also deletes its movement rows. Setting RowIsDeleted on the stay is only
                    // an update, so it leaves the movements untouched.
                    table.ForeignKey(
                        name: "FK_KonaklamaHareketleri_Konaklamalar_KonaklamaId",
                        column: x => x.KonaklamaId,
                        principalSchema: "restoran",
                        principalTable: "Konaklamalar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // PostgreSQL does not index the referencing side of a foreign key on its own, so the
            // single-column indexes on KonaklamaId, MisafirId, OdaId, RezervasyonId and OdaTipiId
            // support joins and the Restrict and Cascade checks that run when a parent row is
            // deleted.
            migrationBuilder.CreateIndex(
                name: "IX_KonaklamaHareketleri_KonaklamaId",
                schema: "restoran",
                table: "KonaklamaHareketleri",
                column: "KonaklamaId");

            // Composite index on the two row-state flags; the same pattern is repeated for every
            // table except KonaklamaHareketleri's siblings that already have it, and it serves
            // filters on active and not-deleted rows.
            migrationBuilder.CreateIndex(
                name: "IX_KonaklamaHareketleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "KonaklamaHareketleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_Konaklamalar_MisafirId",
                schema: "restoran",
                table: "Konaklamalar",
                column: "MisafirId");

            migrationBuilder.CreateIndex(
                name: "IX_Konaklamalar_OdaId",
                schema: "restoran",
                table: "Konaklamalar",
                column: "OdaId");

            migrationBuilder.CreateIndex(
                name: "IX_Konaklamalar_RezervasyonId",
                schema: "restoran",
                table: "Konaklamalar",
                column: "RezervasyonId");

            migrationBuilder.CreateIndex(
                name: "IX_Konaklamalar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Konaklamalar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Leading with SubeId lets queries for one branch narrow by Durum as well; the same
            // SubeId plus Durum pair is indexed on Odalar and Rezervasyonlar.
            migrationBuilder.CreateIndex(
                name: "IX_Konaklamalar_SubeId_Durum",
                schema: "restoran",
                table: "Konaklamalar",
                columns: new[] { "SubeId", "Durum" });

            // Partial, non-unique index: only rows whose KimlikNo is present and whose
            // RowIsDeleted is false are stored in it, so lookups by identity number must include
            // those conditions for PostgreSQL to use it.
            migrationBuilder.CreateIndex(
                name: "IX_Misafirler_KimlikNo",
                schema: "restoran",
                table: "Misafirler",
                column: "KimlikNo",
                filter: "\"KimlikNo\" IS NOT NULL AND \"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_Misafirler_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Misafirler",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Plain non-unique index on Telefon, including null and soft-deleted rows, so
            // duplicate phone numbers are allowed.
            migrationBuilder.CreateIndex(
                name: "IX_Misafirler_Telefon",
                schema: "restoran",
                table: "Misafirler",
                column: "Telefon");

            migrationBuilder.CreateIndex(
                name: "IX_Odalar_OdaTipiId",
                schema: "restoran",
                table: "Odalar",
                column: "OdaTipiId");

            migrationBuilder.CreateIndex(
                name: "IX_Odalar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Odalar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_Odalar_SubeId_Durum",
                schema: "restoran",
                table: "Odalar",
                columns: new[] { "SubeId", "Durum" });

            // Room numbers are unique per branch among rows not soft-deleted. For example, if room
            // 101 of a branch is marked RowIsDeleted, a new room 101 can be added to that branch;
            // two live rooms numbered 101 in the same branch are rejected.
            migrationBuilder.CreateIndex(
                name: "IX_Odalar_SubeId_OdaNo",
                schema: "restoran",
                table: "Odalar",
                columns: new[] { "SubeId", "OdaNo" },
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // Kod is unique only among the rows this filter admits, which leaves out soft-deleted
            // room types, so a deleted type's code can be reused by a new one. Queries must repeat
            // the filter conditions to use this index.
            migrationBuilder.CreateIndex(
                name: "IX_OdaTipleri_Kod",
                schema: "restoran",
                table: "OdaTipleri",
                column: "Kod",
                unique: true,
                filter: "\"Kod\" <> '' AND \"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_OdaTipleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "OdaTipleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_Rezervasyonlar_MisafirId",
                schema: "restoran",
                table: "Rezervasyonlar",
                column: "MisafirId");

            migrationBuilder.CreateIndex(
                name: "IX_Rezervasyonlar_OdaId",
                schema: "restoran",
                table: "Rezervasyonlar",
                column: "OdaId");

            migrationBuilder.CreateIndex(
                name: "IX_Rezervasyonlar_OdaTipiId",
                schema: "restoran",
                table: "Rezervasyonlar",
                column: "OdaTipiId");

            migrationBuilder.CreateIndex(
                name: "IX_Rezervasyonlar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Rezervasyonlar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_Rezervasyonlar_SubeId_Durum",
                schema: "restoran",
                table: "Rezervasyonlar",
                columns: new[] { "SubeId", "Durum" });

            // Index for listing a branch's reservations by arrival date, such as a range over
            // GirisTarihi within one SubeId.
            migrationBuilder.CreateIndex(
                name: "IX_Rezervasyonlar_SubeId_GirisTarihi",
                schema: "restoran",
                table: "Rezervasyonlar",
                columns: new[] { "SubeId", "GirisTarihi" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops run child first: movements, then stays, then reservations, so by the time
            // Misafirler, Odalar and OdaTipleri are dropped no foreign key still points at them.
            migrationBuilder.DropTable(
                name: "KonaklamaHareketleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Konaklamalar",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Rezervasyonlar",
                schema: "restoran");

            // Misafirler can go here because both tables that referenced it, Rezervasyonlar and
            // Konaklamalar, were dropped above.
            migrationBuilder.DropTable(
                name: "Misafirler",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Odalar",
                schema: "restoran");

            // OdaTipleri is dropped last since Odalar and Rezervasyonlar both referenced it;
            // dropping it earlier would fail on those constraints.
            migrationBuilder.DropTable(
                name: "OdaTipleri",
                schema: "restoran");
        }
    }
}
