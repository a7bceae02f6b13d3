/*
 * Adds the service ticket table "ServisFisleri" to the "restoran" schema through an EF Core
 * migration bound to RestoranDbContext. Up creates the table with foreign keys to the existing
 * "Cariler" and "Personeller" tables, so those tables must already exist when it runs, and then
 * adds four indexes. Down drops the table again, which removes its rows too.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <summary>
    /// ServisFisiModulu
    /// </summary>
    /// <seealso cref="Microsoft.EntityFrameworkCore.Migrations.Migration" />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261023033400_ServisFisiModulu")]
    public partial class ServisFisiModulu : Migration
    {
        /// <summary>
        /// Up creates the table and its constraints first, then the indexes, since each CreateIndex
        /// needs the table to exist. Ucret as numeric(14,2) holds up to 12 integer digits and 2
        /// decimals, so 999999999999.99 is the largest value. The timestamp columns use "without
        /// time zone", so no offset is stored with them.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "ServisFisleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    CariId = table.Column<Guid>(type: "uuid", nullable: false),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: true),
                    Konu = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: false),
                    Ekipman = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: true),
                    ArizaAciklama = table.Column<string>(type: "character varying(1000)", maxLength: 1000, nullable: true),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    GelisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    TeslimTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Ucret = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ServisFisleri", x => x.Id);
                    // With Restrict, deleting a "Cariler" row that still has service tickets fails
                    // instead of cascading to them.
                    table.ForeignKey(
                        name: "FK_ServisFisleri_Cariler_CariId",
                        column: x => x.CariId,
                        principalSchema: "restoran",
                        principalTable: "Cariler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // PersonelId is nullable, so a ticket may have no staff member, and the
                    // constraint is not checked for null values. Deleting a "Personeller" row that
                    // a ticket still references is refused.
                    table.ForeignKey(
                        name: "FK_ServisFisleri_Personeller_PersonelId",
                        column: x => x.PersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Indexing the foreign key column speeds up joins on CariId and the lookup the
            // Restrict check makes when a principal row is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_ServisFisleri_CariId",
                schema: "restoran",
                table: "ServisFisleri",
                column: "CariId");

            migrationBuilder.CreateIndex(
                name: "IX_ServisFisleri_PersonelId",
                schema: "restoran",
                table: "ServisFisleri",
                column: "PersonelId");

            // This composite index covers queries that filter on the RowIsActive and RowIsDeleted
            // flags together.
            migrationBuilder.CreateIndex(
                name: "IX_ServisFisleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "ServisFisleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // SubeId comes first, so the index serves branch filters and date ranges within one
            // branch. A query on GelisTarihi alone cannot seek on it.
            migrationBuilder.CreateIndex(
                name: "IX_ServisFisleri_SubeId_GelisTarihi",
                schema: "restoran",
                table: "ServisFisleri",
                columns: new[] { "SubeId", "GelisTarihi" });
        }

        /// <summary>
        /// Dropping the table also removes its indexes and foreign keys, so Down needs no separate
        /// drop calls.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "ServisFisleri",
                schema: "restoran");
        }
    }
}
