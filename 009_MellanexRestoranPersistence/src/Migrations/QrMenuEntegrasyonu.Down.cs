/*
 * Reverses this migration by dropping the QrMenuAyarlari and QrMenuUrunleri tables from the
 * restoran schema.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class QrMenuEntegrasyonu : Migration
    {
        /// <inheritdoc />
#pragma warning disable CA1861
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping removes the table and every row in it, so rolling back loses its data.
            migrationBuilder.DropTable(
                name: "QrMenuAyarlari",
                schema: "restoran");

            // The schema must be named here, or the drop targets the default schema instead.
            migrationBuilder.DropTable(
                name: "QrMenuUrunleri",
                schema: "restoran");
        }
#pragma warning restore CA1861
    }
}
