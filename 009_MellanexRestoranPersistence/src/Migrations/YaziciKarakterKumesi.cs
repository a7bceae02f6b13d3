/*
 * Adds a required text column, KarakterKumesi, to the restoran.Yazicilar table when the migration
 * is applied, and drops it again on rollback.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261001160349_YaziciKarakterKumesi")]
    /// <inheritdoc />
    public partial class YaziciKarakterKumesi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Since the column is non-nullable, rows that already exist need a value, so the
            // database fills each of them with "Pc857"; values longer than 40 characters are
            // rejected.
            migrationBuilder.AddColumn<string>(
                name: "KarakterKumesi",
                schema: "restoran",
                table: "Yazicilar",
                type: "character varying(40)",
                unicode: false,
                maxLength: 40,
                nullable: false,
                defaultValue: "Pc857");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored value, so running Up again resets all rows
            // to "Pc857".
            migrationBuilder.DropColumn(
                name: "KarakterKumesi",
                schema: "restoran",
                table: "Yazicilar");
        }
    }
}
