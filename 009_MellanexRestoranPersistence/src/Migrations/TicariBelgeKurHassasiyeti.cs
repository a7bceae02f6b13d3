/*
 * Migration that changes the Kur column of restoran.TicariBelgeler between numeric(14,2) and
 * numeric(18,6); Up widens it, Down narrows it back, and the column stays non-null both ways.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261213200000_TicariBelgeKurHassasiyeti")]
    public partial class TicariBelgeKurHassasiyeti : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both types leave 12 digits before the point (14−2 and 18−6), so only the fraction
            // grows; 1.234567 fits exactly after Up.
            migrationBuilder.AlterColumn<decimal>(
                name: "Kur",
                schema: "restoran",
                table: "TicariBelgeler",
                type: "numeric(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "numeric(14,2)",
                oldPrecision: 14,
                oldScale: 2);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Casting back to numeric(14,2) rounds each stored value to two places, so 1.234567
            // becomes 1.23, and rerunning Up does not restore the lost digits.
            migrationBuilder.AlterColumn<decimal>(
                name: "Kur",
                schema: "restoran",
                table: "TicariBelgeler",
                type: "numeric(14,2)",
                precision: 14,
                scale: 2,
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "numeric(18,6)",
                oldPrecision: 18,
                oldScale: 6);
        }
    }
}
