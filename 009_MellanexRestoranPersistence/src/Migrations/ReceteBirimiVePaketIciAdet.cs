/*
 * Adds a required recipe unit column to the recipe table and an integer per-package count to the
 * stock item table, then copies each recipe row's unit from its stock item; Down drops both
 * columns again.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ReceteBirimiVePaketIciAdet : Migration
    {
        /// <summary>
        /// Only rows whose unit is still empty are changed, joined to their stock item by
        /// StokKalemId; a recipe row with no matching stock item keeps the empty string.
        /// </summary>
        private const string MevcutSatirlariStokBirimineAyarla =
            "UPDATE restoran.\"UrunReceteleri\" r\n" +
            "SET \"Birim\" = s.\"Birim\"\n" +
            "FROM restoran.\"StokKalemleri\" s\n" +
            "WHERE s.\"Id\" = r.\"StokKalemId\" AND (r.\"Birim\" IS NULL OR r.\"Birim\" = '');";

        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The empty default lets a NOT NULL column be added to a table that already has rows,
            // and the update below looks for that empty value.
            migrationBuilder.AddColumn<string>(
                name: "Birim",
                schema: "restoran",
                table: "UrunReceteleri",
                type: "character varying(40)",
                unicode: false,
                maxLength: 40,
                nullable: false,
                defaultValue: "");

            // Rows that already exist get 0 here.
            migrationBuilder.AddColumn<int>(
                name: "PaketIciAdet",
                schema: "restoran",
                table: "StokKalemleri",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            // Mevcut reçete satırları, kendi stok kaleminin birimiyle çalışmaya
            // devam etsin diye bir kerelik aktarma.
            migrationBuilder.Sql(MevcutSatirlariStokBirimineAyarla);
        }

        /// <summary>
        /// Dropping the columns discards the copied units and any counts stored since Up ran.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "Birim",
                schema: "restoran",
                table: "UrunReceteleri");

            migrationBuilder.DropColumn(
                name: "PaketIciAdet",
                schema: "restoran",
                table: "StokKalemleri");
        }
    }
}
