/*
 * Rebuilds the unique index on SubeId and AdisyonNo in restoran.Adisyonlar so that rows with
 * RowIsDeleted true no longer count toward uniqueness, and Down puts back the older filter that
 * exempts only AdisyonNo 0.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261112181214_AdisyonNoSilinmisHaric")]
    public partial class AdisyonNoSilinmisHaric : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The old index goes first because the new one reuses its name, and the migration has
            // no step that changes an index filter in place.
            migrationBuilder.DropIndex(
                name: "IX_Adisyonlar_SubeId_AdisyonNo",
                table: "Adisyonlar",
                schema: "restoran");

            // For example, a deleted row and a live row, both with SubeId 5 and AdisyonNo 12, may
            // now coexist, and AdisyonNo 0 stays exempt.
            migrationBuilder.CreateIndex(
                name: "IX_Adisyonlar_SubeId_AdisyonNo",
                table: "Adisyonlar",
                columns: new[] { "SubeId", "AdisyonNo" },
                schema: "restoran",
                unique: true,
                filter: "\"AdisyonNo\" <> 0 AND \"RowIsDeleted\" = false");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex(
                name: "IX_Adisyonlar_SubeId_AdisyonNo",
                table: "Adisyonlar",
                schema: "restoran");

            // Reverting brings deleted rows back under the constraint, so this step fails if a
            // deleted row and a live row share SubeId and AdisyonNo.
            migrationBuilder.CreateIndex(
                name: "IX_Adisyonlar_SubeId_AdisyonNo",
                table: "Adisyonlar",
                columns: new[] { "SubeId", "AdisyonNo" },
                schema: "restoran",
                unique: true,
                filter: "\"AdisyonNo\" <> 0");
        }
    }
}
