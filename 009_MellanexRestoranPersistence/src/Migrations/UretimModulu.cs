using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class UretimModulu : Migration
    {
        /// <summary>
        /// Rolling back deletes both production tables and all their rows from the restaurant
        /// schema.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Components are dropped first, so any reference they hold to orders is gone before
            // the orders table is dropped.
            migrationBuilder.DropTable(
                name: "UretimBilesenleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "UretimEmirleri",
                schema: "restoran");
        }
    }
}
