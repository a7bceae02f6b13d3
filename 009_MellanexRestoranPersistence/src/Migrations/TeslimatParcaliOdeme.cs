/*
 * Entity Framework Core migration that creates the restoran.TeslimatOdemeleri table, where each
 * row records one amount paid with one OdemeTipleri type against a Teslimatlar row. Up creates the
 * table, its two foreign keys and three indexes. Down drops the table again.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260827011511_TeslimatParcaliOdeme")]
    public partial class TeslimatParcaliOdeme : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Tutar is numeric(12,2): up to ten digits before the point and two after, so
            // 9999999999.99 is the largest value. AdisyonOdemeId is nullable and has no foreign
            // key here, so the database does not check that it refers to anything.
            migrationBuilder.CreateTable(
                name: "TeslimatOdemeleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    TeslimatId = table.Column<Guid>(type: "uuid", nullable: false),
                    OdemeTipiId = table.Column<Guid>(type: "uuid", nullable: false),
                    Tutar = table.Column<decimal>(type: "numeric(12,2)", precision: 12, scale: 2, nullable: false),
                    AdisyonOdemeId = table.Column<Guid>(type: "uuid", nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TeslimatOdemeleri", x => x.Id);
                    // Restrict means an OdemeTipleri row cannot be deleted while any payment row
                    // still refers to it.
                    table.ForeignKey(
                        name: "FK_TeslimatOdemeleri_OdemeTipleri_OdemeTipiId",
                        column: x => x.OdemeTipiId,
                        principalSchema: "restoran",
                        principalTable: "OdemeTipleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Cascade means deleting a Teslimatlar row also deletes all of its payment
                    // rows.
                    table.ForeignKey(
                        name: "FK_TeslimatOdemeleri_Teslimatlar_TeslimatId",
                        column: x => x.TeslimatId,
                        principalSchema: "restoran",
                        principalTable: "Teslimatlar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_TeslimatOdemeleri_OdemeTipiId",
                schema: "restoran",
                table: "TeslimatOdemeleri",
                column: "OdemeTipiId");

            // This composite index serves queries that filter on both RowIsActive and RowIsDeleted
            // together.
            migrationBuilder.CreateIndex(
                name: "IX_TeslimatOdemeleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "TeslimatOdemeleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // This index is not unique, so one Teslimatlar row can have several payment rows.
            migrationBuilder.CreateIndex(
                name: "IX_TeslimatOdemeleri_TeslimatId",
                schema: "restoran",
                table: "TeslimatOdemeleri",
                column: "TeslimatId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its indexes and foreign keys, and any stored payment
            // rows are lost.
            migrationBuilder.DropTable(
                name: "TeslimatOdemeleri",
                schema: "restoran");
        }
    }
}
