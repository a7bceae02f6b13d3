/*
 * Rolls this migration back by removing the IsletmeProfilleri table from the restoran schema.
 */
#pragma warning disable IDE0301 // Simplify collection initialization

using Microsoft.EntityFrameworkCore.Migrations;

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class IsletmeProfiliEklendi : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table deletes every row it holds, and rolling back cannot recover them.
            migrationBuilder.DropTable(name: "IsletmeProfilleri", schema: "restoran");
        }
    }
}
