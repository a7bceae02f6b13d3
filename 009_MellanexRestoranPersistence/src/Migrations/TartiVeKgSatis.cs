/*
 * Adds weighed (kilogram) sales support to the schema. Up adds a sale unit column and a scale PLU
 * column to Urunler, and creates the TartiAyarlari table with its indexes. Down undoes the same
 * steps in reverse. The partial class's designer half binds the migration to RestoranDbContext and
 * holds the model it produces.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class TartiVeKgSatis : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is NOT NULL on a table that may already hold rows, so each existing
            // product is given an empty string. Without a default value, adding the column would
            // fail on non-empty tables.
            migrationBuilder.AddColumn<string>(
                name: "SatisBirimi",
                schema: "restoran",
                table: "Urunler",
                type: "character varying(40)",
                unicode: false,
                maxLength: 40,
                nullable: false,
                defaultValue: "");

            // This column is nullable, so existing products simply get NULL and no default is
            // needed.
            migrationBuilder.AddColumn<string>(
                name: "TartiPlu",
                schema: "restoran",
                table: "Urunler",
                type: "character varying(10)",
                maxLength: 10,
                nullable: true);

            // Id has no database default. The model marks the Guid key as generated on add, so EF
            // Core supplies it when inserting.
            migrationBuilder.CreateTable(
                name: "TartiAyarlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(75)", maxLength: 75, nullable: false),
                    Marka = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    AgirlikOneki = table.Column<string>(type: "character varying(3)", maxLength: 3, nullable: false),
                    FiyatOneki = table.Column<string>(type: "character varying(3)", maxLength: 3, nullable: false),
                    PluHaneSayisi = table.Column<short>(type: "smallint", nullable: false),
                    VeriHaneSayisi = table.Column<short>(type: "smallint", nullable: false),
                    AgirlikBoleni = table.Column<int>(type: "integer", nullable: false),
                    FiyatBoleni = table.Column<int>(type: "integer", nullable: false),
                    Adres = table.Column<string>(type: "character varying(120)", maxLength: 120, nullable: true),
                    Port = table.Column<int>(type: "integer", nullable: false),
                    VarsayilanMi = table.Column<bool>(type: "boolean", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // This primary key is the table's only constraint; nothing else references the
                    // table.
                    table.PrimaryKey("PK_TartiAyarlari", x => x.Id);
                });

            // The filter keeps NULL rows out of the index. Any number of products can have no PLU,
            // but two products with the same PLU string would conflict.
            migrationBuilder.CreateIndex(
                name: "IX_Urunler_TartiPlu",
                schema: "restoran",
                table: "Urunler",
                column: "TartiPlu",
                unique: true,
                filter: "\"TartiPlu\" IS NOT NULL");

            // The index has no soft-delete filter, so a deleted scale setting still holds its
            // name.
            migrationBuilder.CreateIndex(
                name: "IX_TartiAyarlari_Ad",
                schema: "restoran",
                table: "TartiAyarlari",
                column: "Ad",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_TartiAyarlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "TartiAyarlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes both of its indexes, so they need no separate
            // DropIndex calls.
            migrationBuilder.DropTable(
                name: "TartiAyarlari",
                schema: "restoran");

            // The index is dropped first, while its TartiPlu column still exists.
            migrationBuilder.DropIndex(
                name: "IX_Urunler_TartiPlu",
                schema: "restoran",
                table: "Urunler");

            // Dropping the column discards its stored values. Running Up again refills every row
            // with an empty string.
            migrationBuilder.DropColumn(
                name: "SatisBirimi",
                schema: "restoran",
                table: "Urunler");

            migrationBuilder.DropColumn(
                name: "TartiPlu",
                schema: "restoran",
                table: "Urunler");
        }
    }
}
