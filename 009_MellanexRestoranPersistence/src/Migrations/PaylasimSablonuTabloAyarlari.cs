using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Mellanex.Restoran.Persistence.Contexts;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;


#nullable disable
namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261114131230_PaylasimSablonuTabloAyarlari")]
    public partial class PaylasimSablonuTabloAyarlari : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable so existing rows in restoran.PaylasimSablonlari need no default value and the
            // migration applies without touching their data; readers of TabloAyarlari must
            // handle null.
            migrationBuilder.AddColumn<string>(
                name: "TabloAyarlari",
                schema: "restoran",
                table: "PaylasimSablonlari",
                type: "text",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back drops the column and every value stored in it, so templates saved after
            // Up are lost.
            migrationBuilder.DropColumn(
                name: "TabloAyarlari",
                schema: "restoran",
                table: "PaylasimSablonlari");
        }
    }
}
