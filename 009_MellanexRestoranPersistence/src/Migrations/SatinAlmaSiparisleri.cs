/*
 * Adds purchase orders to the restoran schema: an order header table, an order line table that
 * belongs to it, and a nullable link from each existing stock movement to the order line it came
 * from. Each header points to a depot, a supplier and a creating staff member, and each line
 * points to its header and a stock item. The steps run in dependency order: the new column first,
 * then the header table, then the line table that references it, then indexes, and last the
 * foreign key from stock movements, which needs the line table to exist.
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
    [Migration("20261115191740_SatinAlmaSiparisleri")]
    public partial class SatinAlmaSiparisleri : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable so the column can be added to a table that already holds rows; existing
            // movements get NULL, meaning "not tied to any purchase order line".
            migrationBuilder.AddColumn<Guid>(
                name: "SatinAlmaSiparisSatiriId",
                schema: "restoran",
                table: "StokHareketleri",
                type: "uuid",
                nullable: true);

            // Money uses numeric(14,2), so ToplamTutar holds at most 999999999999.99; the date
            // columns are timestamps without a time zone, so no offset is stored with them.
            migrationBuilder.CreateTable(
                name: "SatinAlmaSiparisleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    SiparisNo = table.Column<string>(type: "character varying(32)", maxLength: 32, nullable: false),
                    TedarikciId = table.Column<Guid>(type: "uuid", nullable: false),
                    DepoId = table.Column<Guid>(type: "uuid", nullable: false),
                    OlusturanPersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    SiparisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    BeklenenTeslimTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    GonderimTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    SonTeslimTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    KapanisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    ToplamTutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    KapanisNedeni = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Ids are uuid values and have no database default here, so the inserting code
                    // must supply them.
                    table.PrimaryKey("PK_SatinAlmaSiparisleri", x => x.Id);
                    // Restrict means a depot cannot be deleted while any purchase order still
                    // refers to it; the delete fails instead of orphaning or removing orders.
                    table.ForeignKey(
                        name: "FK_SatinAlmaSiparisleri_Depolar_DepoId",
                        column: x => x.DepoId,
                        principalSchema: "restoran",
                        principalTable: "Depolar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // The creating staff member is kept the same way: deleting a staff row that
                    // has created orders is rejected.
                    table.ForeignKey(
                        name: "FK_SatinAlmaSiparisleri_Personeller_OlusturanPersonelId",
                        column: x => x.OlusturanPersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Suppliers with orders are protected from deletion by the same Restrict rule.
                    table.ForeignKey(
                        name: "FK_SatinAlmaSiparisleri_Tedarikciler_TedarikciId",
                        column: x => x.TedarikciId,
                        principalSchema: "restoran",
                        principalTable: "Tedarikciler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Quantities use numeric(12,3), for example 1.250, up to 999999999.999, while prices
            // and received amounts use numeric(14,2) like the header total.
            migrationBuilder.CreateTable(
                name: "SatinAlmaSiparisSatirlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SatinAlmaSiparisiId = table.Column<Guid>(type: "uuid", nullable: false),
                    StokKalemId = table.Column<Guid>(type: "uuid", nullable: false),
                    Miktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    BirimFiyat = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    TeslimAlinanMiktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    TeslimAlinanTutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Each line has its own uuid key, so one order can hold several lines for the
                    // same stock item.
                    table.PrimaryKey("PK_SatinAlmaSiparisSatirlari", x => x.Id);
                    // The name is cut short and ends in "~" to fit the database's identifier
                    // length limit; any later drop or rename must use it exactly as written.
                    // Cascade removes an order's lines when the order is deleted.
                    table.ForeignKey(
                        name: "FK_SatinAlmaSiparisSatirlari_SatinAlmaSiparisleri_SatinAlmaSip~",
                        column: x => x.SatinAlmaSiparisiId,
                        principalSchema: "restoran",
                        principalTable: "SatinAlmaSiparisleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // A stock item that appears on any order line cannot be deleted.
                    table.ForeignKey(
                        name: "FK_SatinAlmaSiparisSatirlari_StokKalemleri_StokKalemId",
                        column: x => x.StokKalemId,
                        principalSchema: "restoran",
                        principalTable: "StokKalemleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Indexes the new link column so lookups and the Restrict check from an order line to
            // its stock movements avoid a full table scan.
            migrationBuilder.CreateIndex(
                name: "IX_StokHareketleri_SatinAlmaSiparisSatiriId",
                schema: "restoran",
                table: "StokHareketleri",
                column: "SatinAlmaSiparisSatiriId");

            // The database does not index foreign key columns itself, so each key column gets its
            // own index.
            migrationBuilder.CreateIndex(
                name: "IX_SatinAlmaSiparisleri_DepoId",
                schema: "restoran",
                table: "SatinAlmaSiparisleri",
                column: "DepoId");

            migrationBuilder.CreateIndex(
                name: "IX_SatinAlmaSiparisleri_OlusturanPersonelId",
                schema: "restoran",
                table: "SatinAlmaSiparisleri",
                column: "OlusturanPersonelId");

            // Serves queries that filter on the active and deleted flags together, with
            // RowIsActive as the leading column.
            migrationBuilder.CreateIndex(
                name: "IX_SatinAlmaSiparisleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "SatinAlmaSiparisleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Column order matters: the index helps filters on SubeId alone, SubeId with Durum, or
            // all three with a date range, but not a filter on Durum or SiparisTarihi without
            // SubeId.
            migrationBuilder.CreateIndex(
                name: "IX_SatinAlmaSiparisleri_SubeId_Durum_SiparisTarihi",
                schema: "restoran",
                table: "SatinAlmaSiparisleri",
                columns: new[] { "SubeId", "Durum", "SiparisTarihi" });

            // Order numbers are unique only within a branch: two branches may both use the same
            // SiparisNo, but a second order with that number in the same branch is rejected.
            migrationBuilder.CreateIndex(
                name: "IX_SatinAlmaSiparisleri_SubeId_SiparisNo",
                schema: "restoran",
                table: "SatinAlmaSiparisleri",
                columns: new[] { "SubeId", "SiparisNo" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_SatinAlmaSiparisleri_TedarikciId",
                schema: "restoran",
                table: "SatinAlmaSiparisleri",
                column: "TedarikciId");

            migrationBuilder.CreateIndex(
                name: "IX_SatinAlmaSiparisSatirlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "SatinAlmaSiparisSatirlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Speeds up loading an order's lines and the cascade delete from the header.
            migrationBuilder.CreateIndex(
                name: "IX_SatinAlmaSiparisSatirlari_SatinAlmaSiparisiId",
                schema: "restoran",
                table: "SatinAlmaSiparisSatirlari",
                column: "SatinAlmaSiparisiId");

            migrationBuilder.CreateIndex(
                name: "IX_SatinAlmaSiparisSatirlari_StokKalemId",
                schema: "restoran",
                table: "SatinAlmaSiparisSatirlari",
                column: "StokKalemId");

            // Added last because its target table is created above. Restrict here interacts with
            // the cascade on order lines: deleting an order whose lines are already referenced by
            // a stock movement fails, since the cascaded line delete is blocked.
            migrationBuilder.AddForeignKey(
                name: "FK_StokHareketleri_SatinAlmaSiparisSatirlari_SatinAlmaSiparisS~",
                schema: "restoran",
                table: "StokHareketleri",
                column: "SatinAlmaSiparisSatiriId",
                principalSchema: "restoran",
                principalTable: "SatinAlmaSiparisSatirlari",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
