/*
 * Moves the uniqueness rules for staff user names and staff codes in the Personeller table from
 * the whole table to each SubeId. Up swaps the two single-column unique indexes for composite
 * ones, and Down restores the single-column indexes. In both versions, only rows that are not
 * soft-deleted are checked.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261112135523_PersonelSubeBazliBenzersizlik")]
    public partial class PersonelSubeBazliBenzersizlik : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The old indexes reject a value that repeats anywhere in the table, so they are
            // removed before the per-branch rules take over.
            migrationBuilder.DropIndex(
                name: "IX_Personeller_KullaniciAdi",
                table: "Personeller",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Personeller_PersonelKodu",
                table: "Personeller",
                schema: "restoran");

            // With this index, SubeId 1 and SubeId 2 can each have user name "ali", but a second
            // "ali" in SubeId 1 is rejected. Blank user names and rows with RowIsDeleted true are
            // not checked.
            migrationBuilder.CreateIndex(
                name: "IX_Personeller_SubeId_KullaniciAdi",
                table: "Personeller",
                columns: new[] { "SubeId", "KullaniciAdi" },
                unique: true,
                filter: "\"KullaniciAdi\" <> '' and \"RowIsDeleted\" = false",
                schema: "restoran");

            // Blank codes are not excluded here, so two live rows in one branch cannot both have
            // an empty PersonelKodu.
            migrationBuilder.CreateIndex(
                name: "IX_Personeller_SubeId_PersonelKodu",
                table: "Personeller",
                columns: new[] { "SubeId", "PersonelKodu" },
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The composite indexes are dropped before the single-column ones are recreated.
            migrationBuilder.DropIndex(
                name: "IX_Personeller_SubeId_KullaniciAdi",
                table: "Personeller",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_Personeller_SubeId_PersonelKodu",
                table: "Personeller",
                schema: "restoran");

            // Recreating the index fails if live rows in different branches already share a user
            // name or code.
            migrationBuilder.CreateIndex(
                name: "IX_Personeller_KullaniciAdi",
                table: "Personeller",
                column: "KullaniciAdi",
                unique: true,
                filter: "\"KullaniciAdi\" <> '' and \"RowIsDeleted\" = false",
                schema: "restoran");

            migrationBuilder.CreateIndex(
                name: "IX_Personeller_PersonelKodu",
                table: "Personeller",
                column: "PersonelKodu",
                unique: true,
                filter: "\"RowIsDeleted\" = false",
                schema: "restoran");
        }
    }
}
