/*
 * An EF Core migration on the PostgreSQL "restoran" schema that adds an optional text column of up
 * to 400 characters, CalismaSaatleri, to QrMenuAyarlari in Up and removes it in Down.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261101084244_QrMenuCalismaSaatleri")]
    public partial class QrMenuCalismaSaatleri : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, existing rows get null and no default value is
            // needed.
            migrationBuilder.AddColumn<string>(
                name: "CalismaSaatleri",
                schema: "restoran",
                table: "QrMenuAyarlari",
                type: "character varying(400)",
                maxLength: 400,
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any values stored in it, so running Down loses that
            // data.
            migrationBuilder.DropColumn(
                name: "CalismaSaatleri",
                schema: "restoran",
                table: "QrMenuAyarlari");
        }
    }
}
