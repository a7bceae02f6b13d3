using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ErpDepoMarkaBirim : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses this migration by dropping the three tables from the restoran schema; any
            // rows in them are lost and are not restored by a later Up.
            migrationBuilder.DropTable(
                name: "Depolar",
                schema: "restoran");

            // DropTable also removes the table's own indexes and keys.
            migrationBuilder.DropTable(
                name: "Markalar",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "OlcuBirimleri",
                schema: "restoran");
        }
    }
}
