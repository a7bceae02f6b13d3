using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class KuryeModulu : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "KuryeAyarlari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "KuryeKonumKayitlari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Teslimatlar",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Kuryeler",
                schema: "restoran");
        }
    }
}
