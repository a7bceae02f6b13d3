/*
 * Adds a required boolean column OzelUrunMenusu to the restoran.Subeler table, and drops it again
 * when the migration is rolled back.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261102081957_SubeOzelUrunMenusu")]
    public partial class SubeOzelUrunMenusu : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The default of false fills this column for rows already in Subeler, which lets it be
            // declared non-nullable on a populated table.
            migrationBuilder.AddColumn<bool>(
                name: "OzelUrunMenusu",
                schema: "restoran",
                table: "Subeler",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards its stored values, so running Up again resets every row
            // to false.
            migrationBuilder.DropColumn(
                name: "OzelUrunMenusu",
                schema: "restoran",
                table: "Subeler");
        }
    }
}
