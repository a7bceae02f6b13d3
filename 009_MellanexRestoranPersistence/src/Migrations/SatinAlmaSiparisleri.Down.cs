/*
 * Undoes this migration in the restoran schema by removing the foreign key from StokHareketleri,
 * dropping the SatinAlmaSiparisSatirlari and SatinAlmaSiparisleri tables, then removing the
 * StokHareketleri index and SatinAlmaSiparisSatiriId column.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class SatinAlmaSiparisleri : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropped first because the next step drops the table this constraint references; the
            // name, trailing tilde included, must match the created constraint exactly.
            migrationBuilder.DropForeignKey(
                name: "FK_StokHareketleri_SatinAlmaSiparisSatirlari_SatinAlmaSiparisS~",
                schema: "restoran",
                table: "StokHareketleri");

            migrationBuilder.DropTable(
                name: "SatinAlmaSiparisSatirlari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "SatinAlmaSiparisleri",
                schema: "restoran");

            // The index covers SatinAlmaSiparisSatiriId, so it is removed before that column is
            // dropped.
            migrationBuilder.DropIndex(
                name: "IX_StokHareketleri_SatinAlmaSiparisSatiriId",
                schema: "restoran",
                table: "StokHareketleri");

            migrationBuilder.DropColumn(
                name: "SatinAlmaSiparisSatiriId",
                schema: "restoran",
                table: "StokHareketleri");
        }
    }
}
