/*
 * Adds a non-null boolean MutfaktaGosterilsin column to restoran.Urunler on Up and drops it on
 * Down, matching the model snapshot that gives the column a default of true.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class UrunMutfaktaGosterilsin : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is non-null, existing product rows are filled with true when it
            // is added.
            migrationBuilder.AddColumn<bool>(
                name: "MutfaktaGosterilsin",
                schema: "restoran",
                table: "Urunler",
                type: "boolean",
                nullable: false,
                defaultValue: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Stored values are lost here, so running Up again resets every product to true.
            migrationBuilder.DropColumn(
                name: "MutfaktaGosterilsin",
                schema: "restoran",
                table: "Urunler");
        }
    }
}
