/*
 * An EF Core migration that adds seven payment-integration columns to the restoran.OdemeTipleri
 * table and removes them again on rollback. The column types are PostgreSQL types. Five columns
 * are nullable strings with length caps. Two are non-nullable (EntegrasyonluMu and Tur), so they
 * carry defaults that fill rows already in the table.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class OdemeTipiEntegrasyonAlanlari : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The three Api columns are nullable, so existing rows need no value and stay NULL;
            // each holds at most 255 characters.
            migrationBuilder.AddColumn<string>(
                name: "ApiAdresi",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(255)",
                maxLength: 255,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ApiAnahtari",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(255)",
                maxLength: 255,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ApiSifresi",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(255)",
                maxLength: 255,
                nullable: true);

            // A non-nullable column added to a table that may already hold rows needs a default
            // for those rows; here every existing row gets false.
            migrationBuilder.AddColumn<bool>(
                name: "EntegrasyonluMu",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // Nullable like the Api columns, but capped tighter at 75 characters; TerminalNo below
            // is capped at 50.
            migrationBuilder.AddColumn<string>(
                name: "SaglayiciAdi",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(75)",
                maxLength: 75,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "TerminalNo",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(50)",
                maxLength: 50,
                nullable: true);

            // unicode: false sets the model's Unicode flag, while the explicit store type stays
            // character varying(40). Because the column is non-nullable, existing rows receive the
            // defaultValue given here.
            migrationBuilder.AddColumn<string>(
                name: "Tur",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(40)",
                unicode: false,
                maxLength: 40,
                nullable: false,
                defaultValue: "");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down drops exactly the seven columns Up adds, so rolling back also discards any
            // values stored in them.
            migrationBuilder.DropColumn(
                name: "ApiAdresi",
                schema: "restoran",
                table: "OdemeTipleri");

            migrationBuilder.DropColumn(
                name: "ApiAnahtari",
                schema: "restoran",
                table: "OdemeTipleri");

            migrationBuilder.DropColumn(
                name: "ApiSifresi",
                schema: "restoran",
                table: "OdemeTipleri");

            migrationBuilder.DropColumn(
                name: "EntegrasyonluMu",
                schema: "restoran",
                table: "OdemeTipleri");

            migrationBuilder.DropColumn(
                name: "SaglayiciAdi",
                schema: "restoran",
                table: "OdemeTipleri");

            migrationBuilder.DropColumn(
                name: "TerminalNo",
                schema: "restoran",
                table: "OdemeTipleri");

            migrationBuilder.DropColumn(
                name: "Tur",
                schema: "restoran",
                table: "OdemeTipleri");
        }
    }
}
