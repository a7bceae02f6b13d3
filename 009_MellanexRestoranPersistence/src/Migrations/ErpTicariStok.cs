using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

public partial class ErpTicariStok : Migration
{
    /// <summary>
    /// Rollback removes the stock movement table; any rows in it are lost.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Schema must match the one used when the table was created.
        migrationBuilder.DropTable(
            name: "TicariStokHareketleri",
            schema: "restoran");
    }
}
