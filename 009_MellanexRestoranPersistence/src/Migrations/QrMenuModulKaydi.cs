/*
 * Moves the uniqueness rule on restoran.QrMenuAyarlari from one row per SubeId to one row per
 * SubeId and Modul, adding a non-null Modul column; Down restores the single-column rule.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261119022047_QrMenuModulKaydi")]
    public partial class QrMenuModulKaydi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The old unique index is dropped first so that rows can later share a SubeId under
            // different Modul values.
            migrationBuilder.DropIndex(
                name: "IX_QrMenuAyarlari_SubeId",
                table: "QrMenuAyarlari",
                schema: "restoran");

            // Existing rows receive the default "Restoran", which lets the NOT NULL column be
            // added to a filled table.
            migrationBuilder.AddColumn<string>(
                name: "Modul",
                table: "QrMenuAyarlari",
                type: "character varying(40)",
                unicode: false,
                maxLength: 40,
                schema: "restoran",
                nullable: false,
                defaultValue: "Restoran");

            // SubeId 5 may hold one "Restoran" row and one row for another Modul, but not two
            // "Restoran" rows.
            migrationBuilder.CreateIndex(
                name: "IX_QrMenuAyarlari_SubeId_Modul",
                table: "QrMenuAyarlari",
                columns: new[] { "SubeId", "Modul" },
                schema: "restoran",
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex(
                name: "IX_QrMenuAyarlari_SubeId_Modul",
                table: "QrMenuAyarlari",
                schema: "restoran");

            migrationBuilder.DropColumn(
                name: "Modul",
                table: "QrMenuAyarlari",
                schema: "restoran");

            // Creating this index succeeds only if no SubeId still has more than one row.
            migrationBuilder.CreateIndex(
                name: "IX_QrMenuAyarlari_SubeId",
                table: "QrMenuAyarlari",
                column: "SubeId",
                schema: "restoran",
                unique: true);
        }
    }
}
