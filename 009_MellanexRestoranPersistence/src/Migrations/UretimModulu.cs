/*
 * Creates the UretimEmirleri and UretimBilesenleri tables in the restoran schema, both tied to the
 * existing StokKalemleri table, and drops them again on rollback. Up builds the parent
 * UretimEmirleri first, because UretimBilesenleri declares a foreign key to it. It then adds the
 * lookup indexes. Down removes the tables in reverse order. The column types (uuid, timestamp
 * without time zone) are PostgreSQL types.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Contexts.RestoranDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20261023040000_UretimModulu")]
    public partial class UretimModulu : Migration
    {
        /// <summary>
        /// StokKalemleri must already exist in the restoran schema when this runs, or creating
        /// either foreign key fails.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Miktar is numeric(12,3): up to nine digits before the point and three after, so
            // 123456789.999 fits and 1234567890 does not. Durum is limited to 40 non-Unicode
            // characters. Tarih and the Row* dates are stored without any time-zone offset.
            migrationBuilder.CreateTable(
                name: "UretimEmirleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    MamulStokKalemId = table.Column<Guid>(type: "uuid", nullable: false),
                    Miktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    Tarih = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    StokUygulandiMi = table.Column<bool>(type: "boolean", nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UretimEmirleri", x => x.Id);
                    // Restrict means a StokKalemleri row cannot be deleted while any
                    // UretimEmirleri row names it in MamulStokKalemId.
                    table.ForeignKey(
                        name: "FK_UretimEmirleri_StokKalemleri_MamulStokKalemId",
                        column: x => x.MamulStokKalemId,
                        principalSchema: "restoran",
                        principalTable: "StokKalemleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // SubeId is only a plain column in both tables, with no foreign key, so the database
            // does not check it against any other table.
            migrationBuilder.CreateTable(
                name: "UretimBilesenleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    UretimEmriId = table.Column<Guid>(type: "uuid", nullable: false),
                    StokKalemId = table.Column<Guid>(type: "uuid", nullable: false),
                    Miktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UretimBilesenleri", x => x.Id);
                    // Restrict also protects stock items that are used as components: deleting a
                    // referenced StokKalemleri row is refused.
                    table.ForeignKey(
                        name: "FK_UretimBilesenleri_StokKalemleri_StokKalemId",
                        column: x => x.StokKalemId,
                        principalSchema: "restoran",
                        principalTable: "StokKalemleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Cascade ties each component row to its order. Deleting an UretimEmirleri row
                    // also deletes every UretimBilesenleri row that points to it, while the stock
                    // items stay untouched.
                    table.ForeignKey(
                        name: "FK_UretimBilesenleri_UretimEmirleri_UretimEmriId",
                        column: x => x.UretimEmriId,
                        principalSchema: "restoran",
                        principalTable: "UretimEmirleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Supports queries that filter on the RowIsActive and RowIsDeleted flags together.
            migrationBuilder.CreateIndex(
                name: "IX_UretimBilesenleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "UretimBilesenleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_UretimBilesenleri_StokKalemId",
                schema: "restoran",
                table: "UretimBilesenleri",
                column: "StokKalemId");

            // With SubeId leading, this index serves lookups of one order's components within a
            // given SubeId. Queries on UretimEmriId alone use the separate single-column index.
            migrationBuilder.CreateIndex(
                name: "IX_UretimBilesenleri_SubeId_UretimEmriId",
                schema: "restoran",
                table: "UretimBilesenleri",
                columns: new[] { "SubeId", "UretimEmriId" });

            migrationBuilder.CreateIndex(
                name: "IX_UretimBilesenleri_UretimEmriId",
                schema: "restoran",
                table: "UretimBilesenleri",
                column: "UretimEmriId");

            // Indexes the foreign-key column, so the Restrict check on a StokKalemleri delete and
            // joins on the product item do not scan the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_UretimEmirleri_MamulStokKalemId",
                schema: "restoran",
                table: "UretimEmirleri",
                column: "MamulStokKalemId");

            migrationBuilder.CreateIndex(
                name: "IX_UretimEmirleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "UretimEmirleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // With SubeId first and Tarih second, this index suits date-range queries within one
            // SubeId, such as all orders of one SubeId in a week.
            migrationBuilder.CreateIndex(
                name: "IX_UretimEmirleri_SubeId_Tarih",
                schema: "restoran",
                table: "UretimEmirleri",
                columns: new[] { "SubeId", "Tarih" });
        }

        /// <summary>
        /// Reverses Up in dependency order. Index and key removal comes with each table drop.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The child table goes first. Dropping UretimEmirleri while UretimBilesenleri still
            // holds a foreign key to it would be refused by the database.
            migrationBuilder.DropTable(
                name: "UretimBilesenleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "UretimEmirleri",
                schema: "restoran");
        }
    }
}
