/*
 * Adds eleven columns to restoran."QrMenuAyarlari" and then overwrites the placeholder values that
 * existing rows received. Up first runs every AddColumn call. It then runs one SQL batch that
 * depends on those columns already existing. Down drops the same eleven columns and restores no
 * data.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class QrMenuSiparisAyarlari : Migration
    {
        /// <summary>
        /// This batch runs three UPDATE statements. An empty or null SiparisModu becomes
        /// 'SadeceMenu'. A KonumToleransMetre of zero or less becomes 200, and a KonumDogrulukMetre
        /// of zero or less becomes 80. AddColumn fills existing rows with "" and 0, so every row
        /// present when Up runs is rewritten this way. Rows that already hold a non-empty mode or
        /// positive metres are left as they are.
        /// </summary>
        private const string MevcutAyarlaraVarsayilanYaz = @"UPDATE restoran.""QrMenuAyarlari""
SET ""SiparisModu"" = 'SadeceMenu'
WHERE ""SiparisModu"" IS NULL OR ""SiparisModu"" = '';

UPDATE restoran.""QrMenuAyarlari""
SET ""KonumToleransMetre"" = 200
WHERE ""KonumToleransMetre"" <= 0;

UPDATE restoran.""QrMenuAyarlari""
SET ""KonumDogrulukMetre"" = 80
WHERE ""KonumDogrulukMetre"" <= 0;";

        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<double>(
                name: "Boylam",
                schema: "restoran",
                table: "QrMenuAyarlari",
                type: "double precision",
                nullable: true);

            // This is a non-nullable numeric with no precision. Existing rows get 0, and the SQL
            // batch does not rewrite it.
            migrationBuilder.AddColumn<decimal>(
                name: "EnAzSepetTutari",
                schema: "restoran",
                table: "QrMenuAyarlari",
                type: "numeric",
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<double>(
                name: "Enlem",
                schema: "restoran",
                table: "QrMenuAyarlari",
                type: "double precision",
                nullable: true);

            // The default of 0 only satisfies NOT NULL for rows that already exist. For example, a
            // row gets 0 here, and the batch then matches it through "<= 0" and writes 80.
            migrationBuilder.AddColumn<int>(
                name: "KonumDogrulukMetre",
                schema: "restoran",
                table: "QrMenuAyarlari",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            // As with KonumDogrulukMetre, the 0 placed here is replaced with 200 by the batch.
            migrationBuilder.AddColumn<int>(
                name: "KonumToleransMetre",
                schema: "restoran",
                table: "QrMenuAyarlari",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<bool>(
                name: "PaketSiparisAcik",
                schema: "restoran",
                table: "QrMenuAyarlari",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<string>(
                name: "PaketTelefonu",
                schema: "restoran",
                table: "QrMenuAyarlari",
                type: "text",
                nullable: true);

            // The empty-string default satisfies NOT NULL for existing rows, and the batch later
            // turns that "" into 'SadeceMenu'. The database keeps "" as the column default, so
            // rows inserted afterwards without a value get "" and are not rewritten.
            migrationBuilder.AddColumn<string>(
                name: "SiparisModu",
                schema: "restoran",
                table: "QrMenuAyarlari",
                type: "character varying(40)",
                maxLength: 40,
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "WifiAdi",
                schema: "restoran",
                table: "QrMenuAyarlari",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "WifiPaylasilsin",
                schema: "restoran",
                table: "QrMenuAyarlari",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<string>(
                name: "WifiSifresi",
                schema: "restoran",
                table: "QrMenuAyarlari",
                type: "text",
                nullable: true);

            // This call must stay after the AddColumn calls. The UPDATE statements name the new
            // columns and would fail if they ran before those columns exist.
            migrationBuilder.Sql(MevcutAyarlaraVarsayilanYaz);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping these columns discards their values, including the ones written by the SQL
            // batch. Applying Up again re-creates the columns with placeholder values and rewrites
            // the defaults.
            migrationBuilder.DropColumn(
                name: "Boylam",
                schema: "restoran",
                table: "QrMenuAyarlari");

            migrationBuilder.DropColumn(
                name: "EnAzSepetTutari",
                schema: "restoran",
                table: "QrMenuAyarlari");

            migrationBuilder.DropColumn(
                name: "Enlem",
                schema: "restoran",
                table: "QrMenuAyarlari");

            migrationBuilder.DropColumn(
                name: "KonumDogrulukMetre",
                schema: "restoran",
                table: "QrMenuAyarlari");

            migrationBuilder.DropColumn(
                name: "KonumToleransMetre",
                schema: "restoran",
                table: "QrMenuAyarlari");

            migrationBuilder.DropColumn(
                name: "PaketSiparisAcik",
                schema: "restoran",
                table: "QrMenuAyarlari");

            migrationBuilder.DropColumn(
                name: "PaketTelefonu",
                schema: "restoran",
                table: "QrMenuAyarlari");

            migrationBuilder.DropColumn(
                name: "SiparisModu",
                schema: "restoran",
                table: "QrMenuAyarlari");

            migrationBuilder.DropColumn(
                name: "WifiAdi",
                schema: "restoran",
                table: "QrMenuAyarlari");

            migrationBuilder.DropColumn(
                name: "WifiPaylasilsin",
                schema: "restoran",
                table: "QrMenuAyarlari");

            migrationBuilder.DropColumn(
                name: "WifiSifresi",
                schema: "restoran",
                table: "QrMenuAyarlari");
        }
    }
}
