/*
 * Adds a boolean "OtomatikOdemeFisi" column to restoran."Yazicilar" and switches it on for the
 * default printer used at 'Kasa'. Rollback drops the column.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260924020000_YaziciOtomatikOdemeFisi")]
    public class YaziciOtomatikOdemeFisi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // DEFAULT FALSE fills existing rows so NOT NULL holds. If the column already exists,
            // the ADD is skipped but the UPDATE still runs and resets matching rows to TRUE.
            migrationBuilder.Sql("""
ALTER TABLE restoran."Yazicilar"
ADD COLUMN IF NOT EXISTS "OtomatikOdemeFisi" boolean NOT NULL DEFAULT FALSE;

UPDATE restoran."Yazicilar"
SET "OtomatikOdemeFisi" = TRUE
WHERE "KullanimYeri" = 'Kasa' AND "VarsayilanMi" = TRUE;
""");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column loses every flag value, including ones changed after Up.
            migrationBuilder.Sql("""
ALTER TABLE restoran."Yazicilar"
DROP COLUMN IF EXISTS "OtomatikOdemeFisi";
""");
        }
    }
}
