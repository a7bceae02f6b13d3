/*
 * Grants the three StokTransferleri permission codes to each active SubeMuduru role grouping in
 * RolYetkileri, using one SQL INSERT…SELECT in Up. Down leaves the data unchanged.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <summary>
    /// SubeMuduru rolune StokTransferleri.* yetkilerini ekleyen veri migration'i:
    /// Rol olarak DISTINCT, her roldeki mevcut kapsamiyla
    /// (idempotent; mevcut satirlar varlik kontroluyle hariclenir).
    /// </summary>
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261112035100_SubeMuduruStokTransferYetkisi")]
    public partial class SubeMuduruStokTransferYetkisi : Migration
    {
        /// <summary>
        /// With suppressTransaction set to false, the statement runs inside the migration's
        /// transaction, so a failure inserts no rows.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The rows come from each distinct Rol/RolTanimiId pair crossed with the three codes,
            // and IS NOT DISTINCT FROM lets a null RolTanimiId match. For example, two pairs
            // lacking all codes give 6 rows, but if one pair already has Reading, only 5 are
            // added.
            migrationBuilder.Sql(
                """
                INSERT INTO restoran."RolYetkileri" ("Id", "Rol", "RolTanimiId", "YetkiKodu", "RowCreatedDate", "RowIsActive", "RowIsDeleted")
                SELECT gen_random_uuid(), g."Rol", g."RolTanimiId", k.kod, now() AT TIME ZONE 'UTC', true, false
                FROM (SELECT DISTINCT "Rol", "RolTanimiId" FROM restoran."RolYetkileri"
                      WHERE "Rol" = 'SubeMuduru' AND NOT "RowIsDeleted") g
                CROSS JOIN (VALUES ('StokTransferleri.Reading'), ('StokTransferleri.Writing'), ('StokTransferleri.Updating')) AS k(kod)
                WHERE NOT EXISTS (
                    SELECT 1 FROM restoran."RolYetkileri" v
                    WHERE v."Rol" = g."Rol" AND v."RolTanimiId" IS NOT DISTINCT FROM g."RolTanimiId"
                      AND v."YetkiKodu" = k.kod AND NOT v."RowIsDeleted");
                """,
                suppressTransaction: false);
        }

        /// <summary>
        /// Any rows inserted by Up stay in the table after rollback.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // One-way veri seed'i; geri alma desteklenmez.
        }
    }
}
