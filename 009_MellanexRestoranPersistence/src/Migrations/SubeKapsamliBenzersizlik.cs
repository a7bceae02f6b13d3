/*
 * Moves uniqueness for product barcodes, scale PLUs, product codes, category names, campaign codes
 * and coupon codes from whole-table scope to per-SubeId scope in the PostgreSQL "restoran" schema.
 * Up drops each single-column unique index and creates a composite (SubeId, column) unique index.
 * Down reverses the swap. Each index skips soft-deleted rows through its RowIsDeleted filter, so a
 * deleted row never blocks reuse of its value.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261102082207_SubeKapsamliBenzersizlik")]
    public partial class SubeKapsamliBenzersizlik : Migration
    {
        /// <summary>
        /// Drops all six old indexes before creating any new one, so the schema never holds a
        /// stricter and a looser rule for the same column at once.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The old single-column indexes reject the same barcode in two different SubeId rows;
            // removing them is what allows per-branch duplicates.
            migrationBuilder.DropIndex(
                name: "IX_Urunler_Barkod",
                schema: "restoran",
                table: "Urunler");

            migrationBuilder.DropIndex(
                name: "IX_Urunler_TartiPlu",
                schema: "restoran",
                table: "Urunler");

            migrationBuilder.DropIndex(
                name: "IX_Urunler_UrunKodu",
                schema: "restoran",
                table: "Urunler");

            migrationBuilder.DropIndex(
                name: "IX_UrunKategorileri_Ad",
                schema: "restoran",
                table: "UrunKategorileri");

            migrationBuilder.DropIndex(
                name: "IX_Kampanyalar_Kod",
                schema: "restoran",
                table: "Kampanyalar");

            migrationBuilder.DropIndex(
                name: "IX_Kampanyalar_KuponKodu",
                schema: "restoran",
                table: "Kampanyalar");

            // For example, Barkod "A" with SubeId 1 and Barkod "A" with SubeId 2 both pass. A
            // second live row with SubeId 1 and "A" is rejected unless one of the pair has
            // RowIsDeleted true. NullsDistinct false makes NULL SubeId values compare equal, so
            // rows without a SubeId still collide with one another.
            migrationBuilder.CreateIndex(
                name: "IX_Urunler_SubeId_Barkod",
                schema: "restoran",
                table: "Urunler",
                columns: new[] { "SubeId", "Barkod" },
                unique: true,
                filter: "\"Barkod\" IS NOT NULL AND \"RowIsDeleted\" = false")
                .Annotation("Npgsql:NullsDistinct", false);

            migrationBuilder.CreateIndex(
                name: "IX_Urunler_SubeId_TartiPlu",
                schema: "restoran",
                table: "Urunler",
                columns: new[] { "SubeId", "TartiPlu" },
                unique: true,
                filter: "\"TartiPlu\" IS NOT NULL AND \"RowIsDeleted\" = false")
                .Annotation("Npgsql:NullsDistinct", false);

            // In SQL, a NULL UrunKodu makes "<> ''" yield NULL, so NULL codes are filtered out
            // along with empty strings. Many products may therefore carry no code within one
            // SubeId.
            migrationBuilder.CreateIndex(
                name: "IX_Urunler_SubeId_UrunKodu",
                schema: "restoran",
                table: "Urunler",
                columns: new[] { "SubeId", "UrunKodu" },
                unique: true,
                filter: "\"UrunKodu\" <> '' AND \"RowIsDeleted\" = false")
                .Annotation("Npgsql:NullsDistinct", false);

            // Only deleted rows are filtered here. An empty Ad counts as a value, and with
            // NullsDistinct false two NULL names in the same SubeId also conflict.
            migrationBuilder.CreateIndex(
                name: "IX_UrunKategorileri_SubeId_Ad",
                schema: "restoran",
                table: "UrunKategorileri",
                columns: new[] { "SubeId", "Ad" },
                unique: true,
                filter: "\"RowIsDeleted\" = false")
                .Annotation("Npgsql:NullsDistinct", false);

            // Same filter shape as UrunKodu: empty and NULL campaign codes are left out of the
            // uniqueness check.
            migrationBuilder.CreateIndex(
                name: "IX_Kampanyalar_SubeId_Kod",
                schema: "restoran",
                table: "Kampanyalar",
                columns: new[] { "SubeId", "Kod" },
                unique: true,
                filter: "\"Kod\" <> '' AND \"RowIsDeleted\" = false")
                .Annotation("Npgsql:NullsDistinct", false);

            // Coupon codes only need to be unique per SubeId. A NULL KuponKodu is excluded, so
            // campaigns without a coupon never conflict.
            migrationBuilder.CreateIndex(
                name: "IX_Kampanyalar_SubeId_KuponKodu",
                schema: "restoran",
                table: "Kampanyalar",
                columns: new[] { "SubeId", "KuponKodu" },
                unique: true,
                filter: "\"KuponKodu\" IS NOT NULL AND \"RowIsDeleted\" = false")
                .Annotation("Npgsql:NullsDistinct", false);
        }

        /// <summary>
        /// Restores whole-table uniqueness. Creating these indexes fails if live rows in different
        /// SubeId values already share a value that Up allowed.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex(
                name: "IX_Urunler_SubeId_Barkod",
                schema: "restoran",
                table: "Urunler");

            migrationBuilder.DropIndex(
                name: "IX_Urunler_SubeId_TartiPlu",
                schema: "restoran",
                table: "Urunler");

            migrationBuilder.DropIndex(
                name: "IX_Urunler_SubeId_UrunKodu",
                schema: "restoran",
                table: "Urunler");

            migrationBuilder.DropIndex(
                name: "IX_UrunKategorileri_SubeId_Ad",
                schema: "restoran",
                table: "UrunKategorileri");

            migrationBuilder.DropIndex(
                name: "IX_Kampanyalar_SubeId_Kod",
                schema: "restoran",
                table: "Kampanyalar");

            migrationBuilder.DropIndex(
                name: "IX_Kampanyalar_SubeId_KuponKodu",
                schema: "restoran",
                table: "Kampanyalar");

            // The recreated single-column indexes carry no NullsDistinct annotation and keep the
            // same filters they had before Up ran.
            migrationBuilder.CreateIndex(
                name: "IX_Urunler_Barkod",
                schema: "restoran",
                table: "Urunler",
                column: "Barkod",
                unique: true,
                filter: "\"Barkod\" IS NOT NULL AND \"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_Urunler_TartiPlu",
                schema: "restoran",
                table: "Urunler",
                column: "TartiPlu",
                unique: true,
                filter: "\"TartiPlu\" IS NOT NULL AND \"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_Urunler_UrunKodu",
                schema: "restoran",
                table: "Urunler",
                column: "UrunKodu",
                unique: true,
                filter: "\"UrunKodu\" <> '' AND \"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_UrunKategorileri_Ad",
                schema: "restoran",
                table: "UrunKategorileri",
                column: "Ad",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_Kampanyalar_Kod",
                schema: "restoran",
                table: "Kampanyalar",
                column: "Kod",
                unique: true,
                filter: "\"Kod\" <> '' AND \"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_Kampanyalar_KuponKodu",
                schema: "restoran",
                table: "Kampanyalar",
                column: "KuponKodu",
                unique: true,
                filter: "\"KuponKodu\" IS NOT NULL AND \"RowIsDeleted\" = false");
        }
    }
}
