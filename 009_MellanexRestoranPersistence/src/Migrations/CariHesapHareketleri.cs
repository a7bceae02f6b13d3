/*
 * Extends the restaurant schema with per-account ledger entries. Payments get an optional link to
 * an account (Cariler). A new CariHareketleri table records one amount per row for an account.
 * Each row needs an account and a staff member, and can also point to an adisyon, a payment, a
 * cash-register session and a payment type. Up adds the column, creates the table with its keys,
 * builds the indexes and adds the payment-to-account key last. Down undoes these steps in reverse
 * order.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class CariHesapHareketleri : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing payment rows simply get null. This lets the
            // column be added to a filled table without a default value.
            migrationBuilder.AddColumn<Guid>(
                name: "CariId",
                schema: "restoran",
                table: "Odemeler",
                type: "uuid",
                nullable: true);

            // Tutar is numeric(14,2): at most 12 digits before the point and 2 after, so
            // 999999999999.99 is the largest value. HareketTarihi is stored apart from
            // RowCreatedDate, so an entry's own date can differ from when the row was written.
            migrationBuilder.CreateTable(
                name: "CariHareketleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    CariId = table.Column<Guid>(type: "uuid", nullable: false),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    AdisyonId = table.Column<Guid>(type: "uuid", nullable: true),
                    OdemeId = table.Column<Guid>(type: "uuid", nullable: true),
                    KasaOturumId = table.Column<Guid>(type: "uuid", nullable: true),
                    OdemeTipiId = table.Column<Guid>(type: "uuid", nullable: true),
                    Tur = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Tutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(255)", maxLength: 255, nullable: true),
                    HareketTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // No database default is set for Id; the model marks it as generated on add,
                    // so the Guid is expected to come from EF when a row is inserted.
                    table.PrimaryKey("PK_CariHareketleri", x => x.Id);
                    // Links to an adisyon are optional. With Restrict, deleting an adisyon that a
                    // ledger row still points to fails instead of cascading.
                    table.ForeignKey(
                        name: "FK_CariHareketleri_Adisyonlar_AdisyonId",
                        column: x => x.AdisyonId,
                        principalSchema: "restoran",
                        principalTable: "Adisyonlar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // The account link is required. Like every key in this table it uses Restrict,
                    // so an account with ledger rows cannot be deleted.
                    table.ForeignKey(
                        name: "FK_CariHareketleri_Cariler_CariId",
                        column: x => x.CariId,
                        principalSchema: "restoran",
                        principalTable: "Cariler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_CariHareketleri_OdemeTipleri_OdemeTipiId",
                        column: x => x.OdemeTipiId,
                        principalSchema: "restoran",
                        principalTable: "OdemeTipleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // A ledger row can point to the payment that produced it; that payment then
                    // cannot be deleted while the row exists.
                    table.ForeignKey(
                        name: "FK_CariHareketleri_Odemeler_OdemeId",
                        column: x => x.OdemeId,
                        principalSchema: "restoran",
                        principalTable: "Odemeler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_CariHareketleri_Personeller_PersonelId",
                        column: x => x.PersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Indexes the new payment column so that lookups by account, and the foreign-key
            // checks that run when an account is deleted, avoid a full scan.
            migrationBuilder.CreateIndex(
                name: "IX_Odemeler_CariId",
                schema: "restoran",
                table: "Odemeler",
                column: "CariId");

            migrationBuilder.CreateIndex(
                name: "IX_CariHareketleri_AdisyonId",
                schema: "restoran",
                table: "CariHareketleri",
                column: "AdisyonId");

            // The composite key (CariId, HareketTarihi) serves queries for one account filtered or
            // ordered by date. For example, listing one account's entries for a month can walk
            // this index alone.
            migrationBuilder.CreateIndex(
                name: "IX_CariHareketleri_CariId_HareketTarihi",
                schema: "restoran",
                table: "CariHareketleri",
                columns: new[] { "CariId", "HareketTarihi" });

            migrationBuilder.CreateIndex(
                name: "IX_CariHareketleri_OdemeId",
                schema: "restoran",
                table: "CariHareketleri",
                column: "OdemeId");

            migrationBuilder.CreateIndex(
                name: "IX_CariHareketleri_OdemeTipiId",
                schema: "restoran",
                table: "CariHareketleri",
                column: "OdemeTipiId");

            migrationBuilder.CreateIndex(
                name: "IX_CariHareketleri_PersonelId",
                schema: "restoran",
                table: "CariHareketleri",
                column: "PersonelId");

            // Indexes the active and deleted flags, the same soft-delete index each table in this
            // schema carries.
            migrationBuilder.CreateIndex(
                name: "IX_CariHareketleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "CariHareketleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // The key is added only after the column and its index exist. Rows whose CariId is
            // null are not checked against Cariler.
            migrationBuilder.AddForeignKey(
                name: "FK_Odemeler_Cariler_CariId",
                schema: "restoran",
                table: "Odemeler",
                column: "CariId",
                principalSchema: "restoran",
                principalTable: "Cariler",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The payment key goes first, before the column it constrains is removed.
            migrationBuilder.DropForeignKey(
                name: "FK_Odemeler_Cariler_CariId",
                schema: "restoran",
                table: "Odemeler");

            // Dropping the table also removes its keys and indexes, and every ledger row in it is
            // lost.
            migrationBuilder.DropTable(
                name: "CariHareketleri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Odemeler_CariId",
                schema: "restoran",
                table: "Odemeler");

            // Any account links already stored on payments are discarded with the column.
            migrationBuilder.DropColumn(
                name: "CariId",
                schema: "restoran",
                table: "Odemeler");
        }
    }
}
