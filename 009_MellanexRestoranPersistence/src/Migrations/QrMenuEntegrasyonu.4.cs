/*
 * Moves the PostgreSQL schema forward and back as an Entity Framework Core migration. Up adds
 * flag, number and price columns to existing tables, then creates the QrMenuTasarimlari table with
 * its audit foreign keys and indexes. Down drops that table and then every column Up added. Up
 * assumes Tenants, Boyutlar, UrunIcerikleri, PiseAyarlari, KisimUrunleri, Ayarlar and
 * KisiKullanicilari already exist. Rolling back loses the data held in the dropped table and
 * columns.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260823215849_QrMenuEntegrasyonu")]
    public partial class QrMenuEntegrasyonu : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each NOT NULL column added here has a default because PostgreSQL must fill the
            // column for rows already in the table. Without a default, the ALTER fails on a
            // non-empty table. Every existing tenant starts with false.
            migrationBuilder.AddColumn<bool>(
                name: "QrMenuSiparisAktif",
                table: "Tenants",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // Existing Boyutlar rows start at false, so they read as switched off until they are
            // updated.
            migrationBuilder.AddColumn<bool>(
                name: "MenuGorunurluk",
                table: "Boyutlar",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // This uses the same column name as on Boyutlar and KisimUrunleri, but each table
            // keeps its own separate value.
            migrationBuilder.AddColumn<bool>(
                name: "MenuGorunurluk",
                table: "UrunIcerikleri",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // numeric(18,2) keeps two decimals and at most 16 digits before the point. PostgreSQL
            // rounds extra decimals when storing, so 12.345 becomes 12.35, and a larger whole part
            // raises an overflow error. Existing rows get 0.
            migrationBuilder.AddColumn<decimal>(
                name: "OzelSatisFiyati",
                table: "UrunIcerikleri",
                type: "numeric(18,2)",
                precision: 18,
                scale: 2,
                nullable: false,
                defaultValue: 0m);

            // This is stored apart from the price column, so a row can hold a nonzero
            // OzelSatisFiyati while this flag stays false.
            migrationBuilder.AddColumn<bool>(
                name: "OzelSatisFiyatiKullan",
                table: "UrunIcerikleri",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // Integer settings default to 0 for existing PiseAyarlari rows. What 0 means is left
            // to the code that reads them.
            migrationBuilder.AddColumn<int>(
                name: "PiseOdemeSekli",
                table: "PiseAyarlari",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "PiseOtomatikOdemeSuresi",
                table: "PiseAyarlari",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<bool>(
                name: "PiseWebSikayetButonu",
                table: "PiseAyarlari",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "SicakMenu",
                table: "PiseAyarlari",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "MenuGorunurluk",
                table: "KisimUrunleri",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "AnaKategoriMenuGorunum",
                table: "Ayarlar",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "MasaQrMenu",
                table: "Ayarlar",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // Unlike the other added columns, this one is nullable with no default, so existing
            // Ayarlar rows get NULL.
            migrationBuilder.AddColumn<string>(
                name: "QrMenuLogo",
                table: "Ayarlar",
                type: "text",
                nullable: true);

            // Id is identity by default, so PostgreSQL supplies values but still accepts an
            // explicit Id on insert. Ad is capped at 200 characters and DeleteReason at 500, and
            // the database rejects longer strings. IsDeleted has no default, so each insert must
            // supply it.
            migrationBuilder.CreateTable(
                name: "QrMenuTasarimlari",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    Ad = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: true),
                    PageSettingPersonel = table.Column<string>(type: "text", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    CreatedByUserId = table.Column<int>(type: "integer", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    UpdatedByUserId = table.Column<int>(type: "integer", nullable: true),
                    DeletedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    DeletedByUserId = table.Column<int>(type: "integer", nullable: true),
                    DeleteReason = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    IsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_QrMenuTasarimlari", x => x.Id);
                    // The three audit foreign keys pass no onDelete, so NoAction applies, and
                    // deleting a KisiKullanicilari row that one of these columns still references
                    // fails. The columns are nullable, so a row may have no creator, updater or
                    // deleter.
                    table.ForeignKey(
                        name: "FK_QrMenuTasarimlari_KisiKullanicilari_CreatedByUserId",
                        column: x => x.CreatedByUserId,
                        principalTable: "KisiKullanicilari",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_QrMenuTasarimlari_KisiKullanicilari_DeletedByUserId",
                        column: x => x.DeletedByUserId,
                        principalTable: "KisiKullanicilari",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_QrMenuTasarimlari_KisiKullanicilari_UpdatedByUserId",
                        column: x => x.UpdatedByUserId,
                        principalTable: "KisiKullanicilari",
                        principalColumn: "Id");
                });

            // PostgreSQL does not index foreign key columns on its own. These indexes serve joins
            // on the user columns and the reference checks made when a user row is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_QrMenuTasarimlari_CreatedByUserId",
                table: "QrMenuTasarimlari",
                column: "CreatedByUserId");

            migrationBuilder.CreateIndex(
                name: "IX_QrMenuTasarimlari_DeletedByUserId",
                table: "QrMenuTasarimlari",
                column: "DeletedByUserId");

            migrationBuilder.CreateIndex(
                name: "IX_QrMenuTasarimlari_UpdatedByUserId",
                table: "QrMenuTasarimlari",
                column: "UpdatedByUserId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its primary key, foreign keys and indexes, so Down
            // needs no separate calls for them. All stored rows are lost.
            migrationBuilder.DropTable(
                name: "QrMenuTasarimlari");

            // Dropping a column discards its values. Running Up again restores only the defaults,
            // not earlier data.
            migrationBuilder.DropColumn(
                name: "QrMenuSiparisAktif",
                table: "Tenants");

            migrationBuilder.DropColumn(
                name: "MenuGorunurluk",
                table: "Boyutlar");

            migrationBuilder.DropColumn(
                name: "MenuGorunurluk",
                table: "UrunIcerikleri");

            // The stored amounts go with the column, and the numeric precision returns only if Up
            // runs again.
            migrationBuilder.DropColumn(
                name: "OzelSatisFiyati",
                table: "UrunIcerikleri");

            migrationBuilder.DropColumn(
                name: "OzelSatisFiyatiKullan",
                table: "UrunIcerikleri");

            migrationBuilder.DropColumn(
                name: "PiseOdemeSekli",
                table: "PiseAyarlari");

            migrationBuilder.DropColumn(
                name: "PiseOtomatikOdemeSuresi",
                table: "PiseAyarlari");

            migrationBuilder.DropColumn(
                name: "PiseWebSikayetButonu",
                table: "PiseAyarlari");

            migrationBuilder.DropColumn(
                name: "SicakMenu",
                table: "PiseAyarlari");

            migrationBuilder.DropColumn(
                name: "MenuGorunurluk",
                table: "KisimUrunleri");

            migrationBuilder.DropColumn(
                name: "AnaKategoriMenuGorunum",
                table: "Ayarlar");

            migrationBuilder.DropColumn(
                name: "MasaQrMenu",
                table: "Ayarlar");

            // This is the last reversal. After it, every table Up altered is back to its shape
            // before Up ran.
            migrationBuilder.DropColumn(
                name: "QrMenuLogo",
                table: "Ayarlar");
        }
    }
}
