/*
 * Flags as deleted every not-yet-deleted row in "Urunler" and "UrunKategorileri" whose "SubeId"
 * points at a "Subeler" row already flagged "RowIsDeleted". Down is empty, so rolling back leaves
 * these flags set.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261112110343_SilinmisSubeMenuTemizligi")]
    public partial class SilinmisSubeMenuTemizligi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The NOT "RowIsDeleted" filter leaves already-flagged rows untouched, and
            // suppressTransaction false keeps the statement inside the migration's transaction.
            migrationBuilder.Sql(
                """
                UPDATE restoran."Urunler" SET "RowIsDeleted" = true WHERE NOT "RowIsDeleted" AND "SubeId" IN (SELECT "Id" FROM restoran."Subeler" WHERE "RowIsDeleted");
                """,
                suppressTransaction: false);

            // Neither update reads the other's table, so the two statements can run in either
            // order.
            migrationBuilder.Sql(
                """
                UPDATE restoran."UrunKategorileri" SET "RowIsDeleted" = true WHERE NOT "RowIsDeleted" AND "SubeId" IN (SELECT "Id" FROM restoran."Subeler" WHERE "RowIsDeleted");
                """,
                suppressTransaction: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
