/*
 * Creates the AramaAyar table in the restoran schema, keyed on Id and indexed on its two row-state
 * flags, using PostgreSQL column types. Up builds the table before its index, and Down undoes both
 * by dropping the table.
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
    [Migration("20261017021848_AramaAyari")]
    public partial class AramaAyari : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Id has no database default, so every insert must supply its own uuid. GizliAnahtar is
            // capped at 64 characters and RowUpdatedDate is the only nullable column.
            migrationBuilder.CreateTable(
                name: "AramaAyar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Etkin = table.Column<bool>(type: "boolean", nullable: false),
                    GizliAnahtar = table.Column<string>(type: "character varying(64)", maxLength: 64, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // The key covers Id alone, so inserting a row whose Id already exists fails.
                    table.PrimaryKey("PK_AramaAyar", x => x.Id);
                });

            // The index must follow CreateTable because it names that table's columns. RowIsActive
            // leads, so filters on RowIsActive, alone or together with RowIsDeleted, can use it.
            migrationBuilder.CreateIndex(
                name: "IX_AramaAyar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "AramaAyar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also drops its primary key and index, so neither needs its own
            // drop step. Every stored row is lost.
            migrationBuilder.DropTable(
                name: "AramaAyar",
                schema: "restoran");
        }
    }
}
