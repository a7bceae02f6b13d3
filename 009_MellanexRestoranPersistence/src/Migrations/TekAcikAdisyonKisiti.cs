/*
 * Replaces the plain index on Adisyonlar.MasaId with a unique partial one, so at most one open,
 * not-deleted adisyon can hold a table; Down restores the non-unique index.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class TekAcikAdisyonKisiti : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The new index reuses this name, so the old one must be dropped first.
            migrationBuilder.DropIndex(
                name: "IX_Adisyonlar_MasaId",
                schema: "restoran",
                table: "Adisyonlar");

            // PostgreSQL rejects this if two Acik, not-deleted rows already share a MasaId; rows
            // with null MasaId never conflict.
            migrationBuilder.CreateIndex(
                name: "IX_Adisyonlar_MasaId",
                schema: "restoran",
                table: "Adisyonlar",
                column: "MasaId",
                unique: true,
                filter: "\"Durum\" = 'Acik' AND \"RowIsDeleted\" = false");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex(
                name: "IX_Adisyonlar_MasaId",
                schema: "restoran",
                table: "Adisyonlar");

            migrationBuilder.CreateIndex(
                name: "IX_Adisyonlar_MasaId",
                schema: "restoran",
                table: "Adisyonlar",
                column: "MasaId");
        }
    }
}
