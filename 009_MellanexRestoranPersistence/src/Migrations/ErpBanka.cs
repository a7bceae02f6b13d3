/*
 * Adds a bank-account table to the restoran schema when the migration is applied and removes it
 * when it is rolled back. Up creates the table with its primary key and then two indexes on the
 * new columns. Down drops the table, which takes the key, the indexes and all stored rows with it.
 * The uuid and timestamp column types are PostgreSQL types, so the migration targets a PostgreSQL
 * database.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261018214816_ErpBanka")]
    /// <inheritdoc />
    public partial class ErpBanka : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Id has no database default, so every insert must supply the Guid. DovizKodu is
            // required and capped at 3 characters, and AcilisBakiyesi at numeric(14,2) holds up to 12
            // integer digits, e.g. 999999999999.99.
            migrationBuilder.CreateTable(
                name: "Bankalar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    BankaAdi = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    Sube = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    HesapNo = table.Column<string>(type: "character varying(40)", maxLength: 40, nullable: true),
                    Iban = table.Column<string>(type: "character varying(34)", maxLength: 34, nullable: true),
                    DovizKodu = table.Column<string>(type: "character varying(3)", maxLength: 3, nullable: false),
                    AcilisBakiyesi = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // The key covers Id only, and no foreign key is declared, so the database does
                    // not check SubeId against any other table.
                    table.PrimaryKey("PK_Bankalar", x => x.Id);
                });

            // RowIsActive leads this composite index, so it serves filters on both flags together,
            // such as active and not-deleted rows. A filter on RowIsDeleted alone cannot use it as
            // a leading-column lookup.
            migrationBuilder.CreateIndex(
                name: "IX_Bankalar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Bankalar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // The index is not unique, so one SubeId may hold two banks with the same Ad. It
            // serves lookups by SubeId alone or by SubeId and Ad together.
            migrationBuilder.CreateIndex(
                name: "IX_Bankalar_SubeId_Ad",
                schema: "restoran",
                table: "Bankalar",
                columns: new[] { "SubeId", "Ad" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its primary key and both indexes, so Down needs no
            // DropIndex calls. Any rows in the table are lost.
            migrationBuilder.DropTable(
                name: "Bankalar",
                schema: "restoran");
        }
    }
}
