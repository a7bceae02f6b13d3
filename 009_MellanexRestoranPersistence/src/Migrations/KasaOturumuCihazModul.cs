/*
 * Adds a nullable device reference and a required module column to the cash-session table in the
 * restoran schema, indexes them, and links the device column to Cihazlar. Down undoes these steps
 * in reverse order, removing the foreign key before the columns it depends on.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261001120512_KasaOturumuCihazModul")]
    public partial class KasaOturumuCihazModul : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<Guid>(
                name: "CihazId",
                schema: "restoran",
                table: "KasaOturumlari",
                type: "uuid",
                nullable: true);

            // The default "Restoran" fills existing rows, so the NOT NULL column can be added to a
            // table that already has data.
            migrationBuilder.AddColumn<string>(
                name: "Modul",
                schema: "restoran",
                table: "KasaOturumlari",
                type: "character varying(40)",
                unicode: false,
                maxLength: 40,
                nullable: false,
                defaultValue: "Restoran");

            // Backs the foreign key, so clearing CihazId when a device is deleted can find
            // matching sessions without a full scan.
            migrationBuilder.CreateIndex(
                name: "IX_KasaOturumlari_CihazId",
                schema: "restoran",
                table: "KasaOturumlari",
                column: "CihazId");

            // The filter limits uniqueness to rows where Durum is 'Acik', so only one open session
            // per branch, device and module is allowed. Closed sessions may repeat. PostgreSQL
            // treats NULLs as distinct, so rows with a null CihazId never conflict with each
            // other.
            migrationBuilder.CreateIndex(
                name: "IX_KasaOturumlari_SubeId_CihazId_Modul",
                schema: "restoran",
                table: "KasaOturumlari",
                columns: new[] { "SubeId", "CihazId", "Modul" },
                unique: true,
                filter: "\"Durum\" = 'Acik'");

            // SetNull keeps sessions when their device is deleted. This works only because CihazId
            // is nullable.
            migrationBuilder.AddForeignKey(
                name: "FK_KasaOturumlari_Cihazlar_CihazId",
                schema: "restoran",
                table: "KasaOturumlari",
                column: "CihazId",
                principalSchema: "restoran",
                principalTable: "Cihazlar",
                principalColumn: "Id",
                onDelete: ReferentialAction.SetNull);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign key references CihazId, so it is dropped before that column.
            migrationBuilder.DropForeignKey(
                name: "FK_KasaOturumlari_Cihazlar_CihazId",
                schema: "restoran",
                table: "KasaOturumlari");

            migrationBuilder.DropIndex(
                name: "IX_KasaOturumlari_CihazId",
                schema: "restoran",
                table: "KasaOturumlari");

            migrationBuilder.DropIndex(
                name: "IX_KasaOturumlari_SubeId_CihazId_Modul",
                schema: "restoran",
                table: "KasaOturumlari");

            // Dropping these columns discards any device and module values stored in them.
            migrationBuilder.DropColumn(
                name: "CihazId",
                schema: "restoran",
                table: "KasaOturumlari");

            migrationBuilder.DropColumn(
                name: "Modul",
                schema: "restoran",
                table: "KasaOturumlari");
        }
    }
}
