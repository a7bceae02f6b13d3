/*
 * Moves per-scope code settings out of the separate KodSablonlari table onto the rows they belong
 * to, in the PostgreSQL "restoran" schema. Up first adds four columns to each of UrunKategorileri,
 * RolTanimlari and MusteriTurleri. It then fills those columns from KodSablonlari rows whose
 * KapsamId equals the target row's Id, and drops KodSablonlari last. Down reverses the schema
 * changes only: it drops the twelve columns and recreates KodSablonlari with its key and indexes,
 * but the table comes back empty and the copied values are lost.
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
    [Migration("20260915233545_KodSablonuKapsamTanimlarinaTasindi")]
    public partial class KodSablonuKapsamTanimlarinaTasindi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This column is nullable text with no default, so every existing row gets NULL here
            // until the UPDATE below sets it. The same holds for KodOneki and for both text
            // columns in the other two tables.
            migrationBuilder.AddColumn<string>(
                name: "KodAyraci",
                schema: "restoran",
                table: "UrunKategorileri",
                type: "text",
                nullable: true);

            // Rows without a copied template get 0 digits. Any code generator reading this must accept 0 as "no
            // padding" or reject it, because each such row will hold 0 until edited.
            migrationBuilder.AddColumn<short>(
                name: "KodBasamak",
                schema: "restoran",
                table: "UrunKategorileri",
                type: "smallint",
                nullable: false,
                defaultValue: (short)0);

            migrationBuilder.AddColumn<string>(
                name: "KodOneki",
                schema: "restoran",
                table: "UrunKategorileri",
                type: "text",
                nullable: true);

            // Categories without a copied template start at 0 here, so whatever generates codes must treat 0 as its
            // starting value rather than as a value already issued.
            migrationBuilder.AddColumn<int>(
                name: "SonrakiKodDegeri",
                schema: "restoran",
                table: "UrunKategorileri",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            // The same four columns, with the same types and defaults, are repeated for
            // RolTanimlari and then MusteriTurleri. All three tables end up with one shape, so the
            // loop below can fill every one of them with a single statement template.
            migrationBuilder.AddColumn<string>(
                name: "KodAyraci",
                schema: "restoran",
                table: "RolTanimlari",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<short>(
                name: "KodBasamak",
                schema: "restoran",
                table: "RolTanimlari",
                type: "smallint",
                nullable: false,
                defaultValue: (short)0);

            migrationBuilder.AddColumn<string>(
                name: "KodOneki",
                schema: "restoran",
                table: "RolTanimlari",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "SonrakiKodDegeri",
                schema: "restoran",
                table: "RolTanimlari",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<string>(
                name: "KodAyraci",
                schema: "restoran",
                table: "MusteriTurleri",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<short>(
                name: "KodBasamak",
                schema: "restoran",
                table: "MusteriTurleri",
                type: "smallint",
                nullable: false,
                defaultValue: (short)0);

            migrationBuilder.AddColumn<string>(
                name: "KodOneki",
                schema: "restoran",
                table: "MusteriTurleri",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "SonrakiKodDegeri",
                schema: "restoran",
                table: "MusteriTurleri",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            // Stored template settings are copied onto the scope rows they belong to before the
            // table is dropped; templates without a matching scope row are not carried over.
            foreach (var tablo in new[] { "UrunKategorileri", "RolTanimlari", "MusteriTurleri" })
            {
                // This must run after all twelve AddColumn calls, since it writes to those
                // columns. The interpolated name comes only from the fixed array above. The quoted
                // identifiers keep PostgreSQL from folding them to lower case. The WHERE tests
                // KapsamId alone, so inactive or deleted template rows are copied too, and rows
                // with no match keep NULL and 0. If two templates share a KapsamId with different
                // Varlik values, PostgreSQL applies one of them, with no defined choice.
                migrationBuilder.Sql(
                    $@"UPDATE restoran.""{tablo}"" AS t SET ""KodOneki"" = k.""Sema"", ""KodAyraci"" = k.""Varsayilan"", ""KodBasamak"" = k.""Hane"", ""SonrakiKodDegeri"" = k.""SiradakiNo"" FROM restoran.""KodSablonlari"" AS k WHERE k.""KapsamId"" = t.""Id"";");
            }

            // Dropping comes last so the copy above can still read the table. Template rows whose
            // KapsamId matched no row in any of the three tables are discarded here.
            migrationBuilder.DropTable(
                name: "KodSablonlari",
                schema: "restoran");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down drops every added column before recreating the template table. Nothing copies
            // values back, so each setting stored on scope rows is lost when rolling back.
            migrationBuilder.DropColumn(
                name: "KodAyraci",
                schema: "restoran",
                table: "UrunKategorileri");

            migrationBuilder.DropColumn(
                name: "KodBasamak",
                schema: "restoran",
                table: "UrunKategorileri");

            migrationBuilder.DropColumn(
                name: "KodOneki",
                schema: "restoran",
                table: "UrunKategorileri");

            migrationBuilder.DropColumn(
                name: "SonrakiKodDegeri",
                schema: "restoran",
                table: "UrunKategorileri");

            migrationBuilder.DropColumn(
                name: "KodAyraci",
                schema: "restoran",
                table: "RolTanimlari");

            migrationBuilder.DropColumn(
                name: "KodBasamak",
                schema: "restoran",
                table: "RolTanimlari");

            migrationBuilder.DropColumn(
                name: "KodOneki",
                schema: "restoran",
                table: "RolTanimlari");

            migrationBuilder.DropColumn(
                name: "SonrakiKodDegeri",
                schema: "restoran",
                table: "RolTanimlari");

            migrationBuilder.DropColumn(
                name: "KodAyraci",
                schema: "restoran",
                table: "MusteriTurleri");

            migrationBuilder.DropColumn(
                name: "KodBasamak",
                schema: "restoran",
                table: "MusteriTurleri");

            migrationBuilder.DropColumn(
                name: "KodOneki",
                schema: "restoran",
                table: "MusteriTurleri");

            migrationBuilder.DropColumn(
                name: "SonrakiKodDegeri",
                schema: "restoran",
                table: "MusteriTurleri");

            // The recreated columns are narrower than the text columns Up added: varchar(3) and
            // varchar(12). KodAyraci is NOT NULL here, though it is nullable on the scope tables.
            // The table also gains the Row* audit columns and Varlik, which the scope tables never
            // held.
            migrationBuilder.CreateTable(
                name: "KodSablonlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    KodOneki = table.Column<string>(type: "character varying(3)", maxLength: 3, nullable: true),
                    KapsamId = table.Column<Guid>(type: "uuid", nullable: true),
                    KodAyraci = table.Column<string>(type: "character varying(12)", maxLength: 12, nullable: false),
                    RowCreated = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowLastModified = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    KodBasamak = table.Column<short>(type: "smallint", nullable: false),
                    SonrakiKodDegeri = table.Column<int>(type: "integer", nullable: false),
                    Varlik = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false)
                },
                constraints: table =>
                {
                    // Id is the only key. Nothing here links KapsamId back to the three scope
                    // tables by a foreign key.
                    table.PrimaryKey("PK_KodSablonlari", x => x.Id);
                });

            // This is a plain, non-unique index over the two flag columns, so any mix of active
            // and deleted rows is allowed.
            migrationBuilder.CreateIndex(
                name: "IX_KodSablonlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "KodSablonlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // The pair is unique, but KapsamId is nullable, and PostgreSQL treats NULLs as
            // distinct in a unique index by default. For example, two rows with Varlik "X" and a
            // null KapsamId can both exist. Two rows with Varlik "X" and the same non-null
            // KapsamId are rejected.
            migrationBuilder.CreateIndex(
                name: "IX_KodSablonlari_Varlik_KapsamId",
                schema: "restoran",
                table: "KodSablonlari",
                columns: new[] { "Varlik", "KapsamId" },
                unique: true);
        }
    }
}
