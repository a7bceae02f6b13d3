/*
 * Rolls back the VirmanModulu migration by removing the Virmanlar table from the restoran schema.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class VirmanModulu : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also discards all rows stored in it.
            migrationBuilder.DropTable(
                name: "Virmanlar",
                schema: "restoran");
        }
    }
}
