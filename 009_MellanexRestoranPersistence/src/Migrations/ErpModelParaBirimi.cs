using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ErpModelParaBirimi : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back this migration permanently deletes both tables and every row in them;
            // nothing in this method copies the data elsewhere first.
            migrationBuilder.DropTable(
                name: "Modeller",
                schema: "restoran");

            // Each table is dropped on its own, so the order of these two calls does not matter
            // here.
            migrationBuilder.DropTable(
                name: "ParaBirimleri",
                schema: "restoran");
        }
    }
}
