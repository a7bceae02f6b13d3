/*
 * Entity Framework Core migration that adds the SecenekSablonlari table to the restoran schema
 * using PostgreSQL column types. Up builds the table and then its two indexes, which must follow
 * because they reference the table. Down reverses this by dropping the table.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261028005935_SecenekSablonu")]
    public partial class SecenekSablonu : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // No database default is set for Id, so each insert must supply its own Guid. Only
            // RowUpdatedDate may be null, and the timestamps store no time zone offset.
            migrationBuilder.CreateTable(
                name: "SecenekSablonlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    Icerik = table.Column<string>(type: "text", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SecenekSablonlari", x => x.Id);
                });

            // This index is not unique, so several rows may share the same Ad.
            migrationBuilder.CreateIndex(
                name: "IX_SecenekSablonlari_Ad",
                schema: "restoran",
                table: "SecenekSablonlari",
                column: "Ad");

            // RowIsActive comes first, so this index serves filters on RowIsActive alone or on
            // both flags, but not on RowIsDeleted alone.
            migrationBuilder.CreateIndex(
                name: "IX_SecenekSablonlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "SecenekSablonlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its indexes and every stored row, so rolling back
            // loses all template data.
            migrationBuilder.DropTable(
                name: "SecenekSablonlari",
                schema: "restoran");
        }
    }
}
