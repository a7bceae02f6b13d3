using Microsoft.EntityFrameworkCore.Migrations;

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ErpCariGrupMasrafHizmet : Migration
    {
        /// <summary>
        /// Rolls back this migration by dropping its three tables from the "restoran" schema; their
        /// rows are deleted with them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each drop stands alone, so these three may run in any order.
            migrationBuilder.DropTable(name: "CariGruplari", schema: "restoran");
            migrationBuilder.DropTable(name: "Hizmetler", schema: "restoran");
            migrationBuilder.DropTable(name: "MasrafMerkezleri", schema: "restoran");
        }
    }
}
