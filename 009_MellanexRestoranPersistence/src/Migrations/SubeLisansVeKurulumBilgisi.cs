/*
 * An Entity Framework Core migration for RestoranDbContext that adds two nullable columns to
 * restoran.Subeler and one to restoran.IsletmeProfilleri, and drops the same three in Down. Up and
 * Down mirror each other, so rolling back restores the earlier schema but loses whatever values
 * these columns held.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260829022734_SubeLisansVeKurulumBilgisi")]
    public partial class SubeLisansVeKurulumBilgisi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The explicit character varying(512) type and maxLength keep the database limit in
            // step with the model. Nullable lets existing rows take the column without a default
            // value.
            migrationBuilder.AddColumn<string>(
                name: "LisansAnahtari",
                schema: "restoran",
                table: "Subeler",
                type: "character varying(512)",
                maxLength: 512,
                nullable: true);

            // Unlike the column above, this is unbounded text with no length limit.
            migrationBuilder.AddColumn<string>(
                name: "SunucuSlug",
                schema: "restoran",
                table: "Subeler",
                type: "text",
                nullable: true);

            // This column goes on IsletmeProfilleri, not Subeler, so Down must drop it from that
            // table.
            migrationBuilder.AddColumn<string>(
                name: "BuKurulumSubeSlug",
                schema: "restoran",
                table: "IsletmeProfilleri",
                type: "text",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each drop names the same schema and table as its matching AddColumn in Up.
            migrationBuilder.DropColumn(
                name: "LisansAnahtari",
                schema: "restoran",
                table: "Subeler");

            migrationBuilder.DropColumn(
                name: "SunucuSlug",
                schema: "restoran",
                table: "Subeler");

            migrationBuilder.DropColumn(
                name: "BuKurulumSubeSlug",
                schema: "restoran",
                table: "IsletmeProfilleri");
        }
    }
}
