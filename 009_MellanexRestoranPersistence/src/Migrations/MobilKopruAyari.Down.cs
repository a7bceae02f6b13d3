/*
 * Undoes this migration by dropping the MobilKopruAyarlari table from the restoran schema when the
 * database is rolled back past it.
 */
#pragma warning disable CS8073
#pragma warning disable IDE1006
#pragma warning disable CA1014

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using NpgsqlTypes;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class MobilKopruAyari : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table deletes every row it holds, and this step copies none of them
            // anywhere else first.
            migrationBuilder.DropTable(
                name: "MobilKopruAyarlari",
                schema: "restoran");
        }
    }
}
