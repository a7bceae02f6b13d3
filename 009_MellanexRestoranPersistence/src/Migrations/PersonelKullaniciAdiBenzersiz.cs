using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <summary>
    /// Personel KullaniciAdi alanı için benzersiz index. Mevcut satırlarda alan boş olabilir,
    /// o yüzden unique index yalnızca <c>KullaniciAdi &lt;&gt; ''</c> + silinmemiş satırlara filtrelenir.
    /// </summary>
    public partial class PersonelKullaniciAdiBenzersiz : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Creating the index fails if two live rows already share a non-empty username, so
            // duplicates must be cleared first. Soft-deleted rows fall outside the filter, so
            // their usernames can be reused.
            migrationBuilder.CreateIndex(
                name: "IX_Personeller_KullaniciAdi",
                schema: "restoran",
                table: "Personeller",
                column: "KullaniciAdi",
                unique: true,
                filter: "\"KullaniciAdi\" <> '' and \"RowIsDeleted\" = false");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the index removes only the uniqueness rule; no row data changes.
            migrationBuilder.DropIndex(
                name: "IX_Personeller_KullaniciAdi",
                schema: "restoran",
                table: "Personeller");
        }
    }
}
