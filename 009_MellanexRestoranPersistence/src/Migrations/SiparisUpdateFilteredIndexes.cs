/*
 * Narrows the two filtered unique indexes on siparis.masa_id so rows with paket_servis true no
 * longer count, letting such orders share a masa_id with another open order; Down restores the
 * earlier filters. Each direction drops both indexes before recreating them under the same names.
 */
#nullable disable
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260508000000_SiparisUpdateFilteredIndexes")]
    public class SiparisUpdateFilteredIndexes : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping first is required, since creating an index whose name already exists on the
            // table would fail.
            migrationBuilder.DropIndex(
                name: "UX_siparis_aktif_masa_odeme",
                table: "siparis");

            migrationBuilder.DropIndex(
                name: "UX_siparis_aktif_masa_kurye",
                table: "siparis");

            // Only rows matching the filter are checked for a duplicate masa_id. For example, two
            // unpaid, uncancelled, undeleted orders on masa 5 with paket_servis true are both
            // accepted, while two with paket_servis false are rejected.
            migrationBuilder.CreateIndex(
                name: "UX_siparis_aktif_masa_odeme",
                table: "siparis",
                column: "masa_id",
                unique: true,
                filter: "silindi_mi = false AND odendi_mi = false AND iptal_edildi_mi = false AND paket_servis = false");

            // Applies the same rule, but only to rows that also have a kurye_id.
            migrationBuilder.CreateIndex(
                name: "UX_siparis_aktif_masa_kurye",
                table: "siparis",
                column: "masa_id",
                unique: true,
                filter: "silindi_mi = false AND odendi_mi = false AND iptal_edildi_mi = false AND paket_servis = false AND kurye_id IS NOT NULL");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex(
                name: "UX_siparis_aktif_masa_odeme",
                table: "siparis");

            migrationBuilder.DropIndex(
                name: "UX_siparis_aktif_masa_kurye",
                table: "siparis");

            // Restores the filter without paket_servis, so rows with paket_servis true count
            // again; if several such open rows share a masa_id, this create fails.
            migrationBuilder.CreateIndex(
                name: "UX_siparis_aktif_masa_odeme",
                table: "siparis",
                column: "masa_id",
                unique: true,
                filter: "silindi_mi = false AND odendi_mi = false AND iptal_edildi_mi = false");

            migrationBuilder.CreateIndex(
                name: "UX_siparis_aktif_masa_kurye",
                table: "siparis",
                column: "masa_id",
                unique: true,
                filter: "silindi_mi = false AND odendi_mi = false AND iptal_edildi_mi = false AND kurye_id IS NOT NULL");
        }
    }
}
