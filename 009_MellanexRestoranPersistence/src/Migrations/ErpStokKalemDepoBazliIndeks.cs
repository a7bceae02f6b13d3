/*
 * Moves the unique rule on stock item names in restoran.StokKalemleri from table-wide to per
 * SubeId and DepoId pair. Both the old and new indexes ignore rows whose RowIsDeleted is true, so
 * soft-deleted rows never block a name. Down swaps back to the Ad-only index.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261027151053_ErpStokKalemDepoBazliIndeks")]
    public partial class ErpStokKalemDepoBazliIndeks : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Eski Ad-tekil ve tüm-org unique indeksi kaldır
            migrationBuilder.DropIndex("IX_StokKalemleri_Ad", "StokKalemleri", schema: "restoran");

            // For example, "Un" may appear once in depot 1 and once in depot 2 of the same SubeId,
            // but a second live "Un" in one depot is rejected.
            migrationBuilder.CreateIndex(
                name: "IX_StokKalemleri_SubeId_DepoId_Ad",
                schema: "restoran",
                table: "StokKalemleri",
                columns: new[] { "SubeId", "DepoId", "Ad" },
                unique: true,
                filter: "\"RowIsDeleted\" = false");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex("IX_StokKalemleri_SubeId_DepoId_Ad", "StokKalemleri", schema: "restoran");

            // This only succeeds if no two live rows share an Ad, which rows added after Up may no
            // longer guarantee.
            migrationBuilder.CreateIndex(
                name: "IX_StokKalemleri_Ad",
                schema: "restoran",
                table: "StokKalemleri",
                column: "Ad",
                unique: true,
                filter: "\"RowIsDeleted\" = false");
        }
    }
}
