using Microsoft.EntityFrameworkCore.Migrations;

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ArayuzTercihleriVeKartRenkleri : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The printer foreign key is dropped first, ahead of its index and column.
            migrationBuilder.DropForeignKey(
                name: "FK_KdsIstasyonlari_Yazicilar_YaziciId",
                schema: "restoran",
                table: "KdsIstasyonlari");

            // KisiselKategoriUrunleri goes before KisiselKategoriler, presumably because its rows
            // link to those categories; dropping the parent first could fail on the foreign key.
            migrationBuilder.DropTable(
                name: "KisiselKategoriUrunleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "PersonelArayuzTercihleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "KisiselKategoriler",
                schema: "restoran");

            // The index and foreign key on YaziciId are both removed before the column itself, so
            // the later DropColumn finds nothing still depending on it.
            migrationBuilder.DropIndex(
                name: "IX_KdsIstasyonlari_YaziciId",
                schema: "restoran",
                table: "KdsIstasyonlari");

            migrationBuilder.DropColumn(
                name: "RenkKodu",
                schema: "restoran",
                table: "Urunler");

            migrationBuilder.DropColumn(
                name: "YaziciId",
                schema: "restoran",
                table: "KdsIstasyonlari");
        }
    }
}
