#nullable disable
using Microsoft.EntityFrameworkCore.Migrations;

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ErpMuhasebeFisi : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Line items go before their vouchers; the reverse order fails if the line table holds
            // a foreign key to vouchers.
            migrationBuilder.DropTable(
                name: "MuhasebeFisSatirlari",
                schema: "restoran");

            // Rolling back deletes all exported vouchers.
            migrationBuilder.DropTable(
                name: "MuhasebeFisleri",
                schema: "restoran");
        }
    }
}
