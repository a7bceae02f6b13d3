/*
 * Adds optional customer name, address and phone columns to the restoran.Adisyonlar table and
 * indexes the phone column; Down removes the index first, then the three columns, so it undoes Up
 * in reverse order.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class PaketMusteriBilgisi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // All three columns are nullable, so existing rows need no value and keep NULL. The
            // lengths of 150, 500 and 20 match the model snapshot.
            migrationBuilder.AddColumn<string>(
                name: "MusteriAdi",
                schema: "restoran",
                table: "Adisyonlar",
                type: "character varying(150)",
                maxLength: 150,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "MusteriAdres",
                schema: "restoran",
                table: "Adisyonlar",
                type: "character varying(500)",
                maxLength: 500,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "MusteriTelefon",
                schema: "restoran",
                table: "Adisyonlar",
                type: "character varying(20)",
                maxLength: 20,
                nullable: true);

            // The index is not unique, so several rows may share the same MusteriTelefon value,
            // and rows where it is NULL are allowed.
            migrationBuilder.CreateIndex(
                name: "IX_Adisyonlar_MusteriTelefon",
                schema: "restoran",
                table: "Adisyonlar",
                column: "MusteriTelefon");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The index is dropped before the MusteriTelefon column it covers, which is removed at
            // the end.
            migrationBuilder.DropIndex(
                name: "IX_Adisyonlar_MusteriTelefon",
                schema: "restoran",
                table: "Adisyonlar");

            migrationBuilder.DropColumn(
                name: "MusteriAdi",
                schema: "restoran",
                table: "Adisyonlar");

            migrationBuilder.DropColumn(
                name: "MusteriAdres",
                schema: "restoran",
                table: "Adisyonlar");

            migrationBuilder.DropColumn(
                name: "MusteriTelefon",
                schema: "restoran",
                table: "Adisyonlar");
        }
    }
}
