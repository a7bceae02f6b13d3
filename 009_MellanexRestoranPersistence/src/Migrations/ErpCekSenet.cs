#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class ErpCekSenet : Migration
    {
        /// <summary>
        /// Reverting this migration drops the whole table, so every row stored in it is lost; rows
        /// are not preserved.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Schema must match where Up created the table, or the drop fails on a missing
            // relation.
            migrationBuilder.DropTable(name: "CekSenetler", schema: "restoran");
        }
    }
}
