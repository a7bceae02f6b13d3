/*
 * Adds an optional text column "TedarikListesi" of up to 50000 characters to
 * restoran."Tedarikciler" and removes it on rollback. Raw SQL guards make both steps skip quietly
 * when the column is already present or absent.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <summary>
    /// The timestamp prefix of the migration id places it in EF Core's ordered migration history.
    /// </summary>
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260920013000_TedarikciSerbestListesi")]
    public class TedarikciSerbestListesi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Without NOT NULL or DEFAULT, existing rows get NULL here.
            migrationBuilder.Sql("""
ALTER TABLE restoran."Tedarikciler"
ADD COLUMN IF NOT EXISTS "TedarikListesi" character varying(50000);
""");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any lists stored in it.
            migrationBuilder.Sql("""
ALTER TABLE restoran."Tedarikciler"
DROP COLUMN IF EXISTS "TedarikListesi";
""");
        }
    }
}
