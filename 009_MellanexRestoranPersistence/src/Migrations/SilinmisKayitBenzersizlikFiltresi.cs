/*
 * Replaces twenty unique indexes in the restoran schema with versions whose uniqueness counts only
 * rows whose RowIsDeleted column is false, so soft-deleted rows no longer block reuse of the same
 * key values. Up first drops every affected index, then recreates each one with the same name,
 * columns and uniqueness, adding the filter. Down runs the same drop-then-create sequence and
 * restores the unfiltered definitions. The KasaOturumlari index is the only one that already had a
 * filter, on Durum; it keeps that filter, joined to the RowIsDeleted condition with AND. The
 * filter strings are raw SQL passed to the database, so the quoted column names must match the
 * table columns exactly.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261125001038_SilinmisKayitBenzersizlikFiltresi")]
    public partial class SilinmisKayitBenzersizlikFiltresi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // All twenty drops run before any create because each replacement reuses its old index
            // name. Creating an index while one of the same name still exists would fail, so this
            // drop block must stay ahead of the create block.
            migrationBuilder.DropIndex(
                name: "IX_TicariBelgeler_SubeId_BelgeTuru_BelgeNo",
                table: "TicariBelgeler",
                schema: "restoran");

            // This index covers the single column Anahtar. Once it is dropped, nothing enforces
            // one row per Anahtar until the filtered version is created below.
            migrationBuilder.DropIndex(
                name: "IX_SistemAyarlari_Anahtar",
                table: "SistemAyarlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_SatinAlmaSiparisleri_SubeId_SiparisNo",
                table: "SatinAlmaSiparisleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_RolYetkileri_Rol_RolTanimiId_YetkiKodu",
                table: "RolYetkileri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_QrMenuUrunleri_SubeId_UrunId",
                table: "QrMenuUrunleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_QrMenuAyarlari_SubeId_Modul",
                table: "QrMenuAyarlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Personeller_AuthUserId",
                table: "Personeller",
                schema: "restoran");

            // The Jeton uniqueness is lifted here and comes back below limited to live rows. From
            // then on, a Jeton value held only by deleted rows can be issued to a new live row.
            migrationBuilder.DropIndex(
                name: "IX_PersonelCihazJetonlari_Jeton",
                table: "PersonelCihazJetonlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_PersonelBildirimTercihleri_PersonelId_Tur",
                table: "PersonelBildirimTercihleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_PersonelArayuzTercihleri_PersonelId_Uygulama",
                table: "PersonelArayuzTercihleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_OdemeTipiParametreleri_OdemeTipiId_Anahtar",
                table: "OdemeTipiParametreleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_MuhasebeFisleri_SubeId_FisNo",
                table: "MuhasebeFisleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_MobilKopruAyarlari_SubeId_Hedef",
                table: "MobilKopruAyarlari",
                schema: "restoran");

            // Masalar carries two separate unique indexes, pairing SalonId with MasaNo and with
            // Numara. Both are dropped here and both are recreated, so each pair stays unique
            // independently of the other.
            migrationBuilder.DropIndex(
                name: "IX_Masalar_SalonId_MasaNo",
                table: "Masalar",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Masalar_SalonId_Numara",
                table: "Masalar",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_KuryeAyarlari_SubeId",
                table: "KuryeAyarlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_KisiselKategoriUrunleri_KisiselKategoriId_UrunId",
                table: "KisiselKategoriUrunleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_KdsKuyruklari_AdisyonKalemId",
                table: "KdsKuyruklari",
                schema: "restoran");

            // This index is dropped together with its existing Durum filter. Its replacement below
            // is not a plain copy of the others, so a change to one must be matched in the other.
            migrationBuilder.DropIndex(
                name: "IX_KasaOturumlari_SubeId_CihazId_Modul",
                table: "KasaOturumlari",
                schema: "restoran");

            // After this last drop, none of the twenty indexes exist, and the creates that follow
            // rebuild them under their original names.
            migrationBuilder.DropIndex(
                name: "IX_AdisyonKalemSecenekleri_AdisyonKalemId_UrunSecenekId",
                table: "AdisyonKalemSecenekleri",
                schema: "restoran");

            // Each create restores the name, table, columns and unique: true, and adds a filter
            // that makes it a partial unique index: only rows satisfying the filter take part in
            // the uniqueness check. A row whose RowIsDeleted is true or NULL does not satisfy "=
            // false" under SQL comparison rules, so it is ignored. The escaped quotes put
            // "RowIsDeleted" into the SQL so the identifier is matched with its exact case.
            migrationBuilder.CreateIndex(
                name: "IX_TicariBelgeler_SubeId_BelgeTuru_BelgeNo",
                table: "TicariBelgeler",
                columns: new[] { "SubeId", "BelgeTuru", "BelgeNo" },
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            // Single-column form: any number of deleted rows may share an Anahtar value, but at
            // most one live row may hold it.
            migrationBuilder.CreateIndex(
                name: "IX_SistemAyarlari_Anahtar",
                table: "SistemAyarlari",
                column: "Anahtar",
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            // Example: a row with SubeId 3 and SiparisNo 100 has RowIsDeleted true, and a new live
            // row with the same pair is inserted, which the filtered index accepts. If the old row
            // is later restored by setting RowIsDeleted back to false, that update is rejected,
            // because two live rows would then share the key.
            migrationBuilder.CreateIndex(
                name: "IX_SatinAlmaSiparisleri_SubeId_SiparisNo",
                table: "SatinAlmaSiparisleri",
                columns: new[] { "SubeId", "SiparisNo" },
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            // Three columns form the key, so a live row conflicts only when Rol, RolTanimiId and
            // YetkiKodu all match another live row.
            migrationBuilder.CreateIndex(
                name: "IX_RolYetkileri_Rol_RolTanimiId_YetkiKodu",
                table: "RolYetkileri",
                columns: new[] { "Rol", "RolTanimiId", "YetkiKodu" },
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_QrMenuUrunleri_SubeId_UrunId",
                table: "QrMenuUrunleri",
                columns: new[] { "SubeId", "UrunId" },
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_QrMenuAyarlari_SubeId_Modul",
                table: "QrMenuAyarlari",
                columns: new[] { "SubeId", "Modul" },
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            // The same AuthUserId may appear on several deleted Personeller rows but on at most
            // one live row.
            migrationBuilder.CreateIndex(
                name: "IX_Personeller_AuthUserId",
                table: "Personeller",
                column: "AuthUserId",
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_PersonelCihazJetonlari_Jeton",
                table: "PersonelCihazJetonlari",
                column: "Jeton",
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_PersonelBildirimTercihleri_PersonelId_Tur",
                table: "PersonelBildirimTercihleri",
                columns: new[] { "PersonelId", "Tur" },
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_PersonelArayuzTercihleri_PersonelId_Uygulama",
                table: "PersonelArayuzTercihleri",
                columns: new[] { "PersonelId", "Uygulama" },
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            // Uniqueness is per OdemeTipiId and Anahtar pair. The same Anahtar under different
            // OdemeTipiId values never conflicts, whether the rows are deleted or not.
            migrationBuilder.CreateIndex(
                name: "IX_OdemeTipiParametreleri_OdemeTipiId_Anahtar",
                table: "OdemeTipiParametreleri",
                columns: new[] { "OdemeTipiId", "Anahtar" },
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_MuhasebeFisleri_SubeId_FisNo",
                table: "MuhasebeFisleri",
                columns: new[] { "SubeId", "FisNo" },
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_MobilKopruAyarlari_SubeId_Hedef",
                table: "MobilKopruAyarlari",
                columns: new[] { "SubeId", "Hedef" },
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            // This is the first of the two Masalar indexes. Both use the same filter, so
            // soft-deleting a table row frees its MasaNo and its Numara together.
            migrationBuilder.CreateIndex(
                name: "IX_Masalar_SalonId_MasaNo",
                table: "Masalar",
                columns: new[] { "SalonId", "MasaNo" },
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_Masalar_SalonId_Numara",
                table: "Masalar",
                columns: new[] { "SalonId", "Numara" },
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            // Keyed on SubeId alone, so at most one live KuryeAyarlari row exists per SubeId,
            // while deleted rows for that SubeId may pile up without limit.
            migrationBuilder.CreateIndex(
                name: "IX_KuryeAyarlari_SubeId",
                table: "KuryeAyarlari",
                column: "SubeId",
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_KisiselKategoriUrunleri_KisiselKategoriId_UrunId",
                table: "KisiselKategoriUrunleri",
                columns: new[] { "KisiselKategoriId", "UrunId" },
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            // At most one live KdsKuyruklari row per AdisyonKalemId. Deleted rows for the same
            // AdisyonKalemId are not counted.
            migrationBuilder.CreateIndex(
                name: "IX_KdsKuyruklari_AdisyonKalemId",
                table: "KdsKuyruklari",
                column: "AdisyonKalemId",
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");

            // Here the two conditions are combined, so a row takes part only when Durum is 'Acik'
            // and it is not deleted. Example: two rows with equal SubeId, CihazId and Modul, both
            // with Durum 'Acik', are allowed if one has RowIsDeleted true. They are rejected if
            // both are false. Rows with any other Durum never conflict. Durum is compared with a
            // quoted string literal, so the column must hold text.
            migrationBuilder.CreateIndex(
                name: "IX_KasaOturumlari_SubeId_CihazId_Modul",
                table: "KasaOturumlari",
                columns: new[] { "SubeId", "CihazId", "Modul" },
                unique: true,
                filter: "\"Durum\" = 'Acik' AND \"RowIsDeleted\" = false",
                schema: "restoran");

            // This is the last create. Up ends with the same twenty index names it started with,
            // so anything that looks these indexes up by name still finds them.
            migrationBuilder.CreateIndex(
                name: "IX_AdisyonKalemSecenekleri_AdisyonKalemId_UrunSecenekId",
                table: "AdisyonKalemSecenekleri",
                columns: new[] { "AdisyonKalemId", "UrunSecenekId" },
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down mirrors Up. It first drops the filtered indexes, for the same naming reason,
            // then recreates the earlier definitions.
            migrationBuilder.DropIndex(
                name: "IX_TicariBelgeler_SubeId_BelgeTuru_BelgeNo",
                table: "TicariBelgeler",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_SistemAyarlari_Anahtar",
                table: "SistemAyarlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_SatinAlmaSiparisleri_SubeId_SiparisNo",
                table: "SatinAlmaSiparisleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_RolYetkileri_Rol_RolTanimiId_YetkiKodu",
                table: "RolYetkileri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_QrMenuUrunleri_SubeId_UrunId",
                table: "QrMenuUrunleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_QrMenuAyarlari_SubeId_Modul",
                table: "QrMenuAyarlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Personeller_AuthUserId",
                table: "Personeller",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_PersonelCihazJetonlari_Jeton",
                table: "PersonelCihazJetonlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_PersonelBildirimTercihleri_PersonelId_Tur",
                table: "PersonelBildirimTercihleri",
                schema: "restoran");

            // Dropping the filtered PersonelArayuzTercihleri index leaves the PersonelId and
            // Uygulama pair unchecked until the unfiltered version is recreated below.
            migrationBuilder.DropIndex(
                name: "IX_PersonelArayuzTercihleri_PersonelId_Uygulama",
                table: "PersonelArayuzTercihleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_OdemeTipiParametreleri_OdemeTipiId_Anahtar",
                table: "OdemeTipiParametreleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_MuhasebeFisleri_SubeId_FisNo",
                table: "MuhasebeFisleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_MobilKopruAyarlari_SubeId_Hedef",
                table: "MobilKopruAyarlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Masalar_SalonId_MasaNo",
                table: "Masalar",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Masalar_SalonId_Numara",
                table: "Masalar",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_KuryeAyarlari_SubeId",
                table: "KuryeAyarlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_KisiselKategoriUrunleri_KisiselKategoriId_UrunId",
                table: "KisiselKategoriUrunleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_KdsKuyruklari_AdisyonKalemId",
                table: "KdsKuyruklari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_KasaOturumlari_SubeId_CihazId_Modul",
                table: "KasaOturumlari",
                schema: "restoran");

            // After this drop, the schema holds none of the twenty indexes, and the creates below
            // rebuild them without the RowIsDeleted filter.
            migrationBuilder.DropIndex(
                name: "IX_AdisyonKalemSecenekleri_AdisyonKalemId_UrunSecenekId",
                table: "AdisyonKalemSecenekleri",
                schema: "restoran");

            // An unfiltered unique index checks every row, deleted ones included. Suppose that,
            // while Up was in effect, a deleted row and a live row came to share a key, such as
            // two TicariBelgeler rows with the same SubeId, BelgeTuru and BelgeNo. This create
            // then fails, and Down cannot finish until such duplicates are removed or changed.
            migrationBuilder.CreateIndex(
                name: "IX_TicariBelgeler_SubeId_BelgeTuru_BelgeNo",
                table: "TicariBelgeler",
                columns: new[] { "SubeId", "BelgeTuru", "BelgeNo" },
                unique: true,
                schema: "restoran");

            // SistemAyarlari goes back to one row per Anahtar across the whole table, regardless
            // of RowIsDeleted.
            migrationBuilder.CreateIndex(
                name: "IX_SistemAyarlari_Anahtar",
                table: "SistemAyarlari",
                column: "Anahtar",
                unique: true,
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_SatinAlmaSiparisleri_SubeId_SiparisNo",
                table: "SatinAlmaSiparisleri",
                columns: new[] { "SubeId", "SiparisNo" },
                unique: true,
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_RolYetkileri_Rol_RolTanimiId_YetkiKodu",
                table: "RolYetkileri",
                columns: new[] { "Rol", "RolTanimiId", "YetkiKodu" },
                unique: true,
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_QrMenuUrunleri_SubeId_UrunId",
                table: "QrMenuUrunleri",
                columns: new[] { "SubeId", "UrunId" },
                unique: true,
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_QrMenuAyarlari_SubeId_Modul",
                table: "QrMenuAyarlari",
                columns: new[] { "SubeId", "Modul" },
                unique: true,
                schema: "restoran");

            // Restoring this index requires that no AuthUserId appears on more than one
            // Personeller row of any state, deleted rows included.
            migrationBuilder.CreateIndex(
                name: "IX_Personeller_AuthUserId",
                table: "Personeller",
                column: "AuthUserId",
                unique: true,
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_PersonelCihazJetonlari_Jeton",
                table: "PersonelCihazJetonlari",
                column: "Jeton",
                unique: true,
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_PersonelBildirimTercihleri_PersonelId_Tur",
                table: "PersonelBildirimTercihleri",
                columns: new[] { "PersonelId", "Tur" },
                unique: true,
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_PersonelArayuzTercihleri_PersonelId_Uygulama",
                table: "PersonelArayuzTercihleri",
                columns: new[] { "PersonelId", "Uygulama" },
                unique: true,
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_OdemeTipiParametreleri_OdemeTipiId_Anahtar",
                table: "OdemeTipiParametreleri",
                columns: new[] { "OdemeTipiId", "Anahtar" },
                unique: true,
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_MuhasebeFisleri_SubeId_FisNo",
                table: "MuhasebeFisleri",
                columns: new[] { "SubeId", "FisNo" },
                unique: true,
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_MobilKopruAyarlari_SubeId_Hedef",
                table: "MobilKopruAyarlari",
                columns: new[] { "SubeId", "Hedef" },
                unique: true,
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_Masalar_SalonId_MasaNo",
                table: "Masalar",
                columns: new[] { "SalonId", "MasaNo" },
                unique: true,
                schema: "restoran");

            // The second Masalar index is restored unfiltered as well. Both the SalonId and MasaNo
            // pair and the SalonId and Numara pair must be free of duplicates among all rows for
            // Down to succeed.
            migrationBuilder.CreateIndex(
                name: "IX_Masalar_SalonId_Numara",
                table: "Masalar",
                columns: new[] { "SalonId", "Numara" },
                unique: true,
                schema: "restoran");

            // Without the filter, KuryeAyarlari again allows only one row per SubeId in total, so
            // a deleted row and a live row for the same SubeId would make this step fail.
            migrationBuilder.CreateIndex(
                name: "IX_KuryeAyarlari_SubeId",
                table: "KuryeAyarlari",
                column: "SubeId",
                unique: true,
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_KisiselKategoriUrunleri_KisiselKategoriId_UrunId",
                table: "KisiselKategoriUrunleri",
                columns: new[] { "KisiselKategoriId", "UrunId" },
                unique: true,
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_KdsKuyruklari_AdisyonKalemId",
                table: "KdsKuyruklari",
                column: "AdisyonKalemId",
                unique: true,
                schema: "restoran");

            // KasaOturumlari is restored with its Durum filter alone rather than with no filter;
            // only the RowIsDeleted part is removed. Deleted rows with Durum 'Acik' then count
            // again, so two such rows with the same SubeId, CihazId and Modul would block this
            // step.
            migrationBuilder.CreateIndex(
                name: "IX_KasaOturumlari_SubeId_CihazId_Modul",
                table: "KasaOturumlari",
                columns: new[] { "SubeId", "CihazId", "Modul" },
                unique: true,
                filter: "\"Durum\" = 'Acik'",
                schema: "restoran");

            // This is the final create of Down. The schema is back to twenty unique indexes with
            // their earlier definitions, and only KasaOturumlari keeps a filter.
            migrationBuilder.CreateIndex(
                name: "IX_AdisyonKalemSecenekleri_AdisyonKalemId_UrunSecenekId",
                table: "AdisyonKalemSecenekleri",
                columns: new[] { "AdisyonKalemId", "UrunSecenekId" },
                unique: true,
                schema: "restoran");
        }
    }
}
