using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class StokTalepVeTransfer : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "StokTalepSatirlari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "StokTransferSatirlari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "StokTalepleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "StokTransferleri",
                schema: "restoran");
        }
    }
}
