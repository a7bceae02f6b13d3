/*
 * An Entity Framework Core migration that adds a required KullaniciAdi column to
 * restoran.Personeller and removes it on rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class PersonelKullaniciAdi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is non-nullable, existing rows are filled with the empty string,
            // and values are capped at 100 characters.
            migrationBuilder.AddColumn<string>(
                name: "KullaniciAdi",
                schema: "restoran",
                table: "Personeller",
                type: "character varying(100)",
                maxLength: 100,
                nullable: false,
                defaultValue: "");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored value, so re-applying Up restores only
            // empty strings.
            migrationBuilder.DropColumn(
                name: "KullaniciAdi",
                schema: "restoran",
                table: "Personeller");
        }
    }
}
