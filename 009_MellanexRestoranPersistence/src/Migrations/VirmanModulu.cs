/*
 * Creates the restoran.Virmanlar table with a Guid key, a SubeId, a Tarih timestamp, a two-decimal
 * Tutar and audit and flag columns. The table has four nullable links, two to Kasalar and two to
 * Bankalar. All four links use restrict-on-delete foreign keys, so a referenced Kasalar or
 * Bankalar row cannot be removed while a Virmanlar row still points at it. The table is created
 * first because the indexes created after it must have their columns in place.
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
    [Migration("20261022054104_VirmanModulu")]
    public partial class VirmanModulu : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Tutar as numeric(14,2) keeps 12 digits before the point, so the largest value is
            // 999999999999.99, and values are rounded to two places. The three timestamp columns
            // are stored without a time zone, so no offset is saved with them.
            migrationBuilder.CreateTable(
                name: "Virmanlar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    Tarih = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    Tutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    KaynakKasaId = table.Column<Guid>(type: "uuid", nullable: true),
                    KaynakBankaId = table.Column<Guid>(type: "uuid", nullable: true),
                    HedefKasaId = table.Column<Guid>(type: "uuid", nullable: true),
                    HedefBankaId = table.Column<Guid>(type: "uuid", nullable: true),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the only key, and the application must supply it because no default
                    // value is set here.
                    table.PrimaryKey("PK_Virmanlar", x => x.Id);
                    // With Restrict, deleting a Bankalar row fails while any HedefBankaId still
                    // holds its Id. A null HedefBankaId is not checked at all.
                    table.ForeignKey(
                        name: "FK_Virmanlar_Bankalar_HedefBankaId",
                        column: x => x.HedefBankaId,
                        principalSchema: "restoran",
                        principalTable: "Bankalar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_Virmanlar_Bankalar_KaynakBankaId",
                        column: x => x.KaynakBankaId,
                        principalSchema: "restoran",
                        principalTable: "Bankalar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_Virmanlar_Kasalar_HedefKasaId",
                        column: x => x.HedefKasaId,
                        principalSchema: "restoran",
                        principalTable: "Kasalar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // These four keys are named by table and column, so each column has its own
                    // constraint and its own index.
                    table.ForeignKey(
                        name: "FK_Virmanlar_Kasalar_KaynakKasaId",
                        column: x => x.KaynakKasaId,
                        principalSchema: "restoran",
                        principalTable: "Kasalar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // PostgreSQL does not index the referencing side of a foreign key by itself, so these
            // four indexes let the restrict check on a principal delete, and joins from that side,
            // avoid scanning the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_Virmanlar_HedefBankaId",
                schema: "restoran",
                table: "Virmanlar",
                column: "HedefBankaId");

            migrationBuilder.CreateIndex(
                name: "IX_Virmanlar_HedefKasaId",
                schema: "restoran",
                table: "Virmanlar",
                column: "HedefKasaId");

            migrationBuilder.CreateIndex(
                name: "IX_Virmanlar_KaynakBankaId",
                schema: "restoran",
                table: "Virmanlar",
                column: "KaynakBankaId");

            migrationBuilder.CreateIndex(
                name: "IX_Virmanlar_KaynakKasaId",
                schema: "restoran",
                table: "Virmanlar",
                column: "KaynakKasaId");

            // Supports filtering on both flag columns together. RowIsActive leads, so a filter on
            // RowIsDeleted alone gains little from this index.
            migrationBuilder.CreateIndex(
                name: "IX_Virmanlar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Virmanlar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // SubeId leads, so a query by SubeId with a Tarih range or ordering is served by this
            // index. A query by Tarih alone is not.
            migrationBuilder.CreateIndex(
                name: "IX_Virmanlar_SubeId_Tarih",
                schema: "restoran",
                table: "Virmanlar",
                columns: new[] { "SubeId", "Tarih" });
        }
    }
}
