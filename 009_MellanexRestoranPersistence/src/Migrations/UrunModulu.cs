/*
 * An Entity Framework Core migration that replaces the boolean HizliSatistaGorunur on
 * restoran.Urunler with a text Modul column and swaps the composite index on it. Up adds Modul,
 * fills it from the old flag, then drops the flag and its index. Down runs the reverse, restoring
 * the flag from Modul before dropping Modul.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261028225027_UrunModulu")]
    public partial class UrunModulu : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rows need a value for this non-null column, so every current product starts
            // as 'Restoran'.
            migrationBuilder.AddColumn<string>(
                name: "Modul",
                schema: "restoran",
                table: "Urunler",
                type: "character varying(40)",
                unicode: false,
                maxLength: 40,
                nullable: false,
                defaultValue: "Restoran");

            // A flagged product becomes 'HizliSatis' only when Masalar has no non-deleted row. For
            // example, a flagged product with one active table stays 'Restoran', and after Down it
            // comes back with the flag false.
            migrationBuilder.Sql(
                "UPDATE restoran.\"Urunler\" SET \"Modul\" = 'HizliSatis' " +
                "WHERE \"HizliSatistaGorunur\" " +
                "AND NOT EXISTS (SELECT 1 FROM restoran.\"Masalar\" m WHERE NOT m.\"RowIsDeleted\");");

            // This runs after the backfill, because the UPDATE above still reads
            // HizliSatistaGorunur.
            migrationBuilder.DropIndex(
                name: "IX_Urunler_HizliSatistaGorunur_Sira",
                schema: "restoran",
                table: "Urunler");

            migrationBuilder.DropColumn(
                name: "HizliSatistaGorunur",
                schema: "restoran",
                table: "Urunler");

            migrationBuilder.CreateIndex(
                name: "IX_Urunler_Modul_Sira",
                schema: "restoran",
                table: "Urunler",
                columns: new[] { "Modul", "Sira" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The index covering Modul is removed first, since Modul itself is dropped further
            // down.
            migrationBuilder.DropIndex(
                name: "IX_Urunler_Modul_Sira",
                schema: "restoran",
                table: "Urunler");

            // A default of false covers every existing row until the UPDATE below sets the true
            // ones.
            migrationBuilder.AddColumn<bool>(
                name: "HizliSatistaGorunur",
                schema: "restoran",
                table: "Urunler",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // The flag is restored from Modul before that column is dropped; products in
            // 'HizliSatis' get HizliSatistaGorunur true, all others false.
            migrationBuilder.Sql(
                "UPDATE restoran.\"Urunler\" SET \"HizliSatistaGorunur\" = TRUE " +
                "WHERE \"Modul\" = 'HizliSatis';");

            migrationBuilder.DropColumn(
                name: "Modul",
                schema: "restoran",
                table: "Urunler");

            // This rebuilds the index on the restored flag and Sira.
            migrationBuilder.CreateIndex(
                name: "IX_Urunler_HizliSatistaGorunur_Sira",
                schema: "restoran",
                table: "Urunler",
                columns: new[] { "HizliSatistaGorunur", "Sira" });
        }
    }
}
