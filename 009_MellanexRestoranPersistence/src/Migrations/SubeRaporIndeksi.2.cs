/*
 * Adds a composite index on SatisFisi over SubeId then KapanisTarihi when applied, and drops it
 * when reverted.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations;

[DbContext(typeof(RestoranDbContext))]
[Migration("20260829143018_SubeRaporIndeksi")]
public partial class SubeRaporIndeksi : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // SubeId leads, so the index can serve filters on SubeId alone or SubeId plus a
        // KapanisTarihi range, not KapanisTarihi alone.
        migrationBuilder.CreateIndex(
            name: "IX_SatisFisi_SubeId_KapanisTarihi",
            table: "SatisFisi",
            columns: new[] { "SubeId", "KapanisTarihi" });
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Drops by name, which must match the one Up creates.
        migrationBuilder.DropIndex(
            name: "IX_SatisFisi_SubeId_KapanisTarihi",
            table: "SatisFisi");
    }
}
