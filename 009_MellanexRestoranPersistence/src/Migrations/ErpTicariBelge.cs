using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ErpTicariBelge : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Line items go first since they likely reference TicariBelgeler by foreign key;
            // dropping the parent first would fail.
            migrationBuilder.DropTable(
                name: "TicariBelgeKalemleri",
                schema: "restoran");

            // Dropped last, once no child rows can still point at it.
            migrationBuilder.DropTable(
                name: "TicariBelgeler",
                schema: "restoran");
        }
    }
}
