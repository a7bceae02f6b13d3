/*
 * Applying this migration creates the IsletmeProfilleri table in the restoran schema, with a uuid
 * primary key and two non-unique indexes. The Migration attribute's id is the key EF Core records
 * in its migrations history table to decide whether Up has already run. The DbContext attribute
 * ties the migration to RestoranDbContext, so only that context's migration commands pick it up.
 * Up creates the table before its indexes because each CreateIndex refers to the table's columns.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260827224526_IsletmeProfiliEklendi")]
    public partial class IsletmeProfiliEklendi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every string column is capped by character varying(n); a longer value makes the
            // insert or update fail rather than being cut short. SubelerJson is unbounded text.
            migrationBuilder.CreateTable(
                name: "IsletmeProfilleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    IsletmeNo = table.Column<string>(type: "character varying(16)", maxLength: 16, nullable: false),
                    IsletmeSlug = table.Column<string>(type: "character varying(24)", maxLength: 24, nullable: false),
                    Unvan = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: false),
                    VergiNo = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: true),
                    VergiDairesi = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    Yetkili = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    Telefon = table.Column<string>(type: "character varying(30)", maxLength: 30, nullable: true),
                    Eposta = table.Column<string>(type: "character varying(120)", maxLength: 120, nullable: true),
                    Adres = table.Column<string>(type: "character varying(400)", maxLength: 400, nullable: true),
                    SubelerJson = table.Column<string>(type: "text", nullable: true),
                    LisansBitisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    SonSenkronTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    SonSenkronHatasi = table.Column<string>(type: "character varying(400)", maxLength: 400, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // The migration gives Id no database default, so each row's uuid must be
                    // supplied in the insert itself.
                    table.PrimaryKey("PK_IsletmeProfilleri", x => x.Id);
                });

            // The index is created without IsUnique, so the database accepts several rows with the
            // same IsletmeNo; it speeds lookups by that column but does not enforce uniqueness.
            migrationBuilder.CreateIndex(
                name: "IX_IsletmeProfilleri_IsletmeNo",
                schema: "restoran",
                table: "IsletmeProfilleri",
                column: "IsletmeNo");

            // Column order matters in this composite B-tree index. A filter such as RowIsActive =
            // true AND RowIsDeleted = false, or one on RowIsActive alone, can use it. A filter on
            // RowIsDeleted alone cannot seek on it, because RowIsDeleted is not the leading
            // column.
            migrationBuilder.CreateIndex(
                name: "IX_IsletmeProfilleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "IsletmeProfilleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }
    }
}
