using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <summary>
    /// ServisFisiModulu
    /// </summary>
    /// <seealso cref="Microsoft.EntityFrameworkCore.Migrations.Migration" />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261023033400_ServisFisiModulu")]
    public partial class ServisFisiModulu : Migration
    {
        /// <summary>
        /// Reverts this migration by dropping the whole table, so every stored service receipt row
        /// is lost; rolling back past here cannot preserve data.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Schema must match the one the table lives in, since names resolve inside "restoran".
            migrationBuilder.DropTable(
                name: "ServisFisleri",
                schema: "restoran");
        }
    }
}
