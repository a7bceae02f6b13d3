/*
 * Changes the restoran schema so that AdisyonNo is unique within each SubeId rather than across
 * the whole Adisyonlar table. It also adds two nullable timestamp columns to Subeler and creates
 * the SenkronKayitlari table with its indexes. Up drops the table-wide index before creating the
 * composite one. Down undoes the steps in reverse order and restores the single-column index last.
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
    [Migration("20261112132939_SubeSenkronu")]
    public partial class SubeSenkronu : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping this index lets different branches reuse the same number. For example,
            // SubeId A and SubeId B may each hold AdisyonNo 5 once the composite index below
            // replaces it.
            migrationBuilder.DropIndex(
                name: "IX_Adisyonlar_AdisyonNo",
                table: "Adisyonlar",
                schema: "restoran");

            // Both new columns are nullable, so existing Subeler rows get NULL and need no default
            // value.
            migrationBuilder.AddColumn<DateTime>(
                name: "SenkronBaslangici",
                schema: "restoran",
                table: "Subeler",
                type: "timestamp without time zone",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "SonSenkronTarihi",
                schema: "restoran",
                table: "Subeler",
                type: "timestamp without time zone",
                nullable: true);

            // The four Row* columns are non-nullable flags and dates. Only RowUpdatedDate allows
            // NULL.
            migrationBuilder.CreateTable(
                name: "SenkronKayitlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Tablo = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    KayitId = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    UygulananDegisim = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // The primary key is the only constraint declared here. SubeId is indexed
                    // below but has no foreign key, so the database does not check it against
                    // Subeler.
                    table.PrimaryKey("PK_SenkronKayitlari", x => x.Id);
                });

            // The filter leaves rows with AdisyonNo 0 out of the index. Any number of them may
            // exist in one branch, while a second non-zero AdisyonNo 7 under the same SubeId is
            // rejected.
            migrationBuilder.CreateIndex(
                name: "IX_Adisyonlar_SubeId_AdisyonNo",
                schema: "restoran",
                table: "Adisyonlar",
                columns: new[] { "SubeId", "AdisyonNo" },
                unique: true,
                filter: "\"AdisyonNo\" <> 0");

            migrationBuilder.CreateIndex(
                name: "IX_SenkronKayitlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "SenkronKayitlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_SenkronKayitlari_SubeId",
                schema: "restoran",
                table: "SenkronKayitlari",
                column: "SubeId");

            // SubeId is not part of this key, so each Tablo and KayitId pair can have at most one
            // log row across all branches.
            migrationBuilder.CreateIndex(
                name: "IX_SenkronKayitlari_Tablo_KayitId",
                schema: "restoran",
                table: "SenkronKayitlari",
                columns: new[] { "Tablo", "KayitId" },
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the log table discards every pending change record.
            migrationBuilder.DropTable(
                name: "SenkronKayitlari",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Adisyonlar_SubeId_AdisyonNo",
                schema: "restoran",
                table: "Adisyonlar");

            // Dropping the columns discards whatever timestamps were stored in them.
            migrationBuilder.DropColumn(
                name: "SenkronBaslangici",
                schema: "restoran",
                table: "Subeler");

            migrationBuilder.DropColumn(
                name: "SonSenkronTarihi",
                schema: "restoran",
                table: "Subeler");

            // Restoring the table-wide index succeeds only if no two rows share a non-zero
            // AdisyonNo across different SubeId values.
            migrationBuilder.CreateIndex(
                name: "IX_Adisyonlar_AdisyonNo",
                schema: "restoran",
                table: "Adisyonlar",
                column: "AdisyonNo",
                unique: true,
                filter: "\"AdisyonNo\" <> 0");
        }
    }
}
