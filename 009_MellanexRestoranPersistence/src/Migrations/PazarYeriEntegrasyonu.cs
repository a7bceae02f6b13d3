/*
 * Adds two tables to the "restoran" schema for marketplace integration: one holding per-platform
 * connection settings and sync state, and one holding incoming marketplace orders with customer,
 * delivery and total fields. Up creates both tables with a primary key on Id and then adds their
 * indexes. Down drops both tables, which removes their indexes with them. Neither table has a
 * foreign key, so the two can be created or dropped in either order. The column types and lengths
 * match the PazarYeriAyar and PazarYeriSiparis entries in BuildTargetModel of the partial class.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class PazarYeriEntegrasyonu : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Platform, SaticiId, ApiAnahtari and ApiSifresi are not null, while MagazaId,
            // YetkiliEposta and SonSenkronTarihi may be null. The Row* columns follow the same
            // layout as the other restoran entities: RowCreatedDate is required and RowUpdatedDate
            // is nullable.
            migrationBuilder.CreateTable(
                name: "PazarYeriAyarlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Platform = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    SaticiId = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    ApiAnahtari = table.Column<string>(type: "character varying(255)", maxLength: 255, nullable: false),
                    ApiSifresi = table.Column<string>(type: "character varying(255)", maxLength: 255, nullable: false),
                    MagazaId = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    YetkiliEposta = table.Column<string>(type: "character varying(150)", maxLength: 150, nullable: true),
                    SonSenkronTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Id has no database default. The model marks the uuid as ValueGeneratedOnAdd,
                    // so EF Core supplies the key on insert, not PostgreSQL.
                    table.PrimaryKey("PK_PazarYeriAyarlari", x => x.Id);
                });

            // Versiyon is a plain integer column, but the model marks it as a concurrency token.
            // EF Core therefore includes it in the WHERE clause of updates and deletes, and a
            // stale value fails the save instead of overwriting. The numeric(14,2) amounts hold at
            // most 12 integer digits, for example 999999999999.99.
            migrationBuilder.CreateTable(
                name: "PazarYeriSiparisleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Platform = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    PaketId = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    SiparisNo = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: false),
                    KaynakUygulama = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: true),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    TeslimatModeli = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    MusteriAdi = table.Column<string>(type: "character varying(150)", maxLength: 150, nullable: true),
                    MusteriTelefonu = table.Column<string>(type: "character varying(30)", maxLength: 30, nullable: true),
                    TeslimatAdresi = table.Column<string>(type: "character varying(1000)", maxLength: 1000, nullable: true),
                    MusteriNotu = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    KalemOzeti = table.Column<string>(type: "character varying(2000)", maxLength: 2000, nullable: false),
                    TeslimatTutari = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    ToplamTutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    OdemeYontemi = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    HamVeri = table.Column<string>(type: "text", nullable: true),
                    SiparisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    Versiyon = table.Column<int>(type: "integer", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PazarYeriSiparisleri", x => x.Id);
                });

            // This index allows at most one settings row per Platform. It has no filter, so a
            // soft-deleted row (RowIsDeleted true) still blocks a new row for the same platform.
            migrationBuilder.CreateIndex(
                name: "IX_PazarYeriAyarlari_Platform",
                schema: "restoran",
                table: "PazarYeriAyarlari",
                column: "Platform",
                unique: true);

            // Indexes the active and deleted flags, the same pair that every other restoran table
            // indexes.
            migrationBuilder.CreateIndex(
                name: "IX_PazarYeriAyarlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "PazarYeriAyarlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Supports lookups of orders by status string.
            migrationBuilder.CreateIndex(
                name: "IX_PazarYeriSiparisleri_Durum",
                schema: "restoran",
                table: "PazarYeriSiparisleri",
                column: "Durum");

            // The same PaketId may appear under two different platforms. Inserting an existing
            // Platform and PaketId pair fails in the database, so an order received twice cannot
            // be stored twice. Soft-deleted rows count here as well.
            migrationBuilder.CreateIndex(
                name: "IX_PazarYeriSiparisleri_Platform_PaketId",
                schema: "restoran",
                table: "PazarYeriSiparisleri",
                columns: new[] { "Platform", "PaketId" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_PazarYeriSiparisleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "PazarYeriSiparisleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table deletes the stored settings with it. Reapplying Up recreates only
            // the empty structure.
            migrationBuilder.DropTable(
                name: "PazarYeriAyarlari",
                schema: "restoran");

            // Dropping this table deletes all stored marketplace orders.
            migrationBuilder.DropTable(
                name: "PazarYeriSiparisleri",
                schema: "restoran");
        }
    }
}
