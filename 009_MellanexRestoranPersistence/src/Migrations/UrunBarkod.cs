/*
 * Adds an optional barcode column of up to 32 characters to restoran.Urunler with a unique index
 * over it, and Down removes both in reverse order.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class UrunBarkod : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows need no value when the column appears.
            migrationBuilder.AddColumn<string>(
                name: "Barkod",
                schema: "restoran",
                table: "Urunler",
                type: "character varying(32)",
                maxLength: 32,
                nullable: true);

            // The filter limits uniqueness to rows that have a barcode, so any number of rows may
            // leave Barkod null.
            migrationBuilder.CreateIndex(
                name: "IX_Urunler_Barkod",
                schema: "restoran",
                table: "Urunler",
                column: "Barkod",
                unique: true,
                filter: "\"Barkod\" IS NOT NULL");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The index is dropped before the column it covers.
            migrationBuilder.DropIndex(
                name: "IX_Urunler_Barkod",
                schema: "restoran",
                table: "Urunler");

            migrationBuilder.DropColumn(
                name: "Barkod",
                schema: "restoran",
                table: "Urunler");
        }
    }
}
