/*
 * Creates two tables in the restoran schema: MuhasebeFisleri as header rows and
 * MuhasebeFisSatirlari as their lines, linked by FisId. The header table is created before the
 * line table because the line table's foreign key needs its principal to exist. Down reverses this
 * by dropping the line table first. Both tables carry the same RowCreatedDate, RowUpdatedDate,
 * RowIsActive and RowIsDeleted columns, each indexed by the two flags.
 */
#nullable disable
using Microsoft.EntityFrameworkCore.Migrations;

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ErpMuhasebeFisi : Migration
    {
        /// <summary>
        /// Order matters: the tables come before the indexes on them, and MuhasebeFisleri comes
        /// before the table whose foreign key points at it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Amount columns are numeric(14,2), holding 12 digits before the point and 2 after, so
            // the largest value is 999999999999.99. The timestamp columns store no offset, so
            // values are kept exactly as written.
            migrationBuilder.CreateTable(
                name: "MuhasebeFisleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    FisNo = table.Column<string>(type: "character varying(40)", maxLength: 40, nullable: false),
                    FisTuru = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Tarih = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    BorcToplam = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    AlacakToplam = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // The Guid key has no database default, so the inserting code must supply each
                    // Id.
                    table.PrimaryKey("PK_MuhasebeFisleri", x => x.Id);
                });

            // Sira is a smallint, limiting it to -32768 through 32767.
            migrationBuilder.CreateTable(
                name: "MuhasebeFisSatirlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    FisId = table.Column<Guid>(type: "uuid", nullable: false),
                    Sira = table.Column<short>(type: "smallint", nullable: false),
                    HesapKodu = table.Column<string>(type: "character varying(30)", maxLength: 30, nullable: false),
                    HesapAdi = table.Column<string>(type: "character varying(150)", maxLength: 150, nullable: true),
                    Borc = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Alacak = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(255)", maxLength: 255, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Sira has no unique constraint, so two lines under one FisId may share the
                    // same Sira.
                    table.PrimaryKey("PK_MuhasebeFisSatirlari", x => x.Id);
                    // Cascade means a hard DELETE of a header row removes its lines too. Setting
                    // RowIsDeleted is an UPDATE, so it leaves the lines untouched.
                    table.ForeignKey(
                        name: "FK_MuhasebeFisSatirlari_MuhasebeFisleri_FisId",
                        column: x => x.FisId,
                        principalSchema: "restoran",
                        principalTable: "MuhasebeFisleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // The same two-flag index is repeated for the line table further down.
            migrationBuilder.CreateIndex(
                name: "IX_MuhasebeFisleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "MuhasebeFisleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // SubeId leads this composite index, so it serves filters on SubeId, or SubeId plus a
            // Tarih range. It does not serve a filter on Tarih alone.
            migrationBuilder.CreateIndex(
                name: "IX_MuhasebeFisleri_SubeId_Tarih",
                schema: "restoran",
                table: "MuhasebeFisleri",
                columns: new[] { "SubeId", "Tarih" });

            // PostgreSQL does not index foreign key columns on its own. This index speeds up
            // fetching a header's lines and the cascade delete.
            migrationBuilder.CreateIndex(
                name: "IX_MuhasebeFisSatirlari_FisId",
                schema: "restoran",
                table: "MuhasebeFisSatirlari",
                column: "FisId");

            // This mirrors the flag index on MuhasebeFisleri.
            migrationBuilder.CreateIndex(
                name: "IX_MuhasebeFisSatirlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "MuhasebeFisSatirlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // FisNo must be unique only within one SubeId: ("A", "1") and ("B", "1") can coexist,
            // but a second ("A", "1") is rejected. The index covers rows with RowIsDeleted set, so
            // those rows still hold their FisNo.
            migrationBuilder.CreateIndex(
                name: "IX_MuhasebeFisleri_SubeId_FisNo",
                schema: "restoran",
                table: "MuhasebeFisleri",
                columns: new[] { "SubeId", "FisNo" },
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The line table goes first because its foreign key references MuhasebeFisleri;
            // dropping the parent first would fail.
            migrationBuilder.DropTable(
                name: "MuhasebeFisSatirlari",
                schema: "restoran");

            // Dropping the table also drops its indexes, so none of them are removed separately.
            migrationBuilder.DropTable(
                name: "MuhasebeFisleri",
                schema: "restoran");
        }
    }
}
