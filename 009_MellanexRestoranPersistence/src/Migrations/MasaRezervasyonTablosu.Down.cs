/*
 * Reverts this migration by removing a foreign key from Adisyonlar and dropping the
 * MasaRezervasyonlari table, both in the restoran schema.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class MasaRezervasyonTablosu : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Only the constraint is removed; the SubeId column stays.
            migrationBuilder.DropForeignKey(
                name: "FK_Adisyonlar_Subeler_SubeId",
                schema: "restoran",
                table: "Adisyonlar");

            // Dropping the table also deletes every reservation row stored in it.
            migrationBuilder.DropTable(
                name: "MasaRezervasyonlari",
                schema: "restoran");
        }
    }
}
