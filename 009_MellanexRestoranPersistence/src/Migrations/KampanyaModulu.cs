using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class KampanyaModulu : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back deletes these tables together with all their rows; nothing here
            // preserves promotion data.
            migrationBuilder.DropTable(
                name: "KampanyaHedefleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "KampanyaKosullari",
                schema: "restoran");

            // Kampanyalar is dropped last, so any foreign keys the other two tables hold to it are
            // already gone.
            migrationBuilder.DropTable(
                name: "Kampanyalar",
                schema: "restoran");
        }
    }
}
