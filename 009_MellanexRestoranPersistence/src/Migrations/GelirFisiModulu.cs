using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable


namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class GelirFisiModulu : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rollback drops the table with its data; rows written to GelirFisleri after migrating
            // up are lost.
            migrationBuilder.DropTable(
                name: "GelirFisleri",
                schema: "restoran");
        }
    }
}
