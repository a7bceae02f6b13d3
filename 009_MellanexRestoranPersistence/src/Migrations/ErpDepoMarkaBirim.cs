/*
 * Adds three tables to the "restoran" schema (Depolar, Markalar and OlcuBirimleri) and drops them
 * again when rolled back. Up creates every table first and then its indexes, because an index can
 * only be built on a table that already exists. All three tables share one layout: a uuid Id as
 * primary key, a required Ad, optional text fields, and the RowCreatedDate, RowUpdatedDate,
 * RowIsActive and RowIsDeleted columns. Down removes the three tables.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ErpDepoMarkaBirim : Migration
    {
        /// <summary>
        /// Runs when the migration is applied. The CreateTable calls must come before the
        /// CreateIndex calls that refer to their tables.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // SubeId is required but gets no foreign key constraint in this migration. The length
            // limits are enforced by PostgreSQL, so a 101-character Ad makes the insert fail
            // instead of being cut short.
            migrationBuilder.CreateTable(
                name: "Depolar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    Kod = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: true),
                    Adres = table.Column<string>(type: "character varying(255)", maxLength: 255, nullable: true),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // No default value is declared for Id, so every insert must supply the Guid
                    // itself.
                    table.PrimaryKey("PK_Depolar", x => x.Id);
                });

            // Markalar has the same layout as Depolar without SubeId, Kod and Adres; only Ad is
            // required among its text columns.
            migrationBuilder.CreateTable(
                name: "Markalar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Markalar", x => x.Id);
                });

            // OlcuBirimleri has a shorter Ad limit (60) and an optional Kisaltma of at most 10
            // characters.
            migrationBuilder.CreateTable(
                name: "OlcuBirimleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(60)", maxLength: 60, nullable: false),
                    Kisaltma = table.Column<string>(type: "character varying(10)", maxLength: 10, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OlcuBirimleri", x => x.Id);
                });

            // Covers queries that filter on the active and deleted flags. Each of the three tables
            // gets the same pair index.
            migrationBuilder.CreateIndex(
                name: "IX_Depolar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Depolar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // The index is not unique, so two Depolar rows with the same SubeId and Ad are
            // allowed. Because SubeId comes first, lookups by SubeId alone can also use this
            // index.
            migrationBuilder.CreateIndex(
                name: "IX_Depolar_SubeId_Ad",
                schema: "restoran",
                table: "Depolar",
                columns: new[] { "SubeId", "Ad" });

            // A plain, non-unique index, so duplicate brand names are accepted by the database.
            migrationBuilder.CreateIndex(
                name: "IX_Markalar_Ad",
                schema: "restoran",
                table: "Markalar",
                column: "Ad");

            migrationBuilder.CreateIndex(
                name: "IX_Markalar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Markalar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Also non-unique, so two OlcuBirimleri rows may share the same Ad.
            migrationBuilder.CreateIndex(
                name: "IX_OlcuBirimleri_Ad",
                schema: "restoran",
                table: "OlcuBirimleri",
                column: "Ad");

            migrationBuilder.CreateIndex(
                name: "IX_OlcuBirimleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "OlcuBirimleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // PostgreSQL drops a table's indexes along with the table, so Down needs no DropIndex
            // calls. No foreign keys link these three tables, so the order of the drops does not
            // matter.
            migrationBuilder.DropTable(
                name: "Depolar",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Markalar",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "OlcuBirimleri",
                schema: "restoran");
        }
    }
}
