/*
 * Adds a request and a transfer structure to the restoran schema, each built as a header table
 * plus a line table. StokTalepleri and StokTransferleri hold one row per request or transfer, with
 * a string status, dates and two 500-character notes. StokTalepSatirlari and StokTransferSatirlari
 * hold the item quantities and point back to their header. Headers must be created before their
 * lines, and KdsIstasyonlari, Personeller, Subeler and StokKalemleri must already exist in
 * restoran, because each foreign key is declared inline with its table. Indexes are added last,
 * once all four tables exist.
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
    [Migration("20260916162346_StokTalepVeTransfer")]
    public partial class StokTalepVeTransfer : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // StokTalepleri comes first because StokTalepSatirlari declares a foreign key to it.
            // Creating the lines earlier would fail, since the referenced table would not yet
            // exist. Durum is a non-null string of at most 40 characters, and PostgreSQL rejects
            // longer values with an error rather than truncating them.
            migrationBuilder.CreateTable(
                name: "StokTalepleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    KdsIstasyonId = table.Column<Guid>(type: "uuid", nullable: true),
                    TalepEdenPersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    KarsilayanPersonelId = table.Column<Guid>(type: "uuid", nullable: true),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    TalepTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    SonuclanmaTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    SonucNotu = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Id is a uuid with no database default, so every insert must supply the key
                    // value.
                    table.PrimaryKey("PK_StokTalepleri", x => x.Id);
                    // KdsIstasyonId is nullable, and PostgreSQL skips the check for rows where it
                    // is null. When the column is set, Restrict makes deleting the referenced
                    // KdsIstasyonlari row fail while this row still points to it.
                    table.ForeignKey(
                        name: "FK_StokTalepleri_KdsIstasyonlari_KdsIstasyonId",
                        column: x => x.KdsIstasyonId,
                        principalSchema: "restoran",
                        principalTable: "KdsIstasyonlari",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // This is the first of two separate keys from this table to Personeller, and
                    // their distinct constraint names keep them apart. Because
                    // KarsilayanPersonelId is nullable, a request can be stored before anyone is
                    // recorded in this column.
                    table.ForeignKey(
                        name: "FK_StokTalepleri_Personeller_KarsilayanPersonelId",
                        column: x => x.KarsilayanPersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // TalepEdenPersonelId is non-null, so every request must reference an existing
                    // Personeller row. Restrict blocks deleting a staff row that is still named
                    // here.
                    table.ForeignKey(
                        name: "FK_StokTalepleri_Personeller_TalepEdenPersonelId",
                        column: x => x.TalepEdenPersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // StokTransferleri has the same shape as StokTalepleri, with HedefSubeId added and
            // transfer-specific date columns. It must also exist before StokTransferSatirlari,
            // which references it.
            migrationBuilder.CreateTable(
                name: "StokTransferleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    HedefSubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    GonderenPersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    TeslimAlanPersonelId = table.Column<Guid>(type: "uuid", nullable: true),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    GonderimTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    TeslimTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    SonucNotu = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Like StokTalepleri, this table uses a caller-supplied uuid as its primary
                    // key.
                    table.PrimaryKey("PK_StokTransferleri", x => x.Id);
                    // GonderenPersonelId is required, so a transfer row cannot be inserted without
                    // an existing sender in Personeller.
                    table.ForeignKey(
                        name: "FK_StokTransferleri_Personeller_GonderenPersonelId",
                        column: x => x.GonderenPersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // TeslimAlanPersonelId and TeslimTarihi are both nullable, so a transfer row
                    // can exist before either value is filled in. A null value here is not checked
                    // against Personeller.
                    table.ForeignKey(
                        name: "FK_StokTransferleri_Personeller_TeslimAlanPersonelId",
                        column: x => x.TeslimAlanPersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // HedefSubeId must match an existing Subeler.Id. Restrict prevents deleting
                    // that branch row while any transfer still targets it.
                    table.ForeignKey(
                        name: "FK_StokTransferleri_Subeler_HedefSubeId",
                        column: x => x.HedefSubeId,
                        principalSchema: "restoran",
                        principalTable: "Subeler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // IstenenMiktar and KarsilananMiktar are numeric(12,3), which allows nine integer
            // digits and three decimals. For example, 1.2345 is stored as 1.235, and anything
            // above 999999999.999 fails with an overflow error.
            migrationBuilder.CreateTable(
                name: "StokTalepSatirlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    StokTalebiId = table.Column<Guid>(type: "uuid", nullable: false),
                    StokKalemId = table.Column<Guid>(type: "uuid", nullable: false),
                    IstenenMiktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    KarsilananMiktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    Not = table.Column<string>(type: "character varying(255)", maxLength: 255, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Each line has its own uuid key, so one request can hold several lines for
                    // the same StokKalemId.
                    table.PrimaryKey("PK_StokTalepSatirlari", x => x.Id);
                    // Restrict keeps a StokKalemleri row from being physically deleted while any
                    // request line still refers to it.
                    table.ForeignKey(
                        name: "FK_StokTalepSatirlari_StokKalemleri_StokKalemId",
                        column: x => x.StokKalemId,
                        principalSchema: "restoran",
                        principalTable: "StokKalemleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Cascade removes a request's lines when its StokTalepleri row is physically
                    // deleted. Setting RowIsDeleted on the header is only an update, so it does
                    // not touch the lines.
                    table.ForeignKey(
                        name: "FK_StokTalepSatirlari_StokTalepleri_StokTalebiId",
                        column: x => x.StokTalebiId,
                        principalSchema: "restoran",
                        principalTable: "StokTalepleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Transfer lines store Miktar and TeslimAlinanMiktar with the same numeric(12,3)
            // precision as request lines. They have no Not column.
            migrationBuilder.CreateTable(
                name: "StokTransferSatirlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    StokTransferId = table.Column<Guid>(type: "uuid", nullable: false),
                    StokKalemId = table.Column<Guid>(type: "uuid", nullable: false),
                    Miktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    TeslimAlinanMiktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Like request lines, transfer lines use a caller-supplied uuid key, so one
                    // transfer can repeat the same StokKalemId across lines.
                    table.PrimaryKey("PK_StokTransferSatirlari", x => x.Id);
                    // Restrict blocks physically deleting a StokKalemleri row while any transfer
                    // line still refers to it.
                    table.ForeignKey(
                        name: "FK_StokTransferSatirlari_StokKalemleri_StokKalemId",
                        column: x => x.StokKalemId,
                        principalSchema: "restoran",
                        principalTable: "StokKalemleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Cascade deletes a transfer's lines along with its header row. The header
                    // must therefore exist before any of its lines are inserted.
                    table.ForeignKey(
                        name: "FK_StokTransferSatirlari_StokTransferleri_StokTransferId",
                        column: x => x.StokTransferId,
                        principalSchema: "restoran",
                        principalTable: "StokTransferleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // PostgreSQL does not index foreign key columns on its own. Without this index, a
            // Restrict check on deleting a Personeller row would scan all of StokTalepleri.
            migrationBuilder.CreateIndex(
                name: "IX_StokTalepleri_KarsilayanPersonelId",
                schema: "restoran",
                table: "StokTalepleri",
                column: "KarsilayanPersonelId");

            // This index also speeds up joins from a station to its requests.
            migrationBuilder.CreateIndex(
                name: "IX_StokTalepleri_KdsIstasyonId",
                schema: "restoran",
                table: "StokTalepleri",
                column: "KdsIstasyonId");

            // This composite index covers filters on RowIsActive alone or on both flags together,
            // but not on RowIsDeleted alone, because of B-tree column order.
            migrationBuilder.CreateIndex(
                name: "IX_StokTalepleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "StokTalepleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // The column order SubeId, Durum, TalepTarihi serves lookups on SubeId, on SubeId plus
            // Durum, and on both plus a range or ordering on TalepTarihi. A filter on Durum alone
            // cannot use it efficiently.
            migrationBuilder.CreateIndex(
                name: "IX_StokTalepleri_SubeId_Durum_TalepTarihi",
                schema: "restoran",
                table: "StokTalepleri",
                columns: new[] { "SubeId", "Durum", "TalepTarihi" });

            // This index covers the second Personeller key, so Restrict checks and joins on the
            // requester avoid a full table scan.
            migrationBuilder.CreateIndex(
                name: "IX_StokTalepleri_TalepEdenPersonelId",
                schema: "restoran",
                table: "StokTalepleri",
                column: "TalepEdenPersonelId");

            // Request lines get the same pair of flag columns as their header, so they also
            // receive the same two-column flag index.
            migrationBuilder.CreateIndex(
                name: "IX_StokTalepSatirlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "StokTalepSatirlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Deleting or checking a StokKalemleri row finds dependent request lines through this
            // index.
            migrationBuilder.CreateIndex(
                name: "IX_StokTalepSatirlari_StokKalemId",
                schema: "restoran",
                table: "StokTalepSatirlari",
                column: "StokKalemId");

            // Fetching a request's lines and running the cascade delete from StokTalepleri both
            // look up rows by StokTalebiId.
            migrationBuilder.CreateIndex(
                name: "IX_StokTalepSatirlari_StokTalebiId",
                schema: "restoran",
                table: "StokTalepSatirlari",
                column: "StokTalebiId");

            // This index supports the Restrict check on the sender foreign key.
            migrationBuilder.CreateIndex(
                name: "IX_StokTransferleri_GonderenPersonelId",
                schema: "restoran",
                table: "StokTransferleri",
                column: "GonderenPersonelId");

            // This index leads with HedefSubeId, so lookups by target branch, or by target branch
            // and status, avoid a scan. It also serves the Subeler foreign key check, since that
            // key is its leading column.
            migrationBuilder.CreateIndex(
                name: "IX_StokTransferleri_HedefSubeId_Durum",
                schema: "restoran",
                table: "StokTransferleri",
                columns: new[] { "HedefSubeId", "Durum" });

            // StokTransferleri receives the same flag index as the other three tables.
            migrationBuilder.CreateIndex(
                name: "IX_StokTransferleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "StokTransferleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // This index mirrors IX_StokTalepleri_SubeId_Durum_TalepTarihi, with GonderimTarihi as
            // the range or ordering column.
            migrationBuilder.CreateIndex(
                name: "IX_StokTransferleri_SubeId_Durum_GonderimTarihi",
                schema: "restoran",
                table: "StokTransferleri",
                columns: new[] { "SubeId", "Durum", "GonderimTarihi" });

            // This index covers the nullable receiver key, and rows whose value is null are stored
            // in it as well.
            migrationBuilder.CreateIndex(
                name: "IX_StokTransferleri_TeslimAlanPersonelId",
                schema: "restoran",
                table: "StokTransferleri",
                column: "TeslimAlanPersonelId");

            // The two-column flag index is repeated on transfer lines, matching every other table
            // in this migration.
            migrationBuilder.CreateIndex(
                name: "IX_StokTransferSatirlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "StokTransferSatirlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Restrict checks on StokKalemleri deletes use this index to find dependent transfer
            // lines.
            migrationBuilder.CreateIndex(
                name: "IX_StokTransferSatirlari_StokKalemId",
                schema: "restoran",
                table: "StokTransferSatirlari",
                column: "StokKalemId");

            // As the last step of Up, this index supports loading a transfer's lines and running
            // the cascade delete keyed on StokTransferId.
            migrationBuilder.CreateIndex(
                name: "IX_StokTransferSatirlari_StokTransferId",
                schema: "restoran",
                table: "StokTransferSatirlari",
                column: "StokTransferId");
        }
    }
}
