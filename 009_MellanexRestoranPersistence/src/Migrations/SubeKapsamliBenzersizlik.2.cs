/*
 * An Entity Framework Core migration that moves name uniqueness in restoran.LokasyonAlanlari and
 * restoran.LokasyonSablonlari from per-TenantId to per TenantId plus SubeId. For each table, Up
 * drops the old unique index and then creates the wider one, and Down does the reverse.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class SubeKapsamliBenzersizlik : Migration
    {
        /// <summary>
        /// Adding SubeId to the key only loosens the rule, so rows that met the old index also meet
        /// the new one, and the creates cannot hit duplicates.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // LokasyonAlanlari: Sube kapsamli benzersizlik (tenant+sube+ad)
            migrationBuilder.DropIndex(
                name: "IX_restoran_LokasyonAlanlari_TenantId_Ad",
                schema: "restoran",
                table: "LokasyonAlanlari");

            // With this index, tenant 1 may hold Ad "Teras" once under SubeId 1 and again under
            // SubeId 2, but not twice under SubeId 1.
            migrationBuilder.CreateIndex(
                name: "IX_restoran_LokasyonAlanlari_TenantId_SubeId_Ad",
                schema: "restoran",
                table: "LokasyonAlanlari",
                columns: new[] { "TenantId", "SubeId", "Ad" },
                unique: true);

            // LokasyonSablonlari: Sube kapsamli benzersizlik (tenant+sube+ad)
            migrationBuilder.DropIndex(
                name: "IX_restoran_LokasyonSablonlari_TenantId_Ad",
                schema: "restoran",
                table: "LokasyonSablonlari");

            migrationBuilder.CreateIndex(
                name: "IX_restoran_LokasyonSablonlari_TenantId_SubeId_Ad",
                schema: "restoran",
                table: "LokasyonSablonlari",
                columns: new[] { "TenantId", "SubeId", "Ad" },
                unique: true);
        }

        /// <summary>
        /// Rollback narrows uniqueness again, so it depends on the data written since Up ran.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Geri al: eski tenant bazli benzersizlik
            migrationBuilder.DropIndex(
                name: "IX_restoran_LokasyonAlanlari_TenantId_SubeId_Ad",
                schema: "restoran",
                table: "LokasyonAlanlari");

            // This create fails if a tenant now holds the same Ad under two SubeIds, for example
            // "Teras" in SubeId 1 and SubeId 2.
            migrationBuilder.CreateIndex(
                name: "IX_restoran_LokasyonAlanlari_TenantId_Ad",
                schema: "restoran",
                table: "LokasyonAlanlari",
                columns: new[] { "TenantId", "Ad" },
                unique: true);

            migrationBuilder.DropIndex(
                name: "IX_restoran_LokasyonSablonlari_TenantId_SubeId_Ad",
                schema: "restoran",
                table: "LokasyonSablonlari");

            // The same duplicate condition applies here for LokasyonSablonlari.
            migrationBuilder.CreateIndex(
                name: "IX_restoran_LokasyonSablonlari_TenantId_Ad",
                schema: "restoran",
                table: "LokasyonSablonlari",
                columns: new[] { "TenantId", "Ad" },
                unique: true);
        }
    }
}
