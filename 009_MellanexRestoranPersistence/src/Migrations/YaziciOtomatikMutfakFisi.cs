/*
 * Adds a required boolean column OtomatikMutfakFisi to restoran.Yazicilar when applied, and drops
 * it again when rolled back.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Restoran.Persistence.Contexts.RestoranDbContext))]
    [Migration("20260911014235_YaziciOtomatikMutfakFisi")]
    public partial class YaziciOtomatikMutfakFisi : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The false default fills rows already in the table, which a non-nullable column needs
            // when it is added to a table with data.
            migrationBuilder.AddColumn<bool>(
                name: "OtomatikMutfakFisi",
                schema: "restoran",
                table: "Yazicilar",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back loses the stored flags; applying Up again sets every row back to false.
            migrationBuilder.DropColumn(
                name: "OtomatikMutfakFisi",
                schema: "restoran",
                table: "Yazicilar");
        }
    }
}
