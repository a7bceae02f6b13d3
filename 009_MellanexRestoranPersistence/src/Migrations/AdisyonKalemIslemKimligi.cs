/*
 * Adds a nullable IslemKimligi column of up to 120 characters to restoran.AdisyonKalemleri and
 * makes its non-null values unique, while Down undoes both steps in reverse order.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261107075605_AdisyonKalemIslemKimligi")]
    public partial class AdisyonKalemIslemKimligi : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "IslemKimligi",
                schema: "restoran",
                table: "AdisyonKalemleri",
                type: "character varying(120)",
                maxLength: 120,
                nullable: true);

            // Clears the value on each row that shares it with an older row, ordered by
            // RowCreatedDate and then Id, so the unique index can be built; for example, two rows
            // with equal dates and Ids 3 and 7 leave only row 3 keeping it.
            migrationBuilder.Sql(
                "UPDATE restoran.\"AdisyonKalemleri\" k SET \"IslemKimligi\" = NULL " +
                "WHERE k.\"IslemKimligi\" IS NOT NULL AND EXISTS (" +
                "SELECT 1 FROM restoran.\"AdisyonKalemleri\" d " +
                "WHERE d.\"IslemKimligi\" = k.\"IslemKimligi\" " +
                "AND (d.\"RowCreatedDate\", d.\"Id\") < (k.\"RowCreatedDate\", k.\"Id\"));");

            // The filter leaves NULLs out of the index, so any number of rows may have no value.
            migrationBuilder.CreateIndex(
                name: "IX_AdisyonKalemleri_IslemKimligi",
                schema: "restoran",
                table: "AdisyonKalemleri",
                column: "IslemKimligi",
                unique: true,
                filter: "\"IslemKimligi\" IS NOT NULL");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The index goes before the column it covers.
            migrationBuilder.DropIndex(
                name: "IX_AdisyonKalemleri_IslemKimligi",
                schema: "restoran",
                table: "AdisyonKalemleri");

            migrationBuilder.DropColumn(
                name: "IslemKimligi",
                schema: "restoran",
                table: "AdisyonKalemleri");
        }
    }
}
