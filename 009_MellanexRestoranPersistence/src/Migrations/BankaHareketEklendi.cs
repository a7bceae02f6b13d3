using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class BankaHareketEklendi : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rollback removes the table and every row in it; the schema must match the one the
            // forward step created it in.
            migrationBuilder.DropTable(
                name: "BankaHareketleri",
                schema: "restoran");
        }
    }
}
