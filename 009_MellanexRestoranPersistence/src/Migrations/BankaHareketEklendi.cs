/*
 * Adds the BankaHareketleri table to the restoran PostgreSQL schema as an EF Core migration. Up
 * creates the table, its two foreign keys and four indexes. Down drops the table, which takes
 * those keys and indexes with it. The Bankalar and Cariler tables must already exist in the same
 * schema before Up runs.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class BankaHareketEklendi : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Tutar is numeric(14,2), so it holds up to 12 digits before the point and two after
            // (largest 999999999999.99). PostgreSQL rounds extra decimals. The timestamp columns
            // store no time zone offset.
            migrationBuilder.CreateTable(
                name: "BankaHareketleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    BankaId = table.Column<Guid>(type: "uuid", nullable: false),
                    CariId = table.Column<Guid>(type: "uuid", nullable: true),
                    Tur = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Tarih = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    Tutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    DekontNo = table.Column<string>(type: "character varying(40)", maxLength: 40, nullable: true),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // The uuid key has no database default here, so every insert must supply Id.
                    table.PrimaryKey("PK_BankaHareketleri", x => x.Id);
                    // With Restrict, deleting a Bankalar row that any row here still references
                    // fails instead of cascading.
                    table.ForeignKey(
                        name: "FK_BankaHareketleri_Bankalar_BankaId",
                        column: x => x.BankaId,
                        principalSchema: "restoran",
                        principalTable: "Bankalar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // CariId is nullable, so rows without it skip this check. A set value must
                    // match an existing Cariler Id.
                    table.ForeignKey(
                        name: "FK_BankaHareketleri_Cariler_CariId",
                        column: x => x.CariId,
                        principalSchema: "restoran",
                        principalTable: "Cariler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Speeds joins on BankaId and the Restrict check when a Bankalar row is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_BankaHareketleri_BankaId",
                schema: "restoran",
                table: "BankaHareketleri",
                column: "BankaId");

            migrationBuilder.CreateIndex(
                name: "IX_BankaHareketleri_CariId",
                schema: "restoran",
                table: "BankaHareketleri",
                column: "CariId");

            // Serves filters on RowIsActive alone or on both flags together.
            migrationBuilder.CreateIndex(
                name: "IX_BankaHareketleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "BankaHareketleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Serves filters on SubeId, on SubeId plus BankaId, or on both with a Tarih range. It
            // does not serve BankaId alone, which the index above covers.
            migrationBuilder.CreateIndex(
                name: "IX_BankaHareketleri_SubeId_BankaId_Tarih",
                schema: "restoran",
                table: "BankaHareketleri",
                columns: new[] { "SubeId", "BankaId", "Tarih" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Also discards every row stored in the table.
            migrationBuilder.DropTable(
                name: "BankaHareketleri",
                schema: "restoran");
        }
    }
}
