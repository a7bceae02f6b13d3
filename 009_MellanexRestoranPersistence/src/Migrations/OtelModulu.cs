using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class OtelModulu : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Tables are dropped in reverse dependency order so that each table goes before the
            // tables it may reference; reordering these calls could make a drop fail on a foreign
            // key that still points at it.
            migrationBuilder.DropTable(
                name: "KonaklamaHareketleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Konaklamalar",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Rezervasyonlar",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Misafirler",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Odalar",
                schema: "restoran");

            // Room types go last because rooms are dropped first.
            migrationBuilder.DropTable(
                name: "OdaTipleri",
                schema: "restoran");
        }
    }
}
