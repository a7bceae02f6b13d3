/*
 * Creates the database structure for commercial documents in the "restoran" schema: a header
 * table, TicariBelgeler, and a line-item table, TicariBelgeKalemleri, tied to it by a foreign key,
 * plus their indexes. Up builds the header first, then the lines that point at it, then the
 * indexes. Down removes them in reverse dependency order. Both tables carry the same
 * RowCreatedDate, RowUpdatedDate, RowIsActive and RowIsDeleted columns, which are indexed for
 * filtering on active and deleted rows.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ErpTicariBelge : Migration
    {
        /// <summary>
        /// The order matters: TicariBelgeler must exist before TicariBelgeKalemleri, because the
        /// line table's foreign key names it as its principal table.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Money columns use numeric(14,2), which allows 12 digits before the point and 2
            // after, so the largest value is 999999999999.99. Kur has the same precision and
            // scale. Dates are timestamp without time zone, so no offset is stored with them.
            // KaynakBelgeId is nullable and gets an index below, but no foreign key is declared
            // for it, so the database does not check that it matches an existing row.
            migrationBuilder.CreateTable(
                name: "TicariBelgeler",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    BelgeTuru = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    BelgeNo = table.Column<string>(type: "character varying(40)", maxLength: 40, nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    CariId = table.Column<Guid>(type: "uuid", nullable: false),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    KaynakBelgeId = table.Column<Guid>(type: "uuid", nullable: true),
                    Tarih = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    VadeTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    DovizKodu = table.Column<string>(type: "character varying(3)", maxLength: 3, nullable: false),
                    Kur = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    AraToplam = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    IskontoToplam = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    KdvToplam = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    GenelToplam = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    KapaliMi = table.Column<bool>(type: "boolean", nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the only key. Uniqueness of the document number is enforced separately
                    // by the unique index at the end of Up.
                    table.PrimaryKey("PK_TicariBelgeler", x => x.Id);
                    // With Restrict, deleting a Cariler row fails while any document still
                    // references it through CariId.
                    table.ForeignKey(
                        name: "FK_TicariBelgeler_Cariler_CariId",
                        column: x => x.CariId,
                        principalSchema: "restoran",
                        principalTable: "Cariler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Restrict works the same way for Personeller: a staff row cannot be removed
                    // while a document still references it through PersonelId.
                    table.ForeignKey(
                        name: "FK_TicariBelgeler_Personeller_PersonelId",
                        column: x => x.PersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Miktar is numeric(12,3), so a quantity such as 1.250 keeps three decimals, with at
            // most 9 digits before the point. IskontoYuzde and KdvOrani are numeric(5,2), capped
            // at 999.99. Sira is a smallint, so line order values go up to 32767.
            migrationBuilder.CreateTable(
                name: "TicariBelgeKalemleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    BelgeId = table.Column<Guid>(type: "uuid", nullable: false),
                    UrunId = table.Column<Guid>(type: "uuid", nullable: true),
                    HizmetAdi = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: true),
                    Sira = table.Column<short>(type: "smallint", nullable: false),
                    Miktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    Birim = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    BirimFiyat = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    IskontoYuzde = table.Column<decimal>(type: "numeric(5,2)", precision: 5, scale: 2, nullable: false),
                    KdvOrani = table.Column<decimal>(type: "numeric(5,2)", precision: 5, scale: 2, nullable: false),
                    SatirToplam = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Lines have their own Guid key. Sira is not part of any key or unique index,
                    // so two lines of one document may share an order value.
                    table.PrimaryKey("PK_TicariBelgeKalemleri", x => x.Id);
                    // Cascade means a physical delete of a document row also deletes its lines in
                    // the database. Setting RowIsDeleted on the header is only an update and does
                    // not touch the lines.
                    table.ForeignKey(
                        name: "FK_TicariBelgeKalemleri_TicariBelgeler_BelgeId",
                        column: x => x.BelgeId,
                        principalSchema: "restoran",
                        principalTable: "TicariBelgeler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // UrunId is nullable, so a line may have no product, for example one described
                    // only by HizmetAdi. When it is set, Restrict blocks deleting that product
                    // from Urunler.
                    table.ForeignKey(
                        name: "FK_TicariBelgeKalemleri_Urunler_UrunId",
                        column: x => x.UrunId,
                        principalSchema: "restoran",
                        principalTable: "Urunler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // These single-column indexes cover the foreign key columns, so joins and lookups by
            // BelgeId, UrunId, CariId, KaynakBelgeId or PersonelId do not need a full scan.
            migrationBuilder.CreateIndex(
                name: "IX_TicariBelgeKalemleri_BelgeId",
                schema: "restoran",
                table: "TicariBelgeKalemleri",
                column: "BelgeId");

            // This composite index serves queries that filter lines by both the active and the
            // deleted flags.
            migrationBuilder.CreateIndex(
                name: "IX_TicariBelgeKalemleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "TicariBelgeKalemleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_TicariBelgeKalemleri_UrunId",
                schema: "restoran",
                table: "TicariBelgeKalemleri",
                column: "UrunId");

            migrationBuilder.CreateIndex(
                name: "IX_TicariBelgeler_CariId",
                schema: "restoran",
                table: "TicariBelgeler",
                column: "CariId");

            migrationBuilder.CreateIndex(
                name: "IX_TicariBelgeler_KaynakBelgeId",
                schema: "restoran",
                table: "TicariBelgeler",
                column: "KaynakBelgeId");

            migrationBuilder.CreateIndex(
                name: "IX_TicariBelgeler_PersonelId",
                schema: "restoran",
                table: "TicariBelgeler",
                column: "PersonelId");

            // This is the same active/deleted flag index as on the line table, here for document
            // headers.
            migrationBuilder.CreateIndex(
                name: "IX_TicariBelgeler_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "TicariBelgeler",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // This index is not unique. It supports listing one branch's documents of one type in
            // date order or within a date range.
            migrationBuilder.CreateIndex(
                name: "IX_TicariBelgeler_SubeId_BelgeTuru_Tarih",
                schema: "restoran",
                table: "TicariBelgeler",
                columns: new[] { "SubeId", "BelgeTuru", "Tarih" });

            // The same BelgeNo may repeat across branches or document types, but a second row with
            // an equal SubeId, BelgeTuru and BelgeNo triple is rejected. The index has no filter,
            // so soft-deleted rows still occupy their number.
            migrationBuilder.CreateIndex(
                name: "IX_TicariBelgeler_SubeId_BelgeTuru_BelgeNo",
                schema: "restoran",
                table: "TicariBelgeler",
                columns: new[] { "SubeId", "BelgeTuru", "BelgeNo" },
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The line table is dropped first because its foreign key depends on TicariBelgeler.
            // Dropping each table also removes its indexes and constraints.
            migrationBuilder.DropTable(
                name: "TicariBelgeKalemleri",
                schema: "restoran");

            // TicariBelgeler can only be dropped once the line table's foreign key to it is gone,
            // which the step above ensures.
            migrationBuilder.DropTable(
                name: "TicariBelgeler",
                schema: "restoran");
        }
    }
}
