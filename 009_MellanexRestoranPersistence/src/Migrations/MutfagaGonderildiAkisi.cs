/*
 * Entity Framework Core migration that adds a non-nullable boolean column MutfagaGonderildi to
 * restoran.AdisyonKalemleri in Up and removes it again in Down.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class MutfagaGonderildiAkisi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so the default of false is what fills it for rows that
            // already exist when the migration runs.
            migrationBuilder.AddColumn<bool>(
                name: "MutfagaGonderildi",
                schema: "restoran",
                table: "AdisyonKalemleri",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverting drops the column with every value stored in it, so those flags are lost
            // and not restored by reapplying Up.
            migrationBuilder.DropColumn(
                name: "MutfagaGonderildi",
                schema: "restoran",
                table: "AdisyonKalemleri");
        }
    }
}
