/*
 * Up adds two non-null boolean flags to restoran.Urunler and creates KomboBilesenleri, a table
 * that links a combo product to each of its component products with a quantity and soft-delete
 * flags. Both foreign keys in that table point back to Urunler.Id. Down removes the table first
 * and then the two flag columns, which returns the schema to its earlier shape.
 */
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations;

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

/// <inheritdoc />
[DbContext(typeof(RestoranDbContext))]
[Migration("20261030033527_KomboMenu")]
public partial class KomboMenu : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The column is non-nullable, so the default of false is what fills every existing Urunler
        // row when the column is added.
        migrationBuilder.AddColumn<bool>(
                name: "KomboMu",
                schema: "restoran",
                table: "Urunler",
                type: "boolean",
                nullable: false,
                defaultValue: false);

        migrationBuilder.AddColumn<bool>(
                name: "MenuOnerisiGoster",
                schema: "restoran",
                table: "Urunler",
                type: "boolean",
                nullable: false,
                defaultValue: false);

        // Adet is numeric(12,3), which allows up to nine integer digits and three decimals, for
        // example 2 or 0.250 of a component.
        migrationBuilder.CreateTable(
            name: "KomboBilesenleri",
            schema: "restoran",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "uuid", nullable: false),
                KomboUrunId = table.Column<Guid>(type: "uuid", nullable: false),
                BilesenUrunId = table.Column<Guid>(type: "uuid", nullable: false),
                Adet = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_KomboBilesenleri", x => x.Id);
                // With Restrict, a product cannot be deleted while any row still lists it as a
                // component.
                table.ForeignKey(
                        name: "FK_KomboBilesenleri_Urunler_BilesenUrunId",
                        column: x => x.BilesenUrunId,
                        principalSchema: "restoran",
                        principalTable: "Urunler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                // With Cascade, deleting the combo product also deletes all of its component rows.
                table.ForeignKey(
                        name: "FK_KomboBilesenleri_Urunler_KomboUrunId",
                        column: x => x.KomboUrunId,
                        principalSchema: "restoran",
                        principalTable: "Urunler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
            });

        // This index serves lookups of which combos use a given component. KomboUrunId needs no
        // separate index because it leads the unique index below.
        migrationBuilder.CreateIndex(
                name: "IX_KomboBilesenleri_BilesenUrunId",
                schema: "restoran",
                table: "KomboBilesenleri",
                column: "BilesenUrunId");

        // The filter limits uniqueness to rows that are not soft-deleted. A combo can therefore
        // list a component only once while active, but the same pair can be added again after the
        // earlier row is soft-deleted.
        migrationBuilder.CreateIndex(
                name: "IX_KomboBilesenleri_KomboUrunId_BilesenUrunId",
                schema: "restoran",
                table: "KomboBilesenleri",
                columns: new[] { "KomboUrunId", "BilesenUrunId" },
                unique: true,
                filter: "\"RowIsDeleted\" = false");

        migrationBuilder.CreateIndex(
                name: "IX_KomboBilesenleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "KomboBilesenleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Dropping the table also removes its indexes and foreign keys. Dropping the two columns
        // afterwards discards their stored values.
        migrationBuilder.DropTable(
            name: "KomboBilesenleri",
            schema: "restoran");

        migrationBuilder.DropColumn(
            name: "KomboMu",
            schema: "restoran",
            table: "Urunler");

        migrationBuilder.DropColumn(
            name: "MenuOnerisiGoster",
            schema: "restoran",
            table: "Urunler");
    }
}
