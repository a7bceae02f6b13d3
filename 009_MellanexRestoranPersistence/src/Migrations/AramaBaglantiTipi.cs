/*
 * Adds two required columns to the restoran.AramaAyar table through EF Core migrations, and Down
 * removes both again.
 */
#nullable disable
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261017101224_AramaBaglantiTipi")]
    public partial class AramaBaglantiTipi : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The default fills every existing row, because a non-null column cannot be added to a
            // populated table without one; text longer than 40 characters is rejected by the
            // column type.
            migrationBuilder.AddColumn<string>(
                name: "BaglantiTipi",
                schema: "restoran",
                table: "AramaAyar",
                type: "character varying(40)",
                unicode: false,
                maxLength: 40,
                nullable: false,
                defaultValue: "IpSantral");

            // Existing rows start as false until the application writes a value.
            migrationBuilder.AddColumn<bool>(
                name: "RehberAdiniKullan",
                schema: "restoran",
                table: "AramaAyar",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        /// <summary>
        /// Dropping the columns discards any values stored in them; running Up again restores only
        /// the defaults.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "BaglantiTipi",
                schema: "restoran",
                table: "AramaAyar");

            migrationBuilder.DropColumn(
                name: "RehberAdiniKullan",
                schema: "restoran",
                table: "AramaAyar");
        }
    }
}
