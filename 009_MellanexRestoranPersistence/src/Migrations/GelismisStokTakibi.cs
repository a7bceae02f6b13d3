#pragma warning disable CA1814

namespace Mellanex.Restoran.Persistence.Migrations {
    public partial class GelismisStokTakibi : Microsoft.EntityFrameworkCore.Migrations.Migration {
        /// <inheritdoc />
        protected override void Down(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder) {
            // Rolling back permanently deletes every stock batch row and the values held in the
            // inventory item columns dropped below, so a later re-apply starts them empty.
            migrationBuilder.DropTable(
                name: "StokPartileri",
                schema: "restoran");

            // The index covers Barkod, so it is removed before that column is dropped.
            migrationBuilder.DropIndex(
                name: "IX_StokKalemleri_SubeId_Barkod",
                table: "StokKalemleri",
                schema: "restoran");

            migrationBuilder.DropColumn(
                name: "Barkod",
                table: "StokKalemleri",
                schema: "restoran");

            migrationBuilder.DropColumn(
                name: "MaksimumSeviye",
                table: "StokKalemleri",
                schema: "restoran");

            migrationBuilder.DropColumn(
                name: "OrtalamaMaliyet",
                table: "StokKalemleri",
                schema: "restoran");

            migrationBuilder.DropColumn(
                name: "PartiTakipli",
                table: "StokKalemleri",
                schema: "restoran");

            migrationBuilder.DropColumn(
                name: "TedarikSuresiGun",
                table: "StokKalemleri",
                schema: "restoran");

            // Dropping this column removes each stock movement's link to a batch; movements
            // themselves are kept.
            migrationBuilder.DropColumn(
                name: "StokPartiId",
                table: "StokHareketleri",
                schema: "restoran");
        }
    }
}
