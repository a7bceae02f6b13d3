/*
 * Runs when EF Core reverts the ErpEDonusum migration, dropping the EBelgeAyarlari and EBelgeler
 * tables in the restoran schema, then removing three columns from Cariler.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class ErpEDonusum : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(name: "EBelgeAyarlari", schema: "restoran");

            migrationBuilder.DropTable(name: "EBelgeler", schema: "restoran");

            // Dropping these columns discards their stored values for every Cariler row, and
            // re-applying the migration does not restore them.
            migrationBuilder.DropColumn(name: "EFaturaMukellefiMi", table: "Cariler", schema: "restoran");

            migrationBuilder.DropColumn(name: "GibEtiketi", table: "Cariler", schema: "restoran");

            migrationBuilder.DropColumn(name: "Tckn", table: "Cariler", schema: "restoran");
        }
    }
}
