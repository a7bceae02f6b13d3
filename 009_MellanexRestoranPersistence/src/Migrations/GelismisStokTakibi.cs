/*
 * Extends the restoran schema's stock data in PostgreSQL through Entity Framework Core's migration
 * API. Up adds five columns to StokKalemleri and a nullable StokPartiId to StokHareketleri,
 * creates the StokPartileri table linked to StokKalemleri, and adds indexes. Down reverses these
 * steps in an order that keeps dependencies valid.
 */
using Microsoft.EntityFrameworkCore.Migrations;
#pragma warning disable CA1814

namespace Mellanex.Restoran.Persistence.Migrations {
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Contexts.RestoranDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20261115200000_GelismisStokTakibi")]
    public partial class GelismisStokTakibi : Microsoft.EntityFrameworkCore.Migrations.Migration {
        /// <summary>
        /// Columns and tables are created before the indexes that reference them, because an index
        /// on Barkod or on StokPartileri cannot exist until its column or table does.
        /// </summary>
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Nullable with no default, so existing rows keep Barkod as NULL and stay outside the
            // filtered unique index below.
            migrationBuilder.AddColumn<string>(
                name: "Barkod",
                schema: "restoran",
                table: "StokKalemleri",
                type: "character varying(64)",
                maxLength: 64,
                nullable: true);

            // numeric(12,3) allows nine integer digits and three decimals, so 123456789.999 fits
            // and 1234567890 does not. The default of 0 fills existing rows so the NOT NULL column
            // can be added to a populated table.
            migrationBuilder.AddColumn<decimal>(
                name: "MaksimumSeviye",
                schema: "restoran",
                table: "StokKalemleri",
                type: "numeric(12,3)",
                precision: 12,
                scale: 3,
                nullable: false,
                defaultValue: 0m);

            // numeric(14,2) holds twelve integer digits and two decimals, so a value such as
            // 12.345 is rounded to two places by PostgreSQL.
            migrationBuilder.AddColumn<decimal>(
                name: "OrtalamaMaliyet",
                schema: "restoran",
                table: "StokKalemleri",
                type: "numeric(14,2)",
                precision: 14,
                scale: 2,
                nullable: false,
                defaultValue: 0m);

            // Existing rows receive false, which lets the non-nullable column be added without
            // rewriting data by hand.
            migrationBuilder.AddColumn<bool>(
                name: "PartiTakipli",
                schema: "restoran",
                table: "StokKalemleri",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<int>(
                name: "TedarikSuresiGun",
                schema: "restoran",
                table: "StokKalemleri",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            // The column is nullable, so existing rows keep NULL.
            migrationBuilder.AddColumn<Guid>(
                name: "StokPartiId",
                schema: "restoran",
                table: "StokHareketleri",
                type: "uuid",
                nullable: true);

            // Rows carry the same Row* audit and soft-delete columns that the filtered indexes
            // below rely on.
            migrationBuilder.CreateTable(
                name: "StokPartileri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    StokKalemId = table.Column<Guid>(type: "uuid", nullable: false),
                    PartiNo = table.Column<string>(type: "character varying(64)", maxLength: 64, nullable: false),
                    SonKullanmaTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    GirisMiktari = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    KalanMiktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    BirimMaliyet = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_StokPartileri", x => x.Id);
                    // Restrict makes the database reject deleting a StokKalemleri row while any
                    // StokPartileri row still points to it.
                    table.ForeignKey(
                        name: "FK_StokPartileri_StokKalemleri_StokKalemId",
                        column: x => x.StokKalemId,
                        principalSchema: "restoran",
                        principalTable: "StokKalemleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Barkod is unique per SubeId only among non-deleted rows with a barcode, so two
            // soft-deleted rows, or rows with NULL, may share a value. Identifiers are
            // double-quoted because PostgreSQL folds unquoted names to lower case and would not
            // find these mixed-case columns.
            migrationBuilder.CreateIndex(
                name: "IX_StokKalemleri_SubeId_Barkod",
                schema: "restoran",
                table: "StokKalemleri",
                columns: new[] { "SubeId", "Barkod" },
                unique: true,
                filter: "\"Barkod\" IS NOT NULL AND \"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_StokPartileri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "StokPartileri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Supports queries that select an item's batches by StokKalemId and then filter or
            // order them by KalanMiktar.
            migrationBuilder.CreateIndex(
                name: "IX_StokPartileri_StokKalemId_KalanMiktar",
                schema: "restoran",
                table: "StokPartileri",
                columns: new[] { "StokKalemId", "KalanMiktar" });

            // A PartiNo may repeat for one StokKalemId only if the earlier row has RowIsDeleted =
            // true.
            migrationBuilder.CreateIndex(
                name: "IX_StokPartileri_StokKalemId_PartiNo",
                schema: "restoran",
                table: "StokPartileri",
                columns: new[] { "StokKalemId", "PartiNo" },
                unique: true,
                filter: "\"RowIsDeleted\" = false");
        }

        /// <inheritdoc />
        protected override void Down(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder) {
            // Dropping the table first removes its foreign key to StokKalemleri and all three of
            // its indexes in one step.
            migrationBuilder.DropTable(
                name: "StokPartileri",
                schema: "restoran");

            // The index is dropped before the Barkod column it covers is removed.
            migrationBuilder.DropIndex(
                name: "IX_StokKalemleri_SubeId_Barkod",
                table: "StokKalemleri",
                schema: "restoran");

            // Dropping these columns discards their stored values, and Up will not restore them.
            migrationBuilder.DropColumn(
                name: "Barkod",
                table: "StokKalemleri",
                schema: "restoran");

            migrationBuilder.DropColumn(
                name: "MaksimumSeviye",
                table: "StokKalemleri",
                schema: "restoran");

            migrationBuilder.DropColumn(
                name: "OrtalamaMaliyet",
                table: "StokKalemleri",
                schema: "restoran");

            migrationBuilder.DropColumn(
                name: "PartiTakipli",
                table: "StokKalemleri",
                schema: "restoran");

            migrationBuilder.DropColumn(
                name: "TedarikSuresiGun",
                table: "StokKalemleri",
                schema: "restoran");

            // StokPartiId is dropped last, so StokHareketleri returns to its shape from before Up.
            migrationBuilder.DropColumn(
                name: "StokPartiId",
                table: "StokHareketleri",
                schema: "restoran");
        }
    }
}
