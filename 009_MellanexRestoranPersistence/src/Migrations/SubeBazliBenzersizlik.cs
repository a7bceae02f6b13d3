/*
 * Changes the uniqueness of names and codes in the restoran schema from table-wide to per-SubeId
 * for the Yazicilar, Salonlar and KdsIstasyonlari tables. Up drops each single-column unique index
 * and creates a unique index on SubeId plus the same column, keeping the filter that excludes
 * soft-deleted rows. Down does the reverse over the same four index pairs, so the two methods must
 * be kept in step when either is edited.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;
#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261112102640_SubeBazliBenzersizlik")]
    public partial class SubeBazliBenzersizlik : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping these table-wide indexes is what lets Ad "Bar" exist under SubeId 1 and
            // SubeId 2 at once; keeping any of them would still reject the second row.
            migrationBuilder.DropIndex(
                name: "IX_Yazicilar_Ad",
                schema: "restoran",
                table: "Yazicilar");

            migrationBuilder.DropIndex(
                name: "IX_Salonlar_Ad",
                schema: "restoran",
                table: "Salonlar");

            migrationBuilder.DropIndex(
                name: "IX_Salonlar_Kod",
                schema: "restoran",
                table: "Salonlar");

            migrationBuilder.DropIndex(
                name: "IX_KdsIstasyonlari_Ad",
                schema: "restoran",
                table: "KdsIstasyonlari");

            // Uniqueness is now checked on the pair, so (1, "Bar") and (2, "Bar") both fit while a
            // second (1, "Bar") is rejected. The filter keeps rows with RowIsDeleted true out of
            // the index, so a soft-deleted row does not block a new row that reuses its SubeId and
            // Ad.
            migrationBuilder.CreateIndex(
                name: "IX_Yazicilar_SubeId_Ad",
                schema: "restoran",
                table: "Yazicilar",
                columns: new[] { "SubeId", "Ad" },
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_Salonlar_SubeId_Ad",
                schema: "restoran",
                table: "Salonlar",
                columns: new[] { "SubeId", "Ad" },
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // Salonlar gets two separate indexes, so Ad and Kod are each unique within a SubeId on
            // their own; two salons in one SubeId may not share a Kod even when their Ad values
            // differ.
            migrationBuilder.CreateIndex(
                name: "IX_Salonlar_SubeId_Kod",
                schema: "restoran",
                table: "Salonlar",
                columns: new[] { "SubeId", "Kod" },
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_KdsIstasyonlari_SubeId_Ad",
                schema: "restoran",
                table: "KdsIstasyonlari",
                columns: new[] { "SubeId", "Ad" },
                unique: true,
                filter: "\"RowIsDeleted\" = false");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The per-SubeId indexes are removed before the table-wide ones are restored.
            migrationBuilder.DropIndex(
                name: "IX_Yazicilar_SubeId_Ad",
                schema: "restoran",
                table: "Yazicilar");

            migrationBuilder.DropIndex(
                name: "IX_Salonlar_SubeId_Ad",
                schema: "restoran",
                table: "Salonlar");

            migrationBuilder.DropIndex(
                name: "IX_Salonlar_SubeId_Kod",
                schema: "restoran",
                table: "Salonlar");

            migrationBuilder.DropIndex(
                name: "IX_KdsIstasyonlari_SubeId_Ad",
                schema: "restoran",
                table: "KdsIstasyonlari");

            // Recreating a table-wide unique index fails if non-deleted rows share an Ad across
            // SubeId values, such as "Bar" under SubeId 1 and 2. Such duplicates have to be
            // removed before Down can complete.
            migrationBuilder.CreateIndex(
                name: "IX_Yazicilar_Ad",
                schema: "restoran",
                table: "Yazicilar",
                column: "Ad",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_Salonlar_Ad",
                schema: "restoran",
                table: "Salonlar",
                column: "Ad",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_Salonlar_Kod",
                schema: "restoran",
                table: "Salonlar",
                column: "Kod",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // This is the last table-wide index restored, matching the KdsIstasyonlari index
            // dropped at the start of Up.
            migrationBuilder.CreateIndex(
                name: "IX_KdsIstasyonlari_Ad",
                schema: "restoran",
                table: "KdsIstasyonlari",
                column: "Ad",
                unique: true,
                filter: "\"RowIsDeleted\" = false");
        }
    }
}
