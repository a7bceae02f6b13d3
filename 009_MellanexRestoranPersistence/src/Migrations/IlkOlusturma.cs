#nullable disable
using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class IlkOlusturma : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Tables are dropped children first, so a table goes only after every table that may
            // hold a foreign key to it. PostgreSQL refuses to drop a table still referenced by a
            // constraint unless the drop cascades.
            migrationBuilder.DropTable(
                name: "AdisyonKalemSecenekleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Audits",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "KdsKuyruklari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Odemeler",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "OlayKuyruklari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "StokHareketleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "UrunReceteleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "UrunSecenekleri",
                schema: "restoran");

            // OdemeTipleri comes after Odemeler, the table of payments that reference a payment
            // type.
            migrationBuilder.DropTable(
                name: "OdemeTipleri",
                schema: "restoran");

            // AdisyonKalemleri must outlive AdisyonKalemSecenekleri and KdsKuyruklari, which point
            // at order lines.
            migrationBuilder.DropTable(
                name: "AdisyonKalemleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Tedarikciler",
                schema: "restoran");

            // StokKalemleri follows StokHareketleri and UrunReceteleri, both of which refer to
            // stock items.
            migrationBuilder.DropTable(
                name: "StokKalemleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "UrunSecenekGruplari",
                schema: "restoran");

            // Adisyonlar goes only once its lines and payments are gone.
            migrationBuilder.DropTable(
                name: "Adisyonlar",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Urunler",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "KasaOturumlari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Masalar",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "KdsIstasyonlari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "UrunKategorileri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Personeller",
                schema: "restoran");

            // Salonlar is dropped last because Masalar depend on it; only the tables are dropped,
            // never the "restoran" schema.
            migrationBuilder.DropTable(
                name: "Salonlar",
                schema: "restoran");
        }
    }
}
