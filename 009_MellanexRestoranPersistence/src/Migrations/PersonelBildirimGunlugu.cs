using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class PersonelBildirimGunlugu : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops the notifications table before the preferences table; if notifications
            // reference preferences by foreign key, reversing this order fails on the constraint.
            migrationBuilder.DropTable(
                name: "PersonelBildirimleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "PersonelBildirimTercihleri",
                schema: "restoran");
        }
    }
}
