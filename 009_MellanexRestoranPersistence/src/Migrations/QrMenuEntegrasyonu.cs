/*
 * Creates two tables in the "restoran" schema, QrMenuAyarlari and QrMenuUrunleri, and then their
 * indexes. Each row in both tables points to a Subeler row, and QrMenuUrunleri rows also point to
 * an Urunler row. Both parent tables must already exist in the same schema, or the foreign keys
 * fail. The indexes are built only after both tables exist, because each index names a table
 * created earlier in Up.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260823215849_QrMenuEntegrasyonu")]
    public partial class QrMenuEntegrasyonu : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column types map to PostgreSQL types: each maxLength becomes character
            // varying(n), so longer strings are rejected on write. The timestamp columns store no
            // offset, so any time-zone handling happens outside the database. The nullable columns
            // are GizliAnahtar, VurguRengi, IsletmeAdi, SubeAdi, SonGonderimTarihi and
            // RowUpdatedDate; every other column must be supplied on insert.
            migrationBuilder.CreateTable(
                name: "QrMenuAyarlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    SunucuAdresi = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: false),
                    IsletmeSlug = table.Column<string>(type: "character varying(24)", maxLength: 24, nullable: false),
                    SubeSlug = table.Column<string>(type: "character varying(24)", maxLength: 24, nullable: false),
                    AnahtarKimligi = table.Column<string>(type: "character varying(32)", maxLength: 32, nullable: false),
                    GizliAnahtar = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true),
                    LisansBitisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    MenuAdresi = table.Column<string>(type: "character varying(300)", maxLength: 300, nullable: false),
                    VurguRengi = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: true),
                    IsletmeAdi = table.Column<string>(type: "character varying(160)", maxLength: 160, nullable: true),
                    SubeAdi = table.Column<string>(type: "character varying(160)", maxLength: 160, nullable: true),
                    FiyatlariGoster = table.Column<bool>(type: "boolean", nullable: false),
                    KoyuTema = table.Column<bool>(type: "boolean", nullable: false),
                    SonSurum = table.Column<long>(type: "bigint", nullable: false),
                    SonSinyalSirasi = table.Column<long>(type: "bigint", nullable: false),
                    YayindaMi = table.Column<bool>(type: "boolean", nullable: false),
                    SonGonderimTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Id is a uuid key with no database default declared here, so each insert must
                    // carry its own value.
                    table.PrimaryKey("PK_QrMenuAyarlari", x => x.Id);
                    // With Cascade, deleting a Subeler row also deletes its QrMenuAyarlari row.
                    table.ForeignKey(
                        name: "FK_QrMenuAyarlari_Subeler_SubeId",
                        column: x => x.SubeId,
                        principalSchema: "restoran",
                        principalTable: "Subeler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });
            // Sira is smallint, so values outside -32768..32767 are rejected by the database.
            migrationBuilder.CreateTable(
                name: "QrMenuUrunleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    UrunId = table.Column<Guid>(type: "uuid", nullable: false),
                    FiyatGizli = table.Column<bool>(type: "boolean", nullable: false),
                    Sira = table.Column<short>(type: "smallint", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // This is the same uuid key rule as QrMenuAyarlari: no default is declared, so
                    // every insert supplies the Id.
                    table.PrimaryKey("PK_QrMenuUrunleri", x => x.Id);
                    // Deleting a Subeler row removes all of that branch's QrMenuUrunleri rows.
                    table.ForeignKey(
                        name: "FK_QrMenuUrunleri_Subeler_SubeId",
                        column: x => x.SubeId,
                        principalSchema: "restoran",
                        principalTable: "Subeler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // This is a second cascade path: deleting an Urunler row also removes every
                    // QrMenuUrunleri row that references it, in every branch.
                    table.ForeignKey(
                        name: "FK_QrMenuUrunleri_Urunler_UrunId",
                        column: x => x.UrunId,
                        principalSchema: "restoran",
                        principalTable: "Urunler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });
            // This composite index covers queries that filter on both the RowIsActive and
            // RowIsDeleted flags together.
            migrationBuilder.CreateIndex(
                name: "IX_QrMenuAyarlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "QrMenuAyarlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
            // The unique index allows at most one settings row per SubeId. The index has no
            // filter, so a row with RowIsDeleted set still blocks a new row for the same branch.
            migrationBuilder.CreateIndex(
                name: "IX_QrMenuAyarlari_SubeId",
                schema: "restoran",
                table: "QrMenuAyarlari",
                column: "SubeId",
                unique: true);
            // This index has the same flag pair as the QrMenuAyarlari index, added for the product
            // table.
            migrationBuilder.CreateIndex(
                name: "IX_QrMenuUrunleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "QrMenuUrunleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
            // A product can appear once per branch. For example, inserting (SubeId A, UrunId P) a
            // second time fails even if the first row is soft-deleted.
            migrationBuilder.CreateIndex(
                name: "IX_QrMenuUrunleri_SubeId_UrunId",
                schema: "restoran",
                table: "QrMenuUrunleri",
                columns: new[] { "SubeId", "UrunId" },
                unique: true);
            // The composite index leads with SubeId, so lookups by UrunId alone, such as the
            // cascade from Urunler, use this separate index.
            migrationBuilder.CreateIndex(
                name: "IX_QrMenuUrunleri_UrunId",
                schema: "restoran",
                table: "QrMenuUrunleri",
                column: "UrunId");
        }
    }
}
