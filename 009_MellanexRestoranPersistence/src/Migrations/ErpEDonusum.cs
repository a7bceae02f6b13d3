/*
 * An Entity Framework Core migration for PostgreSQL that adds three columns to the Cariler table
 * and creates the EBelgeAyarlari and EBelgeler tables in the restoran schema. It then builds
 * indexes on both new tables. The steps run in order: both tables are created before any index
 * refers to them, and EBelgeler's foreign key requires the TicariBelgeler table to already exist
 * in the same schema. The column types uuid, boolean and timestamp without time zone are
 * PostgreSQL types, so the migration targets only that provider.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ErpEDonusum : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so a default is required for it to be added to a table
            // that already has rows. Every existing Cariler row receives false.
            migrationBuilder.AddColumn<bool>(
                name: "EFaturaMukellefiMi",
                schema: "restoran",
                table: "Cariler",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // This column is nullable text with no length limit, so existing rows simply receive
            // NULL and no default is needed.
            migrationBuilder.AddColumn<string>(
                name: "GibEtiketi",
                schema: "restoran",
                table: "Cariler",
                type: "text",
                nullable: true);

            // This column is added like GibEtiketi: nullable, unlimited text, and NULL for every
            // existing row.
            migrationBuilder.AddColumn<string>(
                name: "Tckn",
                schema: "restoran",
                table: "Cariler",
                type: "text",
                nullable: true);

            // The settings table has several paired columns, each a full value of up to 512
            // characters alongside a Maskeli copy capped at 64. Saglayici is stored as non-Unicode
            // varchar(40). The four boolean flags and the Row* columns are NOT NULL with no
            // default, so every insert must supply them.
            migrationBuilder.CreateTable(
                name: "EBelgeAyarlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    Saglayici = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    ApiAnahtari = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true),
                    ApiAnahtariMaskeli = table.Column<string>(type: "character varying(64)", maxLength: 64, nullable: true),
                    ApiSifresi = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true),
                    ApiSifresiMaskeli = table.Column<string>(type: "character varying(64)", maxLength: 64, nullable: true),
                    GondericiVkn = table.Column<string>(type: "character varying(11)", maxLength: 11, nullable: true),
                    GondericiUnvan = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: true),
                    GondericiEtiket = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    EFaturaAktif = table.Column<bool>(type: "boolean", nullable: false),
                    EArsivAktif = table.Column<bool>(type: "boolean", nullable: false),
                    EIrsaliyeAktif = table.Column<bool>(type: "boolean", nullable: false),
                    SandboxMi = table.Column<bool>(type: "boolean", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // The key is the Guid Id column. No default value SQL is declared for it, so
                    // each inserted row must carry its own Id.
                    table.PrimaryKey("PK_EBelgeAyarlari", x => x.Id);
                });

            // SubeId has no foreign key constraint. Only TicariBelgeId is enforced, below.
            migrationBuilder.CreateTable(
                name: "EBelgeler",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    TicariBelgeId = table.Column<Guid>(type: "uuid", nullable: false),
                    Ettn = table.Column<Guid>(type: "uuid", nullable: false),
                    Tip = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Senaryo = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    BelgeNo = table.Column<string>(type: "character varying(32)", maxLength: 32, nullable: true),
                    GondericiEtiket = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    AliciEtiket = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    ZarfId = table.Column<string>(type: "character varying(64)", maxLength: 64, nullable: true),
                    GibYaniti = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    HataMesaji = table.Column<string>(type: "character varying(1000)", maxLength: 1000, nullable: true),
                    ImzaliXml = table.Column<string>(type: "text", nullable: true),
                    GonderimTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    YanitTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    IptalNedeni = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // This table also uses a Guid Id primary key with no database-side default,
                    // the same as EBelgeAyarlari.
                    table.PrimaryKey("PK_EBelgeler", x => x.Id);
                    // With Restrict, deleting a TicariBelgeler row is rejected while any EBelgeler
                    // row still points to it. This holds even if that EBelgeler row is
                    // soft-deleted, because the constraint ignores RowIsDeleted.
                    table.ForeignKey(
                        name: "FK_EBelgeler_TicariBelgeler_TicariBelgeId",
                        column: x => x.TicariBelgeId,
                        principalSchema: "restoran",
                        principalTable: "TicariBelgeler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // A composite index on the two row-state flags lets queries that filter on active,
            // non-deleted rows avoid a full scan.
            migrationBuilder.CreateIndex(
                name: "IX_EBelgeAyarlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "EBelgeAyarlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // The filtered unique index allows one non-deleted settings row per branch and
            // provider pair. For example, inserting a second row with the same SubeId and
            // Saglayici fails while the first has RowIsDeleted = false. It succeeds once the first
            // row is set to true. The column name is double-quoted because PostgreSQL folds
            // unquoted identifiers to lower case.
            migrationBuilder.CreateIndex(
                name: "IX_EBelgeAyarlari_SubeId_Saglayici",
                schema: "restoran",
                table: "EBelgeAyarlari",
                columns: new[] { "SubeId", "Saglayici" },
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // Unique only among rows not soft-deleted, so a soft-deleted document keeps its Ettn
            // while a live row may reuse it.
            migrationBuilder.CreateIndex(
                name: "IX_EBelgeler_Ettn",
                schema: "restoran",
                table: "EBelgeler",
                column: "Ettn",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            // This index mirrors the row-state index on EBelgeAyarlari so that EBelgeler queries
            // can filter active, non-deleted rows the same way.
            migrationBuilder.CreateIndex(
                name: "IX_EBelgeler_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "EBelgeler",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // The index is not unique, so one TicariBelgeler row can have many EBelgeler rows. It
            // also speeds up the foreign-key check that Restrict runs when a TicariBelgeler row is
            // deleted.
            migrationBuilder.CreateIndex(
                name: "IX_EBelgeler_TicariBelgeId",
                schema: "restoran",
                table: "EBelgeler",
                column: "TicariBelgeId");
        }
    }
}
