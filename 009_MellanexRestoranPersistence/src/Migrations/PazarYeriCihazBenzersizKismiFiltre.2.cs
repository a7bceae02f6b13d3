/*
 * Reworks the pazar_yeri_cihazlar table through EF Core's migration runner, which calls Up to
 * apply the change and Down to revert it. Up first rewrites Durum on rows with SubeAyarlarTipi 8
 * in three ordered statements. It then replaces the MenuEslestirmeFormAyarlari link with a
 * nullable AktarilacakSablonId foreign key to si_aktar_pazar_yeri_sablonlar and adds
 * SubeBazliMenuKullanimi. Finally it rebuilds the four-column unique index so that rows with Durum
 * 3 are left out. Down reverses the schema steps in reverse order but leaves the rewritten Durum
 * values in place.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261014141742_PazarYeriCihazBenzersizKismiFiltre")]
    public partial class PazarYeriCihazBenzersizKismiFiltre : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // For SubeAyarlarTipi 8, every row at Durum 3 moves to 4. Because this runs first, the
            // next two statements no longer find Durum 3 on these rows.
            migrationBuilder.Sql("""
                UPDATE pazar_yeri_cihazlar SET "Durum" = 4
                 WHERE "SubeAyarlarTipi" = 8
                   AND "Durum" = 3
                   AND "Durum" IS DISTINCT FROM 4;
                """);
            // Rows at Durum 0 become 6 when they have a si_aktar_pazar_yeri_cihaz_eslesmeler row
            // whose DisUygulamaId equals the device Id, with Durum 1 and no BelgeId.
            migrationBuilder.Sql("""
                UPDATE pazar_yeri_cihazlar pc SET "Durum" = 6
                  FROM si_aktar_pazar_yeri_cihaz_eslesmeler sape
                 WHERE pc."SubeAyarlarTipi" = 8
                   AND pc."Durum" IN (0, 3)
                   AND sape."DisUygulamaId" = pc."Id"
                   AND sape."Durum" = 1
                   AND sape."BelgeId" IS NULL;
                """);
            // The same join with a BelgeId present sets 5, and it also picks up rows just set to
            // 6, so this step wins. For example, a Durum 0 device with one match lacking BelgeId
            // and one match having it goes to 6 in the previous step and then to 5 here.
            migrationBuilder.Sql("""
                UPDATE pazar_yeri_cihazlar pc SET "Durum" = 5
                  FROM si_aktar_pazar_yeri_cihaz_eslesmeler sape
                 WHERE pc."SubeAyarlarTipi" = 8
                   AND pc."Durum" IN (0, 6, 3)
                   AND sape."DisUygulamaId" = pc."Id"
                   AND sape."Durum" = 1
                   AND sape."BelgeId" IS NOT NULL;
                """);

            // The foreign key is dropped before its column MenuEslestirmeFormAyarlari, and that
            // column's values are lost with it.
            migrationBuilder.DropForeignKey(
                name: "fk_pazar_yeri_cihazlar_pazaryeri_menu_eslestirme_form_ayarlar~",
                table: "pazar_yeri_cihazlar");

            // The unfiltered unique index is dropped so it can be recreated under the same name
            // with a filter.
            migrationBuilder.DropIndex(
                name: "ix_pazar_yeri_cihazlar_UygulamaId_BaglantiTipi_OdemeYontemiId_~",
                table: "pazar_yeri_cihazlar");

            migrationBuilder.DropColumn(
                name: "MenuEslestirmeFormAyarlari",
                table: "pazar_yeri_cihazlar");

            migrationBuilder.AddColumn<long>(
                name: "AktarilacakSablonId",
                table: "pazar_yeri_cihazlar",
                type: "bigint",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "SubeBazliMenuKullanimi",
                table: "pazar_yeri_cihazlar",
                type: "boolean",
                nullable: true);

            // Only rows whose Durum is not 3 must be unique on these four columns, so several
            // Durum 3 rows may share them. Creation fails if any other rows still duplicate each
            // other, and the Durum updates above run first, so their results decide which rows are
            // checked.
            migrationBuilder.Sql("""
                CREATE UNIQUE INDEX "ix_pazar_yeri_cihazlar_UygulamaId_BaglantiTipi_OdemeYontemiId_~"
                    ON pazar_yeri_cihazlar ("UygulamaId", "BaglantiTipi", "OdemeYontemiId", "PazarYeriSubeId")
                 WHERE "Durum" <> 3;
                """);

            migrationBuilder.CreateIndex(
                name: "ix_pazar_yeri_cihazlar_AktarilacakSablonId",
                table: "pazar_yeri_cihazlar",
                column: "AktarilacakSablonId");

            // The column is nullable, so devices without a template keep AktarilacakSablonId null.
            migrationBuilder.AddForeignKey(
                name: "FK_pazar_yeri_cihazlar_si_aktar_pazar_yeri_sablonlar_AktarilacakS~",
                table: "pazar_yeri_cihazlar",
                column: "AktarilacakSablonId",
                principalTable: "si_aktar_pazar_yeri_sablonlar",
                principalColumn: "Id");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down undoes only the schema changes; the Durum rewrites from Up stay.
            migrationBuilder.DropForeignKey(
                name: "FK_pazar_yeri_cihazlar_si_aktar_pazar_yeri_sablonlar_AktarilacakS~",
                table: "pazar_yeri_cihazlar");

            migrationBuilder.DropIndex(
                name: "ix_pazar_yeri_cihazlar_UygulamaId_BaglantiTipi_OdemeYontemiId_~",
                table: "pazar_yeri_cihazlar");

            migrationBuilder.DropIndex(
                name: "ix_pazar_yeri_cihazlar_AktarilacakSablonId",
                table: "pazar_yeri_cihazlar");

            migrationBuilder.DropColumn(
                name: "AktarilacakSablonId",
                table: "pazar_yeri_cihazlar");

            migrationBuilder.DropColumn(
                name: "SubeBazliMenuKullanimi",
                table: "pazar_yeri_cihazlar");

            // The re-added column starts empty, because the dropped values are not restored.
            migrationBuilder.AddColumn<string>(
                name: "MenuEslestirmeFormAyarlari",
                table: "pazar_yeri_cihazlar",
                type: "text",
                nullable: true);

            // The index is recreated without the Durum filter, so this step fails if any two rows,
            // Durum 3 rows included, share the four column values.
            migrationBuilder.CreateIndex(
                name: "ix_pazar_yeri_cihazlar_UygulamaId_BaglantiTipi_OdemeYontemiId_~",
                table: "pazar_yeri_cihazlar",
                columns: new[] { "UygulamaId", "BaglantiTipi", "OdemeYontemiId", "PazarYeriSubeId" },
                unique: true);

            migrationBuilder.AddForeignKey(
                name: "fk_pazar_yeri_cihazlar_pazaryeri_menu_eslestirme_form_ayarlar~",
                table: "pazar_yeri_cihazlar",
                column: "MenuEslestirmeFormAyarlari",
                principalTable: "pazaryeri_menu_eslestirme_form_ayarlari",
                principalColumn: "Id");
        }
    }
}
