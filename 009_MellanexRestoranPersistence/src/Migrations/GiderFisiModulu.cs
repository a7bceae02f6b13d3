/*
 * Adds the GiderFisleri table to the restoran schema using PostgreSQL column types, linked by
 * foreign keys to Cariler, GiderTurleri and MasrafMerkezleri, and removes it again on rollback. Up
 * first creates the table with its primary key and constraints, then adds five indexes on top of
 * it. The three referenced tables must already exist when Up runs. Down drops only this table.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class GiderFisiModulu : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // CariId and MasrafMerkeziId are nullable, so those links are optional, while
            // GiderTuruId is required; SubeId has no foreign key. Tutar and KdvOrani use
            // numeric(14,2), so they hold at most 12 digits before the point and 2 after, and
            // PostgreSQL rounds extra decimals on store, e.g. 10.456 becomes 10.46.
            migrationBuilder.CreateTable(
                name: "GiderFisleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    GiderTuruId = table.Column<Guid>(type: "uuid", nullable: false),
                    MasrafMerkeziId = table.Column<Guid>(type: "uuid", nullable: true),
                    CariId = table.Column<Guid>(type: "uuid", nullable: true),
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
                    table.PrimaryKey("PK_GiderFisleri", x => x.Id);
                    // Restrict makes deleting a Cariler row that any receipt still references
                    // fail, instead of cascading or clearing CariId; the other two keys behave the
                    // same way.
                    table.ForeignKey(
                        name: "FK_GiderFisleri_Cariler_CariId",
                        column: x => x.CariId,
                        principalSchema: "restoran",
                        principalTable: "Cariler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_GiderFisleri_GiderTurleri_GiderTuruId",
                        column: x => x.GiderTuruId,
                        principalSchema: "restoran",
                        principalTable: "GiderTurleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_GiderFisleri_MasrafMerkezleri_MasrafMerkeziId",
                        column: x => x.MasrafMerkeziId,
                        principalSchema: "restoran",
                        principalTable: "MasrafMerkezleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Each foreign-key column gets its own index, which serves joins and the lookup
            // PostgreSQL runs when a parent row is deleted under Restrict.
            migrationBuilder.CreateIndex(
                name: "IX_GiderFisleri_CariId",
                schema: "restoran",
                table: "GiderFisleri",
                column: "CariId");

            migrationBuilder.CreateIndex(
                name: "IX_GiderFisleri_GiderTuruId",
                schema: "restoran",
                table: "GiderFisleri",
                column: "GiderTuruId");

            migrationBuilder.CreateIndex(
                name: "IX_GiderFisleri_MasrafMerkeziId",
                schema: "restoran",
                table: "GiderFisleri",
                column: "MasrafMerkeziId");

            // The composite index on the two row flags supports filtering by active and deleted
            // state.
            migrationBuilder.CreateIndex(
                name: "IX_GiderFisleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "GiderFisleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Column order matters here: the index serves queries on one SubeId narrowed or sorted
            // by Tarih, but not queries on Tarih alone.
            migrationBuilder.CreateIndex(
                name: "IX_GiderFisleri_SubeId_Tarih",
                schema: "restoran",
                table: "GiderFisleri",
                columns: new[] { "SubeId", "Tarih" });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its indexes, its foreign keys and every stored row,
            // while the referenced tables stay untouched.
            migrationBuilder.DropTable(name: "GiderFisleri", schema: "restoran");
        }
    }
}
