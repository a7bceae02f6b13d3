/*
 * Adds session state to the StokSayimlari table and creates the StokSayimGirisleri table, where
 * each row records one Miktar for a StokKalem under a StokSayimi by a Personel and an optional
 * CihazId. Up changes the parent table first, then creates the child table with its foreign keys,
 * then adds the indexes. Down undoes these steps in reverse, dropping the child table before
 * touching the parent columns.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class SayimOturumlari : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so rows that already exist are filled with "Kapandi"
            // when the column is added. New rows get that value too unless the model supplies
            // another.
            migrationBuilder.AddColumn<string>(
                name: "Durum",
                schema: "restoran",
                table: "StokSayimlari",
                type: "character varying(40)",
                maxLength: 40,
                nullable: false,
                defaultValue: "Kapandi");

            // This column and KapatanPersonelId are nullable with no default, so existing rows get
            // NULL. KapatanPersonelId has no foreign key, so the database does not check it
            // against Personeller.
            migrationBuilder.AddColumn<DateTime>(
                name: "KapanisTarihi",
                schema: "restoran",
                table: "StokSayimlari",
                type: "timestamp without time zone",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "KapatanPersonelId",
                schema: "restoran",
                table: "StokSayimlari",
                type: "uuid",
                nullable: true);

            // Miktar is numeric(12,3): up to nine integer digits and three decimals, for example
            // 123456789.125. A fourth decimal is rounded by PostgreSQL rather than rejected.
            migrationBuilder.CreateTable(
                name: "StokSayimGirisleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    StokSayimiId = table.Column<Guid>(type: "uuid", nullable: false),
                    StokKalemId = table.Column<Guid>(type: "uuid", nullable: false),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    CihazId = table.Column<Guid>(type: "uuid", nullable: true),
                    Miktar = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_StokSayimGirisleri", x => x.Id);
                    // Restrict means a Personeller row cannot be deleted while entries reference
                    // it.
                    table.ForeignKey(
                        name: "FK_StokSayimGirisleri_Personeller_PersonelId",
                        column: x => x.PersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Restrict also applies here: a StokKalemleri row cannot be deleted while
                    // entries reference it.
                    table.ForeignKey(
                        name: "FK_StokSayimGirisleri_StokKalemleri_StokKalemId",
                        column: x => x.StokKalemId,
                        principalSchema: "restoran",
                        principalTable: "StokKalemleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Cascade means deleting a StokSayimlari row also deletes all of its entries.
                    table.ForeignKey(
                        name: "FK_StokSayimGirisleri_StokSayimlari_StokSayimiId",
                        column: x => x.StokSayimiId,
                        principalSchema: "restoran",
                        principalTable: "StokSayimlari",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // This index covers lookups of counts by SubeId, alone or together with Durum. It must
            // be dropped before Durum is dropped in Down.
            migrationBuilder.CreateIndex(
                name: "IX_StokSayimlari_SubeId_Durum",
                schema: "restoran",
                table: "StokSayimlari",
                columns: new[] { "SubeId", "Durum" });

            migrationBuilder.CreateIndex(
                name: "IX_StokSayimGirisleri_PersonelId",
                schema: "restoran",
                table: "StokSayimGirisleri",
                column: "PersonelId");

            // This index matches filters on the two soft-delete flags.
            migrationBuilder.CreateIndex(
                name: "IX_StokSayimGirisleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "StokSayimGirisleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_StokSayimGirisleri_StokKalemId",
                schema: "restoran",
                table: "StokSayimGirisleri",
                column: "StokKalemId");

            // The index is not unique, so one count can hold several entries for the same
            // StokKalemId. Because StokSayimiId is its leading column, it also serves lookups by
            // StokSayimiId alone, so no separate index is created for that key.
            migrationBuilder.CreateIndex(
                name: "IX_StokSayimGirisleri_StokSayimiId_StokKalemId",
                schema: "restoran",
                table: "StokSayimGirisleri",
                columns: new[] { "StokSayimiId", "StokKalemId" });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its indexes and foreign keys, so only the index on
            // StokSayimlari needs an explicit drop.
            migrationBuilder.DropTable(
                name: "StokSayimGirisleri",
                schema: "restoran");

            // The index includes Durum, so it is dropped before that column is removed.
            migrationBuilder.DropIndex(
                name: "IX_StokSayimlari_SubeId_Durum",
                schema: "restoran",
                table: "StokSayimlari");

            // Dropping these columns discards every stored Durum, KapanisTarihi and
            // KapatanPersonelId value. Running Up again restores Durum as "Kapandi" on every row.
            migrationBuilder.DropColumn(
                name: "Durum",
                schema: "restoran",
                table: "StokSayimlari");

            migrationBuilder.DropColumn(
                name: "KapanisTarihi",
                schema: "restoran",
                table: "StokSayimlari");

            migrationBuilder.DropColumn(
                name: "KapatanPersonelId",
                schema: "restoran",
                table: "StokSayimlari");
        }
    }
}
