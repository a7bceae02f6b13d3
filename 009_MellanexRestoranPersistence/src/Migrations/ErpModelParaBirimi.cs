/*
 * Adds two tables to the "restoran" PostgreSQL schema and removes them again: Up creates a
 * currency table (ParaBirimleri) and a model table (Modeller) whose rows point at an existing
 * Markalar table, then adds lookup indexes to both. Down drops both tables. Markalar must already
 * exist in the same schema before Up runs, because the foreign key references it. Both tables
 * carry the same audit columns: creation and update timestamps plus active and deleted flags. Each
 * table gets a composite index on the two flags.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ErpModelParaBirimi : Migration
    {
        /// <summary>
        /// The order matters: each table must exist before its indexes are created. Modeller can
        /// only be created once Markalar is present.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Kod is limited to 3 characters and Ad to 50. Simge may be null. Timestamps are
            // stored without time zone, so no offset is kept with the value.
            migrationBuilder.CreateTable(
                name: "ParaBirimleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Kod = table.Column<string>(type: "character varying(3)", maxLength: 3, nullable: false),
                    Ad = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: false),
                    Simge = table.Column<string>(type: "character varying(5)", maxLength: 5, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // The Guid key has no database default here, so every insert must supply Id.
                    table.PrimaryKey("PK_ParaBirimleri", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "Modeller",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    MarkaId = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    Kod = table.Column<string>(type: "character varying(30)", maxLength: 30, nullable: true),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Modeller", x => x.Id);
                    // With Restrict, deleting a Markalar row fails while any Modeller row still
                    // references it, whatever that row's RowIsDeleted value is.
                    table.ForeignKey(
                        name: "FK_Modeller_Markalar_MarkaId",
                        column: x => x.MarkaId,
                        principalSchema: "restoran",
                        principalTable: "Markalar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // This index is not unique, so two models of the same brand may share a name. MarkaId
            // is the leading column, so the index also covers lookups by brand alone.
            migrationBuilder.CreateIndex(
                name: "IX_Modeller_MarkaId_Ad",
                schema: "restoran",
                table: "Modeller",
                columns: new[] { "MarkaId", "Ad" });

            migrationBuilder.CreateIndex(
                name: "IX_Modeller_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Modeller",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // This index is not unique, so duplicate Kod values are accepted.
            migrationBuilder.CreateIndex(
                name: "IX_ParaBirimleri_Kod",
                schema: "restoran",
                table: "ParaBirimleri",
                column: "Kod");

            migrationBuilder.CreateIndex(
                name: "IX_ParaBirimleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "ParaBirimleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a table also removes its indexes and its foreign key. Markalar itself is
            // left untouched.
            migrationBuilder.DropTable(
                name: "Modeller",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "ParaBirimleri",
                schema: "restoran");
        }
    }
}
