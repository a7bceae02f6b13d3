/*
 * Schema migration that grants the 'islem.kasa-ac' permission to each role already holding
 * 'KasaOturumlari.Writing', and revokes it on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261111152537_KasaAcIslemYetkisi")]
    /// <inheritdoc />
    public partial class KasaAcIslemYetkisi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The copy takes only rows that are not soft-deleted. NOT EXISTS skips pairs that
            // already have the code, so a rerun adds nothing. IS NOT DISTINCT FROM makes a null
            // RolTanimiId match another null, where = would not match and would insert a
            // duplicate.
            migrationBuilder.Sql("INSERT INTO restoran.\"RolYetkileri\" (\"Id\", \"Rol\", \"RolTanimiId\", \"YetkiKodu\", \"RowCreatedDate\", \"RowIsActive\", \"RowIsDeleted\")\n" +
                "SELECT gen_random_uuid(), r.\"Rol\", r.\"RolTanimiId\", 'islem.kasa-ac', now() AT TIME ZONE 'UTC', true, false\n" +
                "FROM restoran.\"RolYetkileri\" r\n" +
                "WHERE r.\"YetkiKodu\" = 'KasaOturumlari.Writing' AND NOT r.\"RowIsDeleted\"\n" +
                "  AND NOT EXISTS (\n" +
                "      SELECT 1 FROM restoran.\"RolYetkileri\" v\n" +
                "      WHERE v.\"Rol\" = r.\"Rol\" AND v.\"RolTanimiId\" IS NOT DISTINCT FROM r.\"RolTanimiId\"\n" +
                "        AND v.\"YetkiKodu\" = 'islem.kasa-ac');");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removes every row with this code, including ones that were not added by Up.
            migrationBuilder.Sql("DELETE FROM restoran.\"RolYetkileri\" WHERE \"YetkiKodu\" = 'islem.kasa-ac';");
        }
    }
}
