/*
 * An Entity Framework Core migration for PostgreSQL that widens the supplier table in the
 * "restoran" schema with tax, contact, address, bank, payment-term, opening-balance and note
 * columns, and adds a supplier payments table tied to both suppliers and staff. Up adds the eight
 * columns, then creates the payments table with its primary key, two foreign keys and three
 * indexes. Down reverses this: it drops the payments table, together with its keys and indexes,
 * and then drops the same eight columns.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260924083000_TedarikciHesabi")]
    public class TedarikciHesabi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The string columns added in Up are nullable, so existing supplier rows simply get
            // NULL and no default value is needed.
            migrationBuilder.AddColumn<string>(
                name: "VergiDairesi",
                schema: "restoran",
                table: "Tedarikciler",
                type: "character varying(150)",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "YetkiliKisi",
                schema: "restoran",
                table: "Tedarikciler",
                type: "character varying(150)",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Eposta",
                schema: "restoran",
                table: "Tedarikciler",
                type: "character varying(150)",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Adres",
                schema: "restoran",
                table: "Tedarikciler",
                type: "character varying(500)",
                nullable: true);

            // The length of 34 matches the longest account number the IBAN standard allows.
            migrationBuilder.AddColumn<string>(
                name: "Iban",
                schema: "restoran",
                table: "Tedarikciler",
                type: "character varying(34)",
                nullable: true);

            // The column is NOT NULL, so a default is required for rows that already exist.
            // Without it PostgreSQL would reject the ALTER on a non-empty table. Every existing
            // supplier starts with 0 here.
            migrationBuilder.AddColumn<int>(
                name: "VadeGunu",
                schema: "restoran",
                table: "Tedarikciler",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            // numeric(14,2) holds 12 digits before the point and 2 after, up to 999999999999.99.
            // Values with more decimals are rounded to two places. Existing suppliers get an
            // opening balance of 0.
            migrationBuilder.AddColumn<decimal>(
                name: "AcilisBakiyesi",
                schema: "restoran",
                table: "Tedarikciler",
                type: "numeric(14,2)",
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<string>(
                name: "Notlar",
                schema: "restoran",
                table: "Tedarikciler",
                type: "character varying(1000)",
                nullable: true);

            // OdemeTarihi is stored apart from RowCreatedDate, so the payment date can differ from
            // the time the row was written. All timestamps are "without time zone", so no offset
            // is kept, and callers must agree on which clock the values use.
            migrationBuilder.CreateTable(
                name: "TedarikciOdemeleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    TedarikciId = table.Column<Guid>(type: "uuid", nullable: false),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    Tutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(1000)", maxLength: 1000, nullable: true),
                    OdemeTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TedarikciOdemeleri", x => x.Id);
                    // With Restrict, the database refuses to delete a staff row while payment rows
                    // still point at it, rather than cascading the delete to those payments.
                    table.ForeignKey(
                        name: "FK_TedarikciOdemeleri_Personeller_PersonelId",
                        column: x => x.PersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Suppliers are protected the same way: a supplier with recorded payments
                    // cannot be deleted until its payments are removed.
                    table.ForeignKey(
                        name: "FK_TedarikciOdemeleri_Tedarikciler_TedarikciId",
                        column: x => x.TedarikciId,
                        principalSchema: "restoran",
                        principalTable: "Tedarikciler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // An index on the staff foreign key speeds up joins and the delete-time check that
            // Restrict performs on Personeller.
            migrationBuilder.CreateIndex(
                name: "IX_TedarikciOdemeleri_PersonelId",
                schema: "restoran",
                table: "TedarikciOdemeleri",
                column: "PersonelId");

            // A composite index on the two row-state flags supports queries that filter on both
            // flags together.
            migrationBuilder.CreateIndex(
                name: "IX_TedarikciOdemeleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "TedarikciOdemeleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // TedarikciId leads this index, so it also serves plain lookups by supplier and the
            // Restrict check on Tedarikciler. That is why no separate TedarikciId index is
            // created. The second column lets queries filter one supplier's payments by date, or
            // order them by date, without a sort.
            migrationBuilder.CreateIndex(
                name: "IX_TedarikciOdemeleri_TedarikciId_OdemeTarihi",
                schema: "restoran",
                table: "TedarikciOdemeleri",
                columns: new[] { "TedarikciId", "OdemeTarihi" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The drop removes all payment rows along with the table's keys and indexes, so
            // rolling back loses that data.
            migrationBuilder.DropTable(
                name: "TedarikciOdemeleri",
                schema: "restoran");

            // Dropping these columns discards their values. Reapplying Up afterwards brings them
            // back only as NULL, or as 0 for the two non-nullable columns.
            migrationBuilder.DropColumn(
                name: "VergiDairesi",
                schema: "restoran",
                table: "Tedarikciler");

            migrationBuilder.DropColumn(
                name: "YetkiliKisi",
                schema: "restoran",
                table: "Tedarikciler");

            migrationBuilder.DropColumn(
                name: "Eposta",
                schema: "restoran",
                table: "Tedarikciler");

            migrationBuilder.DropColumn(
                name: "Adres",
                schema: "restoran",
                table: "Tedarikciler");

            migrationBuilder.DropColumn(
                name: "Iban",
                schema: "restoran",
                table: "Tedarikciler");

            migrationBuilder.DropColumn(
                name: "VadeGunu",
                schema: "restoran",
                table: "Tedarikciler");

            migrationBuilder.DropColumn(
                name: "AcilisBakiyesi",
                schema: "restoran",
                table: "Tedarikciler");

            migrationBuilder.DropColumn(
                name: "Notlar",
                schema: "restoran",
                table: "Tedarikciler");
        }
    }
}
