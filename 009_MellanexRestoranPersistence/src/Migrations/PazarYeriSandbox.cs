/*
 * Entity Framework Core migration that adds a required boolean column SandboxMi to
 * restoran.PazarYeriAyarlari through Up and removes it again through Down.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260830153316_PazarYeriSandbox")]
    public partial class PazarYeriSandbox : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rows receive false through the default, which lets a non-nullable column be
            // added to a table that already holds data.
            migrationBuilder.AddColumn<bool>(
                name: "SandboxMi",
                schema: "restoran",
                table: "PazarYeriAyarlari",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping discards every stored SandboxMi value, so running Up again resets all rows
            // to false.
            migrationBuilder.DropColumn(
                name: "SandboxMi",
                schema: "restoran",
                table: "PazarYeriAyarlari");
        }
    }
}
