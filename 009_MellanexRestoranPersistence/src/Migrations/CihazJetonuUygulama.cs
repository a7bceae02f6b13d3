/*
 * EF Core migration that adds an optional `Uygulama` text column to
 * `restoran.PersonelCihazJetonlari` in `Up` and removes it in `Down`, so applying and then
 * reverting it restores the previous table shape.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261116171156_CihazJetonuUygulama")]

    public partial class CihazJetonuUygulama : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so rows that already exist get null and no default value is
            // needed.
            migrationBuilder.AddColumn<string>(
                name: "Uygulama",
                schema: "restoran",
                table: "PersonelCihazJetonlari",
                type: "character varying(40)",
                unicode: false,
                maxLength: 40,
                nullable: true);
            
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any values stored in it.
            migrationBuilder.DropColumn(
                name: "Uygulama",
                schema: "restoran",
                table: "PersonelCihazJetonlari");

        }
    }
}
