/*
 * Entity Framework Core migration that adds the TicariStokHareketleri table to the restoran
 * schema, linked to Urunler by UrunId, and adds four indexes to it. Up creates the table and then
 * the indexes that depend on it. Down reverses all of this by dropping the table.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

[Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Contexts.RestoranDbContext))]
[Microsoft.EntityFrameworkCore.Migrations.Migration("20261018221000_ErpTicariStok")]
public partial class ErpTicariStok : Migration
{
    /// <summary>
    /// Quantities keep three decimal places and unit prices keep two. BelgeId and the text and
    /// update columns are the only nullable ones, so every insert must supply SubeId, UrunId,
    /// PersonelId and the row flags.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.CreateTable(
            name: "TicariStokHareketleri",
            schema: "restoran",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "uuid", nullable: false),
                SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                UrunId = table.Column<Guid>(type: "uuid", nullable: false),
                BelgeId = table.Column<Guid>(type: "uuid", nullable: true),
                HareketTipi = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                Miktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                BirimFiyat = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                Tarih = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                Aciklama = table.Column<string>(type: "character varying(255)", maxLength: 255, nullable: true),
                RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_TicariStokHareketleri", x => x.Id);
                // With Restrict, PostgreSQL rejects deleting an Urunler row while any movement
                // still references it. SubeId, PersonelId and BelgeId get no foreign key here, so
                // the database does not check them.
                table.ForeignKey(
                    name: "FK_TicariStokHareketleri_Urunler_UrunId",
                    column: x => x.UrunId,
                    principalSchema: "restoran",
                    principalTable: "Urunler",
                    principalColumn: "Id",
                    onDelete: ReferentialAction.Restrict);
            });

        migrationBuilder.CreateIndex(
            name: "IX_TicariStokHareketleri_BelgeId",
            schema: "restoran",
            table: "TicariStokHareketleri",
            column: "BelgeId");

        // Pairs the two row-state flags so that lookups filtering on both active and deleted
        // status can use one index.
        migrationBuilder.CreateIndex(
            name: "IX_TicariStokHareketleri_RowIsActive_RowIsDeleted",
            schema: "restoran",
            table: "TicariStokHareketleri",
            columns: new[] { "RowIsActive", "RowIsDeleted" });

        // Leads with SubeId, so it serves lookups by branch alone or by branch plus product, but
        // not by product alone.
        migrationBuilder.CreateIndex(
            name: "IX_TicariStokHareketleri_SubeId_UrunId",
            schema: "restoran",
            table: "TicariStokHareketleri",
            columns: new[] { "SubeId", "UrunId" });

        // Covers lookups by product alone and the foreign-key check when an Urunler row is
        // deleted.
        migrationBuilder.CreateIndex(
            name: "IX_TicariStokHareketleri_UrunId",
            schema: "restoran",
            table: "TicariStokHareketleri",
            column: "UrunId");
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Dropping the table removes its indexes, its foreign key and all stored movements, while
        // the Urunler table stays unchanged.
        migrationBuilder.DropTable(
            name: "TicariStokHareketleri",
            schema: "restoran");
    }
}
