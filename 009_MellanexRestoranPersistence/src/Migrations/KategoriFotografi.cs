/*
 * An Entity Framework Core migration for PostgreSQL that adds two columns to the
 * restoran.UrunKategorileri table in Up and drops both in Down, so rolling back restores the
 * previous table shape.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260904061957_KategoriFotografi")]
    public partial class KategoriFotografi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing rows get NULL and need no backfill.
            migrationBuilder.AddColumn<byte[]>(
                name: "Foto",
                schema: "restoran",
                table: "UrunKategorileri",
                type: "bytea",
                nullable: true);

            // The column is non-nullable, so the default of false is needed to fill it on rows
            // that already exist when it is added.
            migrationBuilder.AddColumn<bool>(
                name: "FotoSadeceQrMenude",
                schema: "restoran",
                table: "UrunKategorileri",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any bytes stored in it, and a later Up does not bring
            // them back.
            migrationBuilder.DropColumn(
                name: "Foto",
                schema: "restoran",
                table: "UrunKategorileri");

            // Stored flag values are lost here too; reapplying Up resets every row to false.
            migrationBuilder.DropColumn(
                name: "FotoSadeceQrMenude",
                schema: "restoran",
                table: "UrunKategorileri");
        }
    }
}
