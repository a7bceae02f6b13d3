/*
 * Adds a non-null boolean column ParaCekmecesiAcilsin to restoran.OdemeTipleri, then sets it true
 * on rows where NakitMi is true; Down removes the column.
 */
namespace Mellanex.Restoran.Persistence.Migrations
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Mellanex.Restoran.Persistence.Contexts;

    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260930085132_ParaCekmecesiAcilsin")]
    public partial class ParaCekmecesiAcilsin : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The default of false gives every existing row a value, which the non-null constraint
            // requires.
            migrationBuilder.AddColumn<bool>(
                name: @"ParaCekmecesiAcilsin",
                schema: @"restoran",
                table: @"OdemeTipleri",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // This must run after AddColumn; the double quotes keep the mixed-case table and
            // column names matching.
            migrationBuilder.Sql("UPDATE restoran.\"OdemeTipleri\" SET \"ParaCekmecesiAcilsin\" = TRUE WHERE \"NakitMi\" = TRUE;");    
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any values set, including those copied from NakitMi.
            migrationBuilder.DropColumn(
                name: @"ParaCekmecesiAcilsin",
                schema: @"restoran",
                table: @"OdemeTipleri");
        }
    }
}
