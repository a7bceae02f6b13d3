/*
 * Entity Framework Core migration that adds two nullable columns to the restoran.Masalar table: an
 * integer RezerveBosDakika and a text RezerveMusteri. Down drops the same two columns, reversing
 * Up.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class RezervasyonDetaylari : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing rows get NULL and no default value is needed
            // when it is added.
            migrationBuilder.AddColumn<int>(
                name: "RezerveBosDakika",
                schema: "restoran",
                table: "Masalar",
                type: "integer",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "RezerveMusteri",
                schema: "restoran",
                table: "Masalar",
                type: "text",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards whatever data it holds, so applying Up again brings the
            // column back empty.
            migrationBuilder.DropColumn(
                name: "RezerveBosDakika",
                schema: "restoran",
                table: "Masalar");

            migrationBuilder.DropColumn(
                name: "RezerveMusteri",
                schema: "restoran",
                table: "Masalar");
        }
    }
}
