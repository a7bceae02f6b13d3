/*
 * Rebuilds unique indexes in the restoran schema so that rows flagged by RowIsDeleted no longer
 * count toward uniqueness. Up drops each index by name and then recreates it on the same table and
 * columns, adding a filter that admits only rows where RowIsDeleted is false. After that, a name,
 * code or key pair can be reused once the row holding it is soft-deleted. Down runs the same
 * drop-then-create sequence back to the earlier definitions, which have no RowIsDeleted condition.
 * The operations run in the order written, and EF Core matches this migration to RestoranDbContext
 * through the attributes on the class.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261003092541_SilinmisKayitBenzersizSuzgeci")]
    public partial class SilinmisKayitBenzersizSuzgeci : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // All of the old indexes are dropped before any new one is created, because the
            // recreated indexes reuse these exact names and a CreateIndex with a name still in use
            // would collide.
            migrationBuilder.DropIndex(
                name: "IX_Yazicilar_Ad",
                table: "Yazicilar",
                schema: "restoran");

            // This is a composite index, so the old rule enforced uniqueness on the pair: the same
            // Ad could appear under different GrupId values, but only once per GrupId.
            migrationBuilder.DropIndex(
                name: "IX_UrunSecenekleri_GrupId_Ad",
                table: "UrunSecenekleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_UrunSecenekGruplari_UrunId_Ad",
                table: "UrunSecenekGruplari",
                schema: "restoran");

            // The pair UrunId and StokKalemId was unique, so a given StokKalemId could appear only
            // once per UrunId, whatever the RowIsDeleted value.
            migrationBuilder.DropIndex(
                name: "IX_UrunReceteleri_UrunId_StokKalemId",
                table: "UrunReceteleri",
                schema: "restoran");

            // The Barkod index already had a filter, which skipped null values, as the Down method
            // shows. Dropping it removes that null rule too, and the CreateIndex below puts it
            // back alongside the deleted-row condition.
            migrationBuilder.DropIndex(
                name: "IX_Urunler_Barkod",
                table: "Urunler",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Urunler_TartiPlu",
                table: "Urunler",
                schema: "restoran");

            // The old UrunKodu index had no filter, so every row, including those with an empty
            // code, took part in uniqueness.
            migrationBuilder.DropIndex(
                name: "IX_Urunler_UrunKodu",
                table: "Urunler",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_UrunKategorileri_Ad",
                table: "UrunKategorileri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Tedarikciler_Ad",
                table: "Tedarikciler",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_TartiAyarlari_Ad",
                table: "TartiAyarlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Subeler_Ad",
                table: "Subeler",
                schema: "restoran");

            // Subeler carries two independent unique indexes, one on Ad and one on Kod, so each
            // one has to be dropped and recreated separately.
            migrationBuilder.DropIndex(
                name: "IX_Subeler_Kod",
                table: "Subeler",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_StokKalemleri_Ad",
                table: "StokKalemleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Salonlar_Ad",
                table: "Salonlar",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Salonlar_Kod",
                table: "Salonlar",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_RolTanimlari_Ad",
                table: "RolTanimlari",
                schema: "restoran");

            // PersonelKodu was unique across all Personeller rows, soft-deleted ones included.
            migrationBuilder.DropIndex(
                name: "IX_Personeller_PersonelKodu",
                table: "Personeller",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_OkcCihazlari_SubeId_Ad",
                table: "OkcCihazlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_OdemeTipleri_Ad",
                table: "OdemeTipleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_MusteriTurleri_Ad",
                table: "MusteriTurleri",
                schema: "restoran");

            // The Kuryeler index covers the pair SubeId and PersonelId, so the same PersonelId
            // could be listed only once per SubeId.
            migrationBuilder.DropIndex(
                name: "IX_Kuryeler_SubeId_PersonelId",
                table: "Kuryeler",
                schema: "restoran");

            // After this drop, these columns have no unique constraint until the CreateIndex calls
            // below have run.
            migrationBuilder.DropIndex(
                name: "IX_KdsIstasyonlari_Ad",
                table: "KdsIstasyonlari",
                schema: "restoran");

            // Only rows whose RowIsDeleted is false enter the index. For example, a Yazicilar row
            // with Ad 'Mutfak' and RowIsDeleted true no longer blocks inserting a live row with Ad
            // 'Mutfak', but two live rows with that Ad are still rejected.
            migrationBuilder.CreateIndex(
                name: "IX_Yazicilar_Ad",
                table: "Yazicilar",
                column: "Ad",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // The filter text is raw SQL handed to the database unchanged, so the double-quoted
            // column names must match the stored column names exactly, case included. Uniqueness
            // now applies to GrupId and Ad among live rows only.
            migrationBuilder.CreateIndex(
                name: "IX_UrunSecenekleri_GrupId_Ad",
                table: "UrunSecenekleri",
                columns: new[] { "GrupId", "Ad" },
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // Among live rows, an Ad may appear once per UrunId. A soft-deleted group no longer
            // reserves its Ad for that UrunId.
            migrationBuilder.CreateIndex(
                name: "IX_UrunSecenekGruplari_UrunId_Ad",
                table: "UrunSecenekGruplari",
                columns: new[] { "UrunId", "Ad" },
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // Among live rows, a StokKalemId may be listed once per UrunId. Re-adding an
            // ingredient after soft-deleting its earlier row therefore succeeds.
            migrationBuilder.CreateIndex(
                name: "IX_UrunReceteleri_UrunId_StokKalemId",
                table: "UrunReceteleri",
                columns: new[] { "UrunId", "StokKalemId" },
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // Both conditions must hold for a row to be indexed. A row with a null Barkod stays
            // outside the index as before, and so now does a deleted row. For example, a deleted
            // product and a live product may share one Barkod value.
            migrationBuilder.CreateIndex(
                name: "IX_Urunler_Barkod",
                table: "Urunler",
                column: "Barkod",
                schema: "restoran",
                unique: true,
                filter: "\"Barkod\" IS NOT NULL AND \"RowIsDeleted\" = false");

            // This index follows the same two-part filter as Barkod. Null TartiPlu values remain
            // unconstrained, and deleted rows no longer reserve their value.
            migrationBuilder.CreateIndex(
                name: "IX_Urunler_TartiPlu",
                table: "Urunler",
                column: "TartiPlu",
                schema: "restoran",
                unique: true,
                filter: "\"TartiPlu\" IS NOT NULL AND \"RowIsDeleted\" = false");

            // The new condition leaves rows with an empty UrunKodu out of the index, so any number
            // of live products may share an empty code. In SQL a NULL UrunKodu makes the
            // comparison unknown, so such rows are excluded as well.
            migrationBuilder.CreateIndex(
                name: "IX_Urunler_UrunKodu",
                table: "Urunler",
                column: "UrunKodu",
                schema: "restoran",
                unique: true,
                filter: "\"UrunKodu\" <> '' AND \"RowIsDeleted\" = false");

            // Category names stay unique among live rows only, so a soft-deleted category's Ad can
            // be given to a new one.
            migrationBuilder.CreateIndex(
                name: "IX_UrunKategorileri_Ad",
                table: "UrunKategorileri",
                column: "Ad",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // Tedarikciler follows the same rule: Ad is unique among rows where RowIsDeleted is
            // false.
            migrationBuilder.CreateIndex(
                name: "IX_Tedarikciler_Ad",
                table: "Tedarikciler",
                column: "Ad",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // TartiAyarlari uses the same single-column Ad pattern, with deleted rows filtered
            // out.
            migrationBuilder.CreateIndex(
                name: "IX_TartiAyarlari_Ad",
                table: "TartiAyarlari",
                column: "Ad",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // This is the first of the two Subeler indexes. Ad is unique among live rows,
            // independently of Kod.
            migrationBuilder.CreateIndex(
                name: "IX_Subeler_Ad",
                table: "Subeler",
                column: "Ad",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // This is the second Subeler index. Kod is checked separately from Ad, so a new live
            // row must avoid clashing with live rows on both columns.
            migrationBuilder.CreateIndex(
                name: "IX_Subeler_Kod",
                table: "Subeler",
                column: "Kod",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // StokKalemleri uses the same Ad pattern, filtered to live rows.
            migrationBuilder.CreateIndex(
                name: "IX_StokKalemleri_Ad",
                table: "StokKalemleri",
                column: "Ad",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // Salonlar also has two indexes, and this one enforces Ad among live rows.
            migrationBuilder.CreateIndex(
                name: "IX_Salonlar_Ad",
                table: "Salonlar",
                column: "Ad",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // Kod is unique among live Salonlar rows, independently of the Ad index above.
            migrationBuilder.CreateIndex(
                name: "IX_Salonlar_Kod",
                table: "Salonlar",
                column: "Kod",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // RolTanimlari Ad is now unique only among rows not flagged as deleted.
            migrationBuilder.CreateIndex(
                name: "IX_RolTanimlari_Ad",
                table: "RolTanimlari",
                column: "Ad",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // A PersonelKodu held by a soft-deleted row can now be assigned to a new live row.
            migrationBuilder.CreateIndex(
                name: "IX_Personeller_PersonelKodu",
                table: "Personeller",
                column: "PersonelKodu",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // Among live rows, an Ad may appear once per SubeId, so the same Ad can be used under
            // different SubeId values.
            migrationBuilder.CreateIndex(
                name: "IX_OkcCihazlari_SubeId_Ad",
                table: "OkcCihazlari",
                columns: new[] { "SubeId", "Ad" },
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // OdemeTipleri follows the same single-column Ad pattern.
            migrationBuilder.CreateIndex(
                name: "IX_OdemeTipleri_Ad",
                table: "OdemeTipleri",
                column: "Ad",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // MusteriTurleri follows the same single-column Ad pattern.
            migrationBuilder.CreateIndex(
                name: "IX_MusteriTurleri_Ad",
                table: "MusteriTurleri",
                column: "Ad",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // Among live rows, a PersonelId may be paired with a given SubeId once. A soft-deleted
            // pairing no longer blocks adding the same pair again.
            migrationBuilder.CreateIndex(
                name: "IX_Kuryeler_SubeId_PersonelId",
                table: "Kuryeler",
                columns: new[] { "SubeId", "PersonelId" },
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // Every filter compares RowIsDeleted with false, so each of these tables needs a
            // boolean column with exactly that name, or the database rejects the CreateIndex.
            migrationBuilder.CreateIndex(
                name: "IX_KdsIstasyonlari_Ad",
                table: "KdsIstasyonlari",
                column: "Ad",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down keeps Up's drop-first order: the filtered indexes are removed so the earlier
            // definitions can be recreated under the same names.
            migrationBuilder.DropIndex(
                name: "IX_Yazicilar_Ad",
                table: "Yazicilar",
                schema: "restoran");

            // The composite and single-column indexes are all dropped here in the same order Up
            // used, before any earlier definition is restored.
            migrationBuilder.DropIndex(
                name: "IX_UrunSecenekleri_GrupId_Ad",
                table: "UrunSecenekleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_UrunSecenekGruplari_UrunId_Ad",
                table: "UrunSecenekGruplari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_UrunReceteleri_UrunId_StokKalemId",
                table: "UrunReceteleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Urunler_Barkod",
                table: "Urunler",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Urunler_TartiPlu",
                table: "Urunler",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Urunler_UrunKodu",
                table: "Urunler",
                schema: "restoran");

            // After these drops and until the CreateIndex calls below, the listed columns again
            // have no unique constraint.
            migrationBuilder.DropIndex(
                name: "IX_UrunKategorileri_Ad",
                table: "UrunKategorileri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Tedarikciler_Ad",
                table: "Tedarikciler",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_TartiAyarlari_Ad",
                table: "TartiAyarlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Subeler_Ad",
                table: "Subeler",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Subeler_Kod",
                table: "Subeler",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_StokKalemleri_Ad",
                table: "StokKalemleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Salonlar_Ad",
                table: "Salonlar",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Salonlar_Kod",
                table: "Salonlar",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_RolTanimlari_Ad",
                table: "RolTanimlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Personeller_PersonelKodu",
                table: "Personeller",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_OkcCihazlari_SubeId_Ad",
                table: "OkcCihazlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_OdemeTipleri_Ad",
                table: "OdemeTipleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_MusteriTurleri_Ad",
                table: "MusteriTurleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Kuryeler_SubeId_PersonelId",
                table: "Kuryeler",
                schema: "restoran");

            // This is the last drop. From here on, Down only recreates indexes.
            migrationBuilder.DropIndex(
                name: "IX_KdsIstasyonlari_Ad",
                table: "KdsIstasyonlari",
                schema: "restoran");

            // These indexes have no filter, so deleted rows count again. Recreating one fails if a
            // deleted row and a live row share a value, for example a deleted and a live Yazicilar
            // row both with Ad 'Mutfak', so such pairs must be resolved before rolling back.
            migrationBuilder.CreateIndex(
                name: "IX_Yazicilar_Ad",
                table: "Yazicilar",
                column: "Ad",
                schema: "restoran",
                unique: true);

            // The pair GrupId and Ad must again be unique across all rows, deleted or not.
            migrationBuilder.CreateIndex(
                name: "IX_UrunSecenekleri_GrupId_Ad",
                table: "UrunSecenekleri",
                columns: new[] { "GrupId", "Ad" },
                schema: "restoran",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_UrunSecenekGruplari_UrunId_Ad",
                table: "UrunSecenekGruplari",
                columns: new[] { "UrunId", "Ad" },
                schema: "restoran",
                unique: true);

            // Every UrunId and StokKalemId pair must be distinct across the whole table for this
            // step to succeed.
            migrationBuilder.CreateIndex(
                name: "IX_UrunReceteleri_UrunId_StokKalemId",
                table: "UrunReceteleri",
                columns: new[] { "UrunId", "StokKalemId" },
                schema: "restoran",
                unique: true);

            // The earlier filter keeps only the null exclusion, so several rows may still have a
            // null Barkod. A deleted and a live product sharing one Barkod would make this step
            // fail.
            migrationBuilder.CreateIndex(
                name: "IX_Urunler_Barkod",
                table: "Urunler",
                column: "Barkod",
                schema: "restoran",
                unique: true,
                filter: "\"Barkod\" IS NOT NULL");

            // TartiPlu gets the same restoration: nulls are still skipped, but deleted rows count
            // again.
            migrationBuilder.CreateIndex(
                name: "IX_Urunler_TartiPlu",
                table: "Urunler",
                column: "TartiPlu",
                schema: "restoran",
                unique: true,
                filter: "\"TartiPlu\" IS NOT NULL");

            // This index has no filter at all. Two rows with an empty UrunKodu, which Up's filter
            // allowed, would make this step fail.
            migrationBuilder.CreateIndex(
                name: "IX_Urunler_UrunKodu",
                table: "Urunler",
                column: "UrunKodu",
                schema: "restoran",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_UrunKategorileri_Ad",
                table: "UrunKategorileri",
                column: "Ad",
                schema: "restoran",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_Tedarikciler_Ad",
                table: "Tedarikciler",
                column: "Ad",
                schema: "restoran",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_TartiAyarlari_Ad",
                table: "TartiAyarlari",
                column: "Ad",
                schema: "restoran",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_Subeler_Ad",
                table: "Subeler",
                column: "Ad",
                schema: "restoran",
                unique: true);

            // Kod on Subeler becomes unique across all rows again, alongside the Ad index restored
            // just above.
            migrationBuilder.CreateIndex(
                name: "IX_Subeler_Kod",
                table: "Subeler",
                column: "Kod",
                schema: "restoran",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_StokKalemleri_Ad",
                table: "StokKalemleri",
                column: "Ad",
                schema: "restoran",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_Salonlar_Ad",
                table: "Salonlar",
                column: "Ad",
                schema: "restoran",
                unique: true);

            // Salonlar's Kod index returns without a filter, so it requires table-wide uniqueness.
            migrationBuilder.CreateIndex(
                name: "IX_Salonlar_Kod",
                table: "Salonlar",
                column: "Kod",
                schema: "restoran",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_RolTanimlari_Ad",
                table: "RolTanimlari",
                column: "Ad",
                schema: "restoran",
                unique: true);

            // Any PersonelKodu reused after a soft delete while Up was in force blocks this step
            // until the duplicate is handled.
            migrationBuilder.CreateIndex(
                name: "IX_Personeller_PersonelKodu",
                table: "Personeller",
                column: "PersonelKodu",
                schema: "restoran",
                unique: true);

            // The pair SubeId and Ad must be unique across all OkcCihazlari rows, deleted ones
            // included.
            migrationBuilder.CreateIndex(
                name: "IX_OkcCihazlari_SubeId_Ad",
                table: "OkcCihazlari",
                columns: new[] { "SubeId", "Ad" },
                schema: "restoran",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_OdemeTipleri_Ad",
                table: "OdemeTipleri",
                column: "Ad",
                schema: "restoran",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_MusteriTurleri_Ad",
                table: "MusteriTurleri",
                column: "Ad",
                schema: "restoran",
                unique: true);

            // A SubeId and PersonelId pair that was soft-deleted and then re-added would now count
            // twice and stop this step.
            migrationBuilder.CreateIndex(
                name: "IX_Kuryeler_SubeId_PersonelId",
                table: "Kuryeler",
                columns: new[] { "SubeId", "PersonelId" },
                schema: "restoran",
                unique: true);

            // This is the last restore. Once it runs, every index touched by Up has its earlier
            // definition back, and Down ends here.
            migrationBuilder.CreateIndex(
                name: "IX_KdsIstasyonlari_Ad",
                table: "KdsIstasyonlari",
                column: "Ad",
                schema: "restoran",
                unique: true);
        }
    }
}
