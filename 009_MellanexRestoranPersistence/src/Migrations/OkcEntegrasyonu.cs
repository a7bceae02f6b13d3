/*
 * Schema migration that, in Up, adds a flag column to OdemeTipleri, six nullable text columns to
 * Odemeler, and a new OkcCihazlari table with two indexes. Down removes all of them again. It is
 * the other half of the partial class whose BuildTargetModel describes the model once these steps
 * have run. No data is copied between tables: existing rows only get a column default or null.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class OkcEntegrasyonu : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so the false default is what lets it be added to a table
            // that already has rows. Every existing payment type starts with the flag off.
            migrationBuilder.AddColumn<bool>(
                name: "OkcyeGonderilsinMi",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // Nullable with no length limit, so existing payments keep null here. The five columns
            // that follow have the same shape and match the unbounded text properties on Odeme in
            // the target model.
            migrationBuilder.AddColumn<string>(
                name: "OkcFisNo",
                schema: "restoran",
                table: "Odemeler",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "OkcIslemNo",
                schema: "restoran",
                table: "Odemeler",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "OkcKartMaskesi",
                schema: "restoran",
                table: "Odemeler",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "OkcOnayKodu",
                schema: "restoran",
                table: "Odemeler",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "OkcRrn",
                schema: "restoran",
                table: "Odemeler",
                type: "text",
                nullable: true);

            // The last of the six Odemeler columns. Like the others, a new payment may leave it
            // null.
            migrationBuilder.AddColumn<string>(
                name: "OkcTerminalSeriNo",
                schema: "restoran",
                table: "Odemeler",
                type: "text",
                nullable: true);

            // Id has no database default, so the Guid must come from the application side on
            // insert. SubeId is a plain uuid with no foreign key, so the database does not check
            // it against Subeler.
            migrationBuilder.CreateTable(
                name: "OkcCihazlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(75)", maxLength: 75, nullable: false),
                    CihazTipi = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Aktarim = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    KopruAdresi = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: true),
                    CihazAdresi = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    CihazPortu = table.Column<int>(type: "integer", nullable: false),
                    SeriPortu = table.Column<string>(type: "character varying(30)", maxLength: 30, nullable: true),
                    TerminalSeriNo = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: false),
                    Saglama = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Cerceveleme = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    UzunlukModu = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    ZamanAsimiMs = table.Column<int>(type: "integer", nullable: false),
                    VarsayilanMi = table.Column<bool>(type: "boolean", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Only the primary key is declared as a constraint. Required strings rely on
                    // NOT NULL, and their limits come from the varchar lengths.
                    table.PrimaryKey("PK_OkcCihazlari", x => x.Id);
                });

            // This is the same RowIsActive/RowIsDeleted pair index that the other soft-delete
            // tables in the target model carry.
            migrationBuilder.CreateIndex(
                name: "IX_OkcCihazlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "OkcCihazlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // The index has no filter on RowIsDeleted, so a soft-deleted device still blocks its
            // Ad within the same SubeId. The same Ad under two different SubeId values is allowed.
            migrationBuilder.CreateIndex(
                name: "IX_OkcCihazlari_SubeId_Ad",
                schema: "restoran",
                table: "OkcCihazlari",
                columns: new[] { "SubeId", "Ad" },
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down undoes Up. Dropping the table deletes every device row stored in it.
            migrationBuilder.DropTable(
                name: "OkcCihazlari",
                schema: "restoran");

            // If Up runs again, every payment type gets false, not the value it had before.
            migrationBuilder.DropColumn(
                name: "OkcyeGonderilsinMi",
                schema: "restoran",
                table: "OdemeTipleri");

            migrationBuilder.DropColumn(
                name: "OkcFisNo",
                schema: "restoran",
                table: "Odemeler");

            migrationBuilder.DropColumn(
                name: "OkcIslemNo",
                schema: "restoran",
                table: "Odemeler");

            migrationBuilder.DropColumn(
                name: "OkcKartMaskesi",
                schema: "restoran",
                table: "Odemeler");

            migrationBuilder.DropColumn(
                name: "OkcOnayKodu",
                schema: "restoran",
                table: "Odemeler");

            migrationBuilder.DropColumn(
                name: "OkcRrn",
                schema: "restoran",
                table: "Odemeler");

            // After this drop, Odemeler has the same set of columns as before Up, and any values
            // stored in the six columns are gone.
            migrationBuilder.DropColumn(
                name: "OkcTerminalSeriNo",
                schema: "restoran",
                table: "Odemeler");
        }
    }
}
