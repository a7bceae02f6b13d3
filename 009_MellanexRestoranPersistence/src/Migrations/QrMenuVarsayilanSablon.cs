/*
 * An Entity Framework Core migration that adds an optional text column of up to 40 characters to
 * the QrMenuAyarlari table in the restoran schema; reverting it removes the column again.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261122021714_QrMenuVarsayilanSablon")]
    public partial class QrMenuVarsayilanSablon : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing rows stay valid with null and no default value
            // is needed; maxLength matches the declared column type.
            migrationBuilder.AddColumn<string>(
                name: "VarsayilanSablon",
                table: "QrMenuAyarlari",
                type: "character varying(40)",
                maxLength: 40,
                nullable: true,
                schema: "restoran");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up, and any values stored in the column are lost.
            migrationBuilder.DropColumn(
                name: "VarsayilanSablon",
                table: "QrMenuAyarlari",
                schema: "restoran");
        }
    }
}
