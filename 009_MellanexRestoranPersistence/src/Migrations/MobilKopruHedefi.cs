/*
 * Adds a non-null Hedef column to restoran.MobilKopruAyarlari and swaps the unique index on SubeId
 * for one on (SubeId, Hedef). A branch can then hold one row per Hedef value instead of one row in
 * all. Down undoes these steps in reverse order.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261114181621_MobilKopruHedefi")]
    public partial class MobilKopruHedefi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex(
                name: "IX_MobilKopruAyarlari_SubeId",
                table: "MobilKopruAyarlari",
                schema: "restoran");

            // Existing rows get "Boss", which keeps the new index satisfiable because SubeId was
            // already unique.
            migrationBuilder.AddColumn<string>(
                name: "Hedef",
                table: "MobilKopruAyarlari",
                type: "character varying(40)",
                unicode: false,
                maxLength: 40,
                schema: "restoran",
                nullable: false,
                defaultValue: "Boss");

            // Two rows with the same SubeId are allowed only if their Hedef values differ.
            migrationBuilder.CreateIndex(
                name: "IX_MobilKopruAyarlari_SubeId_Hedef",
                table: "MobilKopruAyarlari",
                columns: new[] { "SubeId", "Hedef" },
                unique: true,
                schema: "restoran");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This index must go before the column it covers.
            migrationBuilder.DropIndex(
                name: "IX_MobilKopruAyarlari_SubeId_Hedef",
                table: "MobilKopruAyarlari",
                schema: "restoran");

            migrationBuilder.DropColumn(
                name: "Hedef",
                table: "MobilKopruAyarlari",
                schema: "restoran");

            // This fails if any SubeId still has rows with different Hedef values, for example
            // "Boss" and one other.
            migrationBuilder.CreateIndex(
                name: "IX_MobilKopruAyarlari_SubeId",
                table: "MobilKopruAyarlari",
                column: "SubeId",
                unique: true,
                schema: "restoran");
        }
    }
}
