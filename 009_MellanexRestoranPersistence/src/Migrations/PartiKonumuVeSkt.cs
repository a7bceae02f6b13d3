/*
 * An Entity Framework Core migration that lets one active batch number exist once per location for
 * each stock item, not once overall. Up drops the old unique index, adds the Konum and RafKodu
 * columns to StokPartileri and SktUyariGunu to StokKalemleri, then builds the wider index. Down
 * undoes these steps in reverse order.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <summary>
    /// Parti konumu + raf etiket + SKT uyarı.
    /// </summary>
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261116010017_PartiKonumuVeSkt")]
    public partial class PartiKonumuVeSkt : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // PartiNo unique → PartiNo + Konum
            migrationBuilder.DropIndex(
                name: "IX_StokPartileri_StokKalemId_PartiNo",
                table: "StokPartileri",
                schema: "restoran");

            // Existing rows get "Depo". Because the old index kept StokKalemId and PartiNo unique,
            // they stay unique under the new index.
            migrationBuilder.AddColumn<string>(
                name: "Konum",
                schema: "restoran",
                table: "StokPartileri",
                type: "character varying(40)",
                unicode: false,
                maxLength: 40,
                nullable: false,
                defaultValue: "Depo");

            // Nullable with no default, so existing batches keep a null shelf code.
            migrationBuilder.AddColumn<string>(
                name: "RafKodu",
                schema: "restoran",
                table: "StokPartileri",
                type: "character varying(32)",
                maxLength: 32,
                nullable: true);

            // Existing stock items get 0.
            migrationBuilder.AddColumn<int>(
                name: "SktUyariGunu",
                schema: "restoran",
                table: "StokKalemleri",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            // Uniqueness covers only rows whose RowIsDeleted is false. For example, batch P1 of
            // one item may sit both in Depo and in a second location, but not twice in Depo.
            migrationBuilder.CreateIndex(
                name: "IX_StokPartileri_StokKalemId_PartiNo_Konum",
                schema: "restoran",
                table: "StokPartileri",
                columns: new[] { "StokKalemId", "PartiNo", "Konum" },
                unique: true,
                filter: "\"RowIsDeleted\" = false");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This index must go first, because it references the Konum column dropped below.
            migrationBuilder.DropIndex(
                name: "IX_StokPartileri_StokKalemId_PartiNo_Konum",
                schema: "restoran",
                table: "StokPartileri");

            // The values in these columns are lost.
            migrationBuilder.DropColumn(name: "Konum", schema: "restoran", table: "StokPartileri");
            migrationBuilder.DropColumn(name: "RafKodu", schema: "restoran", table: "StokPartileri");
            migrationBuilder.DropColumn(name: "SktUyariGunu", schema: "restoran", table: "StokKalemleri");

            // This fails if active rows share StokKalemId and PartiNo across different Konum
            // values.
            migrationBuilder.CreateIndex(
                name: "IX_StokPartileri_StokKalemId_PartiNo",
                schema: "restoran",
                table: "StokPartileri",
                columns: new[] { "StokKalemId", "PartiNo" },
                unique: true,
                filter: "\"RowIsDeleted\" = false");
        }
    }
}
