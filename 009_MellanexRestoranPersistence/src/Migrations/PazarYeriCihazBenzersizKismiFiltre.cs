/*
 * Swaps two unique indexes, on PazarYeriAyarlari.Platform and Cihazlar.CihazKimligi in the
 * restoran schema, for filtered unique indexes that only cover rows where RowIsDeleted is false.
 * Down swaps them back to plain unique indexes.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261014141742_PazarYeriCihazBenzersizKismiFiltre")]
    public partial class PazarYeriCihazBenzersizKismiFiltre : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The old indexes are dropped first because the new ones reuse the same names.
            migrationBuilder.DropIndex(
                name: "IX_PazarYeriAyarlari_Platform",
                table: "PazarYeriAyarlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Cihazlar_CihazKimligi",
                table: "Cihazlar",
                schema: "restoran");

            // The filter is raw SQL. Only rows with RowIsDeleted false are indexed, so a
            // soft-deleted row with Platform P can sit beside a live row with P, but two live rows
            // with P are rejected.
            migrationBuilder.CreateIndex(
                name: "IX_PazarYeriAyarlari_Platform",
                table: "PazarYeriAyarlari",
                column: "Platform",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_Cihazlar_CihazKimligi",
                table: "Cihazlar",
                column: "CihazKimligi",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex(
                name: "IX_PazarYeriAyarlari_Platform",
                table: "PazarYeriAyarlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Cihazlar_CihazKimligi",
                table: "Cihazlar",
                schema: "restoran");

            // Without the filter, uniqueness covers soft-deleted rows again. Index creation fails
            // if a deleted row and a live row share a value.
            migrationBuilder.CreateIndex(
                name: "IX_PazarYeriAyarlari_Platform",
                table: "PazarYeriAyarlari",
                column: "Platform",
                schema: "restoran",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_Cihazlar_CihazKimligi",
                table: "Cihazlar",
                column: "CihazKimligi",
                schema: "restoran",
                unique: true);
        }
    }
}
