/*
 * Adds a nullable AramaKodu text column to the restoran.PazarYeriSiparisleri table when the
 * migration is applied, and removes it when the migration is reverted.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(Contexts.RestoranDbContext))]
    [Migration("20261112003613_PazarYeriAramaKodu")]
    public partial class PazarYeriAramaKodu : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, existing rows simply get null and no default value
            // is needed; the 20-character limit is enforced by the column type.
            migrationBuilder.AddColumn<string>(
                name: "AramaKodu",
                schema: "restoran",
                table: "PazarYeriSiparisleri",
                type: "character varying(20)",
                maxLength: 20,
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverting drops the column together with any codes already stored in it.
            migrationBuilder.DropColumn(
                name: "AramaKodu",
                schema: "restoran",
                table: "PazarYeriSiparisleri");
        }
    }
}
