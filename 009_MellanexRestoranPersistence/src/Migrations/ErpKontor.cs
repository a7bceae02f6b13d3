using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ErpKontor : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Movements go first: any foreign key from them to KontorCuzdanlari would make
            // dropping the wallets first fail.
            migrationBuilder.DropTable(
                name: "KontorHareketleri",
                schema: "restoran");

            // Dropping the table deletes every stored wallet row, so this rollback cannot restore
            // balances.
            migrationBuilder.DropTable(
                name: "KontorCuzdanlari",
                schema: "restoran");
        }
    }
}
