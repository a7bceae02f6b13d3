/*
 * EF Core migration that adds a required boolean BilgiFisiBasildi column to restoran.Adisyonlar in
 * Up and drops it in Down.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using NpgsqlTypes;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261016165443_AdisyonBilgiFisiBasildi")]
    public partial class AdisyonBilgiFisiBasildi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The false default fills existing rows, which lets a NOT NULL column be added to a
            // table that already holds data.
            migrationBuilder.AddColumn<bool>(
                name: "BilgiFisiBasildi",
                schema: "restoran",
                table: "Adisyonlar",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards the stored flags, so a later Up starts every row at
            // false again.
            migrationBuilder.DropColumn(
                name: "BilgiFisiBasildi",
                schema: "restoran",
                table: "Adisyonlar");
        }
    }
}
