/*
 * An EF Core migration that creates the GelirFisleri table in the restoran schema on PostgreSQL
 * and drops it again on rollback. Up builds the table with its primary key, two optional foreign
 * keys to Cariler and Kasalar, and four indexes. Down removes the table. The Cariler and Kasalar
 * tables must already exist when Up runs, because the foreign keys point at them.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable


namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class GelirFisiModulu : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Tutar and KdvOrani use numeric(14,2), which keeps at most 12 digits before the point
            // and two after, so 999999999999.99 fits. A value with more integer digits is
            // rejected, and extra decimals are rounded by the database.
            migrationBuilder.CreateTable(
                name: "GelirFisleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    CariId = table.Column<Guid>(type: "uuid", nullable: true),
                    KasaId = table.Column<Guid>(type: "uuid", nullable: true),
                    Baslik = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: false),
                    Tarih = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    Tutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    KdvOrani = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    OdemeTipi = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    BelgeNo = table.Column<string>(type: "character varying(40)", maxLength: 40, nullable: true),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Id has no default value here, so every inserted row must carry its own Guid.
                    table.PrimaryKey("PK_GelirFisleri", x => x.Id);
                    // CariId is nullable, so a receipt may have no Cariler row. Restrict blocks
                    // deleting a Cariler row while any receipt still references it.
                    table.ForeignKey(
                        name: "FK_GelirFisleri_Cariler_CariId",
                        column: x => x.CariId,
                        principalSchema: "restoran",
                        principalTable: "Cariler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // KasaId follows the same rule: it is optional, and a referenced Kasalar row
                    // cannot be deleted.
                    table.ForeignKey(
                        name: "FK_GelirFisleri_Kasalar_KasaId",
                        column: x => x.KasaId,
                        principalSchema: "restoran",
                        principalTable: "Kasalar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // This indexes the foreign key column, which speeds up joins and the Restrict check on
            // delete.
            migrationBuilder.CreateIndex(
                name: "IX_GelirFisleri_CariId",
                schema: "restoran",
                table: "GelirFisleri",
                column: "CariId");

            migrationBuilder.CreateIndex(
                name: "IX_GelirFisleri_KasaId",
                schema: "restoran",
                table: "GelirFisleri",
                column: "KasaId");

            // This composite index serves filters on both row flags together.
            migrationBuilder.CreateIndex(
                name: "IX_GelirFisleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "GelirFisleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // SubeId leads this index, so it serves a date-range query within one branch. It
            // serves a filter on Tarih alone poorly.
            migrationBuilder.CreateIndex(
                name: "IX_GelirFisleri_SubeId_Tarih",
                schema: "restoran",
                table: "GelirFisleri",
                columns: new[] { "SubeId", "Tarih" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also deletes all its rows, indexes and foreign keys.
            migrationBuilder.DropTable(
                name: "GelirFisleri",
                schema: "restoran");
        }
    }
}
