/*
 * Adds two link tables to the restoran schema and fills one from existing data. AdisyonMasalari
 * ties an Adisyonlar row to Masalar rows with an AnaMasaMi flag, and OdemeKalemleri ties an
 * Odemeler row to an AdisyonKalemleri row with a Tutar amount. Up creates both tables, then their
 * indexes, and last copies every open (Durum 'Acik'), undeleted Adisyonlar row with a non-null
 * MasaId into AdisyonMasalari as its AnaMasaMi row, with AcilisTarihi as RowCreatedDate. Down
 * drops both tables, losing the copied rows and any added later.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class MasaGrubuVeKalemBazliOdeme : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Besides the two keys and the flag, the table carries the Row* audit and soft-delete
            // columns that the filtered indexes below read.
            migrationBuilder.CreateTable(
                name: "AdisyonMasalari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    AdisyonId = table.Column<Guid>(type: "uuid", nullable: false),
                    MasaId = table.Column<Guid>(type: "uuid", nullable: false),
                    AnaMasaMi = table.Column<bool>(type: "boolean", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AdisyonMasalari", x => x.Id);
                    // Cascade: deleting an Adisyonlar row deletes its link rows with it.
                    table.ForeignKey(
                        name: "FK_AdisyonMasalari_Adisyonlar_AdisyonId",
                        column: x => x.AdisyonId,
                        principalSchema: "restoran",
                        principalTable: "Adisyonlar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Restrict: a Masalar row cannot be deleted while any link row still points at
                    // it, even one marked RowIsDeleted.
                    table.ForeignKey(
                        name: "FK_AdisyonMasalari_Masalar_MasaId",
                        column: x => x.MasaId,
                        principalSchema: "restoran",
                        principalTable: "Masalar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Tutar is numeric(14,2), so it holds up to 12 integer digits and 2 decimals, for
            // example 999999999999.99.
            migrationBuilder.CreateTable(
                name: "OdemeKalemleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    OdemeId = table.Column<Guid>(type: "uuid", nullable: false),
                    AdisyonKalemId = table.Column<Guid>(type: "uuid", nullable: false),
                    Tutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OdemeKalemleri", x => x.Id);
                    // Restrict: an AdisyonKalemleri row cannot be deleted while a row here
                    // references it.
                    table.ForeignKey(
                        name: "FK_OdemeKalemleri_AdisyonKalemleri_AdisyonKalemId",
                        column: x => x.AdisyonKalemId,
                        principalSchema: "restoran",
                        principalTable: "AdisyonKalemleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Cascade: deleting an Odemeler row removes its rows here.
                    table.ForeignKey(
                        name: "FK_OdemeKalemleri_Odemeler_OdemeId",
                        column: x => x.OdemeId,
                        principalSchema: "restoran",
                        principalTable: "Odemeler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_AdisyonMasalari_AdisyonId",
                schema: "restoran",
                table: "AdisyonMasalari",
                column: "AdisyonId");

            // Unique only among rows with RowIsActive true and RowIsDeleted false, so a Masalar
            // row sits in at most one live link, while inactive or deleted rows may repeat it. The
            // index exists before the backfill runs, so two open Adisyonlar rows sharing a MasaId
            // make that insert fail. Column names are quoted because PostgreSQL folds unquoted
            // names to lower case.
            migrationBuilder.CreateIndex(
                name: "IX_AdisyonMasalari_MasaId",
                schema: "restoran",
                table: "AdisyonMasalari",
                column: "MasaId",
                unique: true,
                filter: "\"RowIsActive\" = true AND \"RowIsDeleted\" = false");

            // Composite index for queries that filter on both flags together.
            migrationBuilder.CreateIndex(
                name: "IX_AdisyonMasalari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "AdisyonMasalari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Unique over rows not soft-deleted, whatever RowIsActive holds, so a row with
            // RowIsActive false but RowIsDeleted false still blocks a second live link to the same
            // AdisyonKalemleri row.
            migrationBuilder.CreateIndex(
                name: "IX_OdemeKalemleri_AdisyonKalemId",
                schema: "restoran",
                table: "OdemeKalemleri",
                column: "AdisyonKalemId",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // Plain, non-unique index, so one Odemeler row can have many rows here.
            migrationBuilder.CreateIndex(
                name: "IX_OdemeKalemleri_OdemeId",
                schema: "restoran",
                table: "OdemeKalemleri",
                column: "OdemeId");

            // Same flag index as on AdisyonMasalari.
            migrationBuilder.CreateIndex(
                name: "IX_OdemeKalemleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "OdemeKalemleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Açık adisyonların ana masasını köprü'ye yaz.
            migrationBuilder.Sql(@"INSERT INTO restoran.""AdisyonMasalari""
    (""Id"",""AdisyonId"",""MasaId"",""AnaMasaMi"",""RowCreatedDate"",""RowIsActive"",""RowIsDeleted"")
SELECT gen_random_uuid(), a.""Id"", a.""MasaId"", true, a.""AcilisTarihi"", true, false
FROM restoran.""Adisyonlar"" a
WHERE a.""MasaId"" IS NOT NULL AND a.""Durum"" = 'Acik' AND a.""RowIsDeleted"" = false;");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a table also removes its keys and indexes; neither table references the
            // other, so the drop order does not matter.
            migrationBuilder.DropTable(
                name: "AdisyonMasalari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "OdemeKalemleri",
                schema: "restoran");
        }
    }
}
