/*
 * An Entity Framework Core migration for the restoran schema. Up adds a nullable TaramaPdf text
 * column to TicariBelgeler and a nullable TicariBelgeId uuid to CariHareketleri, which it indexes
 * and links by foreign key to TicariBelgeler.Id. Down undoes these steps in reverse order.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <summary>
    /// Ticari belge tarama (PDF) ve cari hareket → ticari belge baglantisi.
    /// </summary>
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261028171948_TicariBelgeTaramaVeCariBelgeBagi")]
    public partial class TicariBelgeTaramaVeCariBelgeBagi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing document rows need no value.
            migrationBuilder.AddColumn<string>(
                name: "TaramaPdf",
                schema: "restoran",
                table: "TicariBelgeler",
                type: "text",
                nullable: true);

            // Nullable, so existing CariHareketleri rows stay unlinked and a movement need not
            // reference any document.
            migrationBuilder.AddColumn<Guid>(
                name: "TicariBelgeId",
                schema: "restoran",
                table: "CariHareketleri",
                type: "uuid",
                nullable: true);

            // Indexes the new column so movements can be looked up by document.
            migrationBuilder.CreateIndex(
                name: "IX_CariHareketleri_TicariBelgeId",
                schema: "restoran",
                table: "CariHareketleri",
                column: "TicariBelgeId");

            // Restrict means deleting a TicariBelgeler row still referenced by any CariHareketleri
            // row fails rather than cascading or clearing the link.
            migrationBuilder.AddForeignKey(
                name: "FK_CariHareketleri_TicariBelgeler_TicariBelgeId",
                schema: "restoran",
                table: "CariHareketleri",
                column: "TicariBelgeId",
                principalSchema: "restoran",
                principalTable: "TicariBelgeler",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The key and index go before the column they rest on, mirroring Up in reverse.
            migrationBuilder.DropForeignKey(
                name: "FK_CariHareketleri_TicariBelgeler_TicariBelgeId",
                schema: "restoran",
                table: "CariHareketleri");

            migrationBuilder.DropIndex(
                name: "IX_CariHareketleri_TicariBelgeId",
                schema: "restoran",
                table: "CariHareketleri");

            // Dropping these columns discards any stored PDF text and document links.
            migrationBuilder.DropColumn(
                name: "TaramaPdf",
                schema: "restoran",
                table: "TicariBelgeler");

            migrationBuilder.DropColumn(
                name: "TicariBelgeId",
                schema: "restoran",
                table: "CariHareketleri");
        }
    }
}
