/*
 * Adds two nullable text columns, Ad and Bolge, to the KasaOturumlari table in the restoran
 * schema. Down drops the same two columns so the migration can be reverted.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class KasaOturumAdBolge : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, existing rows simply get NULL and no default value
            // is needed.
            migrationBuilder.AddColumn<string>(
                name: "Ad",
                schema: "restoran",
                table: "KasaOturumlari",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Bolge",
                schema: "restoran",
                table: "KasaOturumlari",
                type: "text",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down reverses Up column by column, and dropping a column discards any values stored
            // in it.
            migrationBuilder.DropColumn(
                name: "Ad",
                schema: "restoran",
                table: "KasaOturumlari");

            migrationBuilder.DropColumn(
                name: "Bolge",
                schema: "restoran",
                table: "KasaOturumlari");
        }
    }
}
