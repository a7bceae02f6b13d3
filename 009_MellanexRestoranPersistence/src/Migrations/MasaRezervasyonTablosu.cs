/*
 * Creates the restoran.MasaRezervasyonlari table, with its key, its foreign keys to Cariler and
 * Masalar, and four indexes. It also adds a foreign key from the existing Adisyonlar table to
 * Subeler. The steps run in order: the table must exist before its indexes can be built.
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
    [Migration("20261105043624_MasaRezervasyonTablosu")]
    public partial class MasaRezervasyonTablosu : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The three timestamp columns are stored without a time zone, so no offset is kept and
            // values come back exactly as written. Durum is a non-Unicode string of up to 40
            // characters and cannot be null, while CariId, MusteriAdi and Telefon may be null.
            migrationBuilder.CreateTable(
                name: "MasaRezervasyonlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    MasaId = table.Column<Guid>(type: "uuid", nullable: false),
                    CariId = table.Column<Guid>(type: "uuid", nullable: true),
                    MusteriAdi = table.Column<string>(type: "character varying(120)", maxLength: 120, nullable: true),
                    Telefon = table.Column<string>(type: "character varying(32)", maxLength: 32, nullable: true),
                    RezervasyonSaati = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    BeklemeDakika = table.Column<int>(type: "integer", nullable: true),
                    Not = table.Column<string>(type: "character varying(250)", maxLength: 250, nullable: true),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: true),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    KisiSayisi = table.Column<short>(type: "smallint", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Id is a uuid with no database default, so every inserted row must already
                    // carry its key value.
                    table.PrimaryKey("PK_MasaRezervasyonlari", x => x.Id);
                    // When a Cariler row is deleted, the database sets CariId to null on its
                    // reservations instead of deleting them. This only works because CariId is
                    // nullable.
                    table.ForeignKey(
                        name: "FK_MasaRezervasyonlari_Cariler_CariId",
                        column: x => x.CariId,
                        principalSchema: "restoran",
                        principalTable: "Cariler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.SetNull);
                    // Deleting a Masalar row also deletes every reservation that points to it.
                    table.ForeignKey(
                        name: "FK_MasaRezervasyonlari_Masalar_MasaId",
                        column: x => x.MasaId,
                        principalSchema: "restoran",
                        principalTable: "Masalar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Gives the CariId foreign key an index, so lookups by customer and the SetNull update
            // on delete can avoid a full table scan.
            migrationBuilder.CreateIndex(
                name: "IX_MasaRezervasyonlari_CariId",
                schema: "restoran",
                table: "MasaRezervasyonlari",
                column: "CariId");

            // MasaId is the leading column, so this index serves filters on MasaId alone or on
            // MasaId plus Durum, but not on Durum alone.
            migrationBuilder.CreateIndex(
                name: "IX_MasaRezervasyonlari_MasaId_Durum",
                schema: "restoran",
                table: "MasaRezervasyonlari",
                columns: new[] { "MasaId", "Durum" });

            migrationBuilder.CreateIndex(
                name: "IX_MasaRezervasyonlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "MasaRezervasyonlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Supports range queries on RezervasyonSaati within a single SubeId, for example one
            // branch's reservations between two times.
            migrationBuilder.CreateIndex(
                name: "IX_MasaRezervasyonlari_SubeId_RezervasyonSaati",
                schema: "restoran",
                table: "MasaRezervasyonlari",
                columns: new[] { "SubeId", "RezervasyonSaati" });

            // Existing Adisyonlar rows must already have a SubeId that matches a Subeler row, or
            // this statement fails. After it runs, deleting a branch also deletes its Adisyonlar
            // rows.
            migrationBuilder.AddForeignKey(
                name: "FK_Adisyonlar_Subeler_SubeId",
                schema: "restoran",
                table: "Adisyonlar",
                column: "SubeId",
                principalSchema: "restoran",
                principalTable: "Subeler",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
