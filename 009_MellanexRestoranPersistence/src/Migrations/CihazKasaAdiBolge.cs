/*
 * Entity Framework Core migration that adds a nullable uuid column BolgeSalonId to both
 * KasaOturumlari and Cihazlar, plus a nullable KasaAdi text column to Cihazlar, all in the
 * restoran schema. Only the Cihazlar column gets an index and a foreign key to Salonlar.Id. Down
 * undoes each step in reverse order.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261109205440_CihazKasaAdiBolge")]
    public partial class CihazKasaAdiBolge : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows need no default and simply hold NULL.
            migrationBuilder.AddColumn<Guid>(
                name: "BolgeSalonId",
                schema: "restoran",
                table: "KasaOturumlari",
                type: "uuid",
                nullable: true);
            // Same column name as on KasaOturumlari, but only this one is tied to Salonlar below.
            migrationBuilder.AddColumn<Guid>(
                name: "BolgeSalonId",
                schema: "restoran",
                table: "Cihazlar",
                type: "uuid",
                nullable: true);
            migrationBuilder.AddColumn<string>(
                name: "KasaAdi",
                schema: "restoran",
                table: "Cihazlar",
                type: "character varying(100)",
                maxLength: 100,
                nullable: true);
            migrationBuilder.CreateIndex(
                name: "IX_Cihazlar_BolgeSalonId",
                schema: "restoran",
                table: "Cihazlar",
                column: "BolgeSalonId");
            // SetNull needs the column to be nullable: deleting a Salonlar row clears BolgeSalonId
            // on the matching Cihazlar rows rather than deleting them.
            migrationBuilder.AddForeignKey(
                name: "FK_Cihazlar_Salonlar_BolgeSalonId",
                schema: "restoran",
                table: "Cihazlar",
                column: "BolgeSalonId",
                principalSchema: "restoran",
                principalTable: "Salonlar",
                principalColumn: "Id",
                onDelete: ReferentialAction.SetNull);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The key and index are removed before the BolgeSalonId column they are built on.
            migrationBuilder.DropForeignKey(
                name: "FK_Cihazlar_Salonlar_BolgeSalonId",
                schema: "restoran",
                table: "Cihazlar");
            migrationBuilder.DropIndex(
                name: "IX_Cihazlar_BolgeSalonId",
                schema: "restoran",
                table: "Cihazlar");
            // This column has no key or index, so it is dropped directly and its stored values are
            // lost.
            migrationBuilder.DropColumn(
                name: "BolgeSalonId",
                schema: "restoran",
                table: "KasaOturumlari");
            migrationBuilder.DropColumn(
                name: "BolgeSalonId",
                schema: "restoran",
                table: "Cihazlar");
            migrationBuilder.DropColumn(
                name: "KasaAdi",
                schema: "restoran",
                table: "Cihazlar");
        }
    }
}
