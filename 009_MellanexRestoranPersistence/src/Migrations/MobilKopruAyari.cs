/*
 * An Entity Framework Core migration whose Up step creates one PostgreSQL table in the "restoran"
 * schema. The table holds a server address, optional key identifier and secret key, two slugs, two
 * feature flags, optional license, connection and save timestamps, and row audit columns. It then
 * adds two indexes, one of which allows a single row per SubeId.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260826231310_MobilKopruAyari")]
    public partial class MobilKopruAyari : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The string lengths are enforced by the database, so writing a longer value fails.
            // Timestamps are stored without a time zone, so no offset is kept. Because the key,
            // secret and slug columns are nullable, a row can exist before those values are filled
            // in.
            migrationBuilder.CreateTable(
                name: "MobilKopruAyarlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    SunucuAdresi = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: false),
                    AnahtarKimligi = table.Column<string>(type: "character varying(32)", maxLength: 32, nullable: true),
                    GizliAnahtar = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true),
                    IsletmeSlug = table.Column<string>(type: "character varying(24)", maxLength: 24, nullable: true),
                    SubeSlug = table.Column<string>(type: "character varying(24)", maxLength: 24, nullable: true),
                    BossAcikMi = table.Column<bool>(type: "boolean", nullable: false),
                    KuryeAcikMi = table.Column<bool>(type: "boolean", nullable: false),
                    LisansBitisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    SonBaglantiTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    SonKayitTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Id alone is the key. No database default is declared for it, so the
                    // inserting code must supply the value.
                    table.PrimaryKey("PK_MobilKopruAyarlari", x => x.Id);
                });

            // RowIsActive comes first in this index, so it serves filters on both flags or on
            // RowIsActive alone, but not filters on RowIsDeleted alone.
            migrationBuilder.CreateIndex(
                name: "IX_MobilKopruAyarlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "MobilKopruAyarlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // The index is unique and does not include RowIsDeleted. A second row with the same
            // SubeId is therefore rejected, even when the existing row is flagged deleted.
            migrationBuilder.CreateIndex(
                name: "IX_MobilKopruAyarlari_SubeId",
                schema: "restoran",
                table: "MobilKopruAyarlari",
                column: "SubeId",
                unique: true);
        }
    }
}
