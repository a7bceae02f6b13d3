/*
 * An Entity Framework Core migration for PostgreSQL in the restoran schema that adds two lookup
 * tables, MusteriTurleri and RolTanimlari, and links them to Cariler and Personeller through new
 * nullable foreign-key columns. It also replaces the single-column unique index on
 * KodSablonlari.Varlik with a unique index on Varlik and the new KapsamId. Up works in a fixed
 * order: columns and tables first, then indexes, then foreign keys. Down undoes these steps in
 * reverse and restores the old Varlik index last.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class MusteriTuruRolTanimiVeKapsamliKodSablonu : Migration
    {
        /// <summary>
        /// Builds the new schema in dependency order, so both referenced tables exist before any
        /// foreign key points at them.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The old index must go before the composite one is created. While it exists, two
            // templates with the same Varlik but different KapsamId would still collide.
            migrationBuilder.DropIndex(
                name: "IX_KodSablonlari_Varlik",
                schema: "restoran",
                table: "KodSablonlari");

            // The new reference columns are nullable, so rows already in Personeller,
            // KodSablonlari and Cariler receive null. No default value or backfill is needed for
            // the migration to succeed.
            migrationBuilder.AddColumn<Guid>(
                name: "RolTanimiId",
                schema: "restoran",
                table: "Personeller",
                type: "uuid",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "KapsamId",
                schema: "restoran",
                table: "KodSablonlari",
                type: "uuid",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "MusteriTuruId",
                schema: "restoran",
                table: "Cariler",
                type: "uuid",
                nullable: true);

            // The Ad and Sira columns have no default here, so any seed rows must supply them.
            // RowIsActive and RowIsDeleted must be supplied as well.
            migrationBuilder.CreateTable(
                name: "MusteriTurleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: true),
                    Ad = table.Column<string>(type: "character varying(60)", maxLength: 60, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Sira = table.Column<short>(type: "smallint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MusteriTurleri", x => x.Id);
                });

            // This table has the same shape as MusteriTurleri plus TabanRol, a required string of
            // at most 40 characters.
            migrationBuilder.CreateTable(
                name: "RolTanimlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: true),
                    Ad = table.Column<string>(type: "character varying(60)", maxLength: 60, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Sira = table.Column<short>(type: "smallint", nullable: false),
                    TabanRol = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_RolTanimlari", x => x.Id);
                });

            // Indexing each new foreign-key column keeps joins from the child tables fast. It also
            // speeds up the referential check made when a parent row is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_Personeller_RolTanimiId",
                schema: "restoran",
                table: "Personeller",
                column: "RolTanimiId");

            // Template uniqueness now holds per Varlik and KapsamId pair. For example, Varlik X
            // may exist once for scope A and once for scope B. Under PostgreSQL's default
            // unique-index rules, rows whose KapsamId is null do not count as duplicates of each
            // other.
            migrationBuilder.CreateIndex(
                name: "IX_KodSablonlari_Varlik_KapsamId",
                schema: "restoran",
                table: "KodSablonlari",
                columns: new[] { "Varlik", "KapsamId" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_Cariler_MusteriTuruId",
                schema: "restoran",
                table: "Cariler",
                column: "MusteriTuruId");

            // A second customer type with an existing Ad is rejected at insert time by this index.
            migrationBuilder.CreateIndex(
                name: "IX_MusteriTurleri_Ad",
                schema: "restoran",
                table: "MusteriTurleri",
                column: "Ad",
                unique: true);

            // This composite index suits queries that filter on both the active and deleted flags
            // together.
            migrationBuilder.CreateIndex(
                name: "IX_MusteriTurleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "MusteriTurleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_RolTanimlari_Ad",
                schema: "restoran",
                table: "RolTanimlari",
                column: "Ad",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_RolTanimlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "RolTanimlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Restrict makes deleting a customer type fail while any Cariler row still references
            // it. Such rows must be detached or reassigned first.
            migrationBuilder.AddForeignKey(
                name: "FK_Cariler_MusteriTurleri_MusteriTuruId",
                schema: "restoran",
                table: "Cariler",
                column: "MusteriTuruId",
                principalSchema: "restoran",
                principalTable: "MusteriTurleri",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            // The same restriction applies to role definitions that are still referenced by
            // Personeller rows.
            migrationBuilder.AddForeignKey(
                name: "FK_Personeller_RolTanimlari_RolTanimiId",
                schema: "restoran",
                table: "Personeller",
                column: "RolTanimiId",
                principalSchema: "restoran",
                principalTable: "RolTanimlari",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign keys are dropped before the tables because PostgreSQL refuses to drop a
            // table that is still referenced.
            migrationBuilder.DropForeignKey(
                name: "FK_Cariler_MusteriTurleri_MusteriTuruId",
                schema: "restoran",
                table: "Cariler");

            migrationBuilder.DropForeignKey(
                name: "FK_Personeller_RolTanimlari_RolTanimiId",
                schema: "restoran",
                table: "Personeller");

            // Dropping these tables discards all customer types and role definitions. The links to
            // them are discarded too when their columns are removed below.
            migrationBuilder.DropTable(
                name: "MusteriTurleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "RolTanimlari",
                schema: "restoran");

            // The indexes are removed before their columns, which mirrors the order in which Up
            // created them.
            migrationBuilder.DropIndex(
                name: "IX_Personeller_RolTanimiId",
                schema: "restoran",
                table: "Personeller");

            migrationBuilder.DropIndex(
                name: "IX_KodSablonlari_Varlik_KapsamId",
                schema: "restoran",
                table: "KodSablonlari");

            migrationBuilder.DropIndex(
                name: "IX_Cariler_MusteriTuruId",
                schema: "restoran",
                table: "Cariler");

            // Removing the columns loses every stored assignment of roles, scopes and customer
            // types.
            migrationBuilder.DropColumn(
                name: "RolTanimiId",
                schema: "restoran",
                table: "Personeller");

            migrationBuilder.DropColumn(
                name: "KapsamId",
                schema: "restoran",
                table: "KodSablonlari");

            migrationBuilder.DropColumn(
                name: "MusteriTuruId",
                schema: "restoran",
                table: "Cariler");

            // The old index is recreated only after KapsamId is gone. It fails if rows from
            // different scopes share a Varlik, so such duplicates must be resolved before rolling
            // back.
            migrationBuilder.CreateIndex(
                name: "IX_KodSablonlari_Varlik",
                schema: "restoran",
                table: "KodSablonlari",
                column: "Varlik",
                unique: true);
        }
    }
}
