/*
 * Creates the CekSenetler table in the restoran schema with a foreign key to Cariler and three
 * indexes, and Down removes it again. Up builds the table first and its indexes after it, because
 * each index names that table.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Contexts.RestoranDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20261018215200_ErpCekSenet")]
    public partial class ErpCekSenet : Migration
    {
        /// <summary>
        /// The Cariler table in the restoran schema must already exist when this runs, or the
        /// foreign key cannot be created.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Tutar as numeric(14,2) holds up to 12 whole digits and 2 decimals, so
            // 999999999999.99 is the largest value. The timestamp columns keep no offset, so
            // callers must agree on one time zone.
            migrationBuilder.CreateTable(
                name: "CekSenetler",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    Tur = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Yon = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    CariId = table.Column<Guid>(type: "uuid", nullable: false),
                    Tutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    VadeTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    BankaAdi = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    SeriNo = table.Column<string>(type: "character varying(40)", maxLength: 40, nullable: true),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Id has no default value here, so every insert must supply its own Guid.
                    table.PrimaryKey("PK_CekSenetler", x => x.Id);
                    // With Restrict, deleting a Cariler row fails while any CekSenetler row still
                    // points to it through CariId.
                    table.ForeignKey(
                        name: "FK_CekSenetler_Cariler_CariId",
                        column: x => x.CariId,
                        principalSchema: "restoran",
                        principalTable: "Cariler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // This index speeds up finding the rows for a given CariId, which is also the check
            // Restrict runs on every Cariler delete.
            migrationBuilder.CreateIndex(
                name: "IX_CekSenetler_CariId",
                schema: "restoran",
                table: "CekSenetler",
                column: "CariId");

            // This composite index serves queries that filter on both the active and deleted flags
            // together.
            migrationBuilder.CreateIndex(
                name: "IX_CekSenetler_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "CekSenetler",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // SubeId leads this index, so it serves filters on SubeId alone or on SubeId with
            // Durum, but not on Durum alone.
            migrationBuilder.CreateIndex(
                name: "IX_CekSenetler_SubeId_Durum",
                schema: "restoran",
                table: "CekSenetler",
                columns: new[] { "SubeId", "Durum" });
        }

        /// <summary>
        /// Dropping the table also removes its indexes and foreign key, and every row in it is
        /// lost.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(name: "CekSenetler", schema: "restoran");
        }
    }
}
