/*
 * Adds a non-unique composite index on the Adisyonlar table in the restoran schema over SubeId,
 * Durum and KapanisTarihi, and drops it again when the migration is rolled back.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260829143018_SubeRaporIndeksi")]
    public partial class SubeRaporIndeksi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Column order matters: the index can be searched by SubeId alone, by SubeId with
            // Durum, or by both with a range on KapanisTarihi, but not by Durum or KapanisTarihi
            // alone.
            migrationBuilder.CreateIndex(
                name: "IX_Adisyonlar_SubeId_Durum_KapanisTarihi",
                schema: "restoran",
                table: "Adisyonlar",
                columns: new[] { "SubeId", "Durum", "KapanisTarihi" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down finds the index by the same name and schema, so these must stay identical to Up
            // or the rollback fails.
            migrationBuilder.DropIndex(
                name: "IX_Adisyonlar_SubeId_Durum_KapanisTarihi",
                schema: "restoran",
                table: "Adisyonlar");
        }
    }
}
