using Microsoft.EntityFrameworkCore.Migrations;

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class GiderFisiModulu : Migration
    {
        /// <summary>
        /// Rolling back drops the table itself, so every stored receipt row is lost.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Schema must match "restoran" or the drop targets the wrong table.
            migrationBuilder.DropTable(name: "GiderFisleri", schema: "restoran");
        }
    }
}
