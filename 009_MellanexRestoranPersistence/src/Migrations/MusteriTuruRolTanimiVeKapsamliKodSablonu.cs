using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class MusteriTuruRolTanimiVeKapsamliKodSablonu : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Foreign keys go first: PostgreSQL refuses to drop MusteriTurleri and RolTanimlari
            // while Cariler and Personeller rows still reference them.
            migrationBuilder.DropForeignKey(
                name: "FK_Cariler_MusteriTurleri_MusteriTuruId",
                schema: "restoran",
                table: "Cariler");

            migrationBuilder.DropForeignKey(
                name: "FK_Personeller_RolTanimlari_RolTanimiId",
                schema: "restoran",
                table: "Personeller");

            migrationBuilder.DropTable(
                name: "MusteriTurleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "RolTanimlari",
                schema: "restoran");

            // Each column's index is dropped before the column itself, so nothing still depends on
            // a column when it is removed.
            migrationBuilder.DropIndex(
                name: "IX_Personeller_RolTanimiId",
                schema: "restoran",
                table: "Personeller");

            migrationBuilder.DropIndex(
                name: "IX_KodSablonlari_Varlik_KapsamId",
                schema: "restoran",
                table: "KodSablonlari");

            migrationBuilder.DropIndex(
                name: "IX_Cariler_MusteriTuruId",
                schema: "restoran",
                table: "Cariler");

            migrationBuilder.DropColumn(
                name: "RolTanimiId",
                schema: "restoran",
                table: "Personeller");

            migrationBuilder.DropColumn(
                name: "KapsamId",
                schema: "restoran",
                table: "KodSablonlari");

            migrationBuilder.DropColumn(
                name: "MusteriTuruId",
                schema: "restoran",
                table: "Cariler");

            // Making Varlik unique again fails if several rows share a Varlik value, which
            // KapsamId allowed while it was part of the key; clear such duplicates before running
            // Down.
            migrationBuilder.CreateIndex(
                name: "IX_KodSablonlari_Varlik",
                schema: "restoran",
                table: "KodSablonlari",
                column: "Varlik",
                unique: true);
        }
    }
}
