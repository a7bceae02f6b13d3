/*
 * Adds PostgreSQL storage in the restoran schema for per-staff notifications and per-type push
 * preferences, both tied to existing Personeller rows. Up creates the two tables with their
 * primary and foreign keys, then adds indexes, which can only be created after the tables they
 * cover exist. Down drops both tables, which also removes their indexes and foreign keys, and
 * leaves Personeller untouched.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Contexts.RestoranDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20261111025134_PersonelBildirimGunlugu")]
    public partial class PersonelBildirimGunlugu : Migration
    {
        /// <summary>
        /// Each table gets the same four Row columns: a required creation timestamp, an optional
        /// update timestamp, and two required flags, RowIsActive and RowIsDeleted, which later
        /// indexes pair up. The timestamps store no time zone offset.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Veri is the only nullable text column here. Tur, Baslik and Govde are required and
            // capped at 60, 200 and 1000 characters, so PostgreSQL rejects longer values on write.
            migrationBuilder.CreateTable(
                name: "PersonelBildirimleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    Tur = table.Column<string>(type: "character varying(60)", maxLength: 60, nullable: false),
                    Baslik = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: false),
                    Govde = table.Column<string>(type: "character varying(1000)", maxLength: 1000, nullable: false),
                    Veri = table.Column<string>(type: "character varying(4000)", maxLength: 4000, nullable: true),
                    OkunduMu = table.Column<bool>(type: "boolean", nullable: false),
                    PushGonderildiMi = table.Column<bool>(type: "boolean", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PersonelBildirimleri", x => x.Id);
                    // With cascade, deleting a Personeller row also deletes its notifications.
                    // Setting RowIsDeleted is only an update, so it triggers nothing here.
                    table.ForeignKey(
                        name: "FK_PersonelBildirimleri_Personeller_PersonelId",
                        column: x => x.PersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // The preference table has no key to the notification table. The two share only the
            // PersonelId and Tur columns.
            migrationBuilder.CreateTable(
                name: "PersonelBildirimTercihleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    Tur = table.Column<string>(type: "character varying(60)", maxLength: 60, nullable: false),
                    PushAcik = table.Column<bool>(type: "boolean", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PersonelBildirimTercihleri", x => x.Id);
                    // Deleting a Personeller row likewise deletes all of its preference rows.
                    table.ForeignKey(
                        name: "FK_PersonelBildirimTercihleri_Personeller_PersonelId",
                        column: x => x.PersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Serves queries for one staff member's notifications filtered or ordered by
            // RowCreatedDate. Because PersonelId leads, it also covers lookups by PersonelId
            // alone, such as the check made when a cascade delete runs.
            migrationBuilder.CreateIndex(
                name: "IX_PersonelBildirimleri_PersonelId_RowCreatedDate",
                schema: "restoran",
                table: "PersonelBildirimleri",
                columns: new[] { "PersonelId", "RowCreatedDate" });

            // Indexes the two flag columns together, for filters that combine RowIsActive and
            // RowIsDeleted.
            migrationBuilder.CreateIndex(
                name: "IX_PersonelBildirimleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "PersonelBildirimleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_PersonelBildirimTercihleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "PersonelBildirimTercihleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Being unique on PersonelId and Tur, this allows at most one preference row per staff
            // member and Tur. The index has no filter, so a row with RowIsDeleted set still blocks
            // inserting another row with the same pair.
            migrationBuilder.CreateIndex(
                name: "IX_PersonelBildirimTercihleri_PersonelId_Tur",
                schema: "restoran",
                table: "PersonelBildirimTercihleri",
                columns: new[] { "PersonelId", "Tur" },
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Neither table references the other, so these two drops can run in either order. All
            // rows in both tables are lost.
            migrationBuilder.DropTable(
                name: "PersonelBildirimleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "PersonelBildirimTercihleri",
                schema: "restoran");
        }
    }
}
