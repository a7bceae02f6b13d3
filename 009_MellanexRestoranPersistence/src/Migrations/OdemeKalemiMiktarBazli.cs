using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <summary>
    /// P1 — Ödeme Kalemi Bölünebilirlik.
    /// <c>OdemeKalemleri</c>'ne <c>Miktar</c> kolonu eklenir; mevcut satırlar
    /// ilgili <c>AdisyonKalemi.Miktar</c>'dan doldurulur (migration'ın parçası —
    /// §P1.2). <c>AdisyonKalemId</c> unique indeksi düşürülür, normal indeks
    /// yaratılır.
    /// </summary>
    public partial class OdemeKalemiMiktarBazli : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The unique index is dropped before one with the same name is created below, because
            // two indexes cannot share a name.
            migrationBuilder.DropIndex(
                name: "IX_OdemeKalemleri_AdisyonKalemId",
                table: "OdemeKalemleri",
                schema: "restoran");

            // The default of 0 lets a NOT NULL column go onto rows that already exist. The UPDATE
            // below replaces only rows still at 0, and a payment line with no matching order line
            // keeps 0.
            migrationBuilder.AddColumn<decimal>(
                name: "Miktar",
                table: "OdemeKalemleri",
                type: "numeric(12,3)",
                precision: 12,
                scale: 3,
                nullable: false,
                defaultValue: 0m,
                schema: "restoran");

            // The index is kept without uniqueness so lookups by order line stay indexed while one
            // order line can be paid in parts.
            migrationBuilder.CreateIndex(
                name: "IX_OdemeKalemleri_AdisyonKalemId",
                table: "OdemeKalemleri",
                column: "AdisyonKalemId",
                schema: "restoran");

            // Mevcut tüm ödeme kalemleri o zamanki tüm adisyon kaleminin ödeme
            // kaydı olduğu için (§P1.2) her birine kendi AdisyonKalemi'nin
            // toplam miktarı atanır.
            migrationBuilder.Sql(@"UPDATE restoran.""OdemeKalemleri"" ok
SET ""Miktar"" = ak.""Miktar""
FROM restoran.""AdisyonKalemleri"" ak
WHERE ak.""Id"" = ok.""AdisyonKalemId"" AND ok.""Miktar"" = 0;");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The index is dropped first so the unique one can reuse its name.
            migrationBuilder.DropIndex(
                name: "IX_OdemeKalemleri_AdisyonKalemId",
                table: "OdemeKalemleri",
                schema: "restoran");

            migrationBuilder.DropColumn(
                name: "Miktar",
                table: "OdemeKalemleri",
                schema: "restoran");

            // This unique index allows only one non-deleted payment line per order line, so
            // rolling back fails while any order line has two or more active payment lines.
            migrationBuilder.CreateIndex(
                name: "IX_OdemeKalemleri_AdisyonKalemId",
                table: "OdemeKalemleri",
                column: "AdisyonKalemId",
                schema: "restoran",
                unique: true,
                filter: "\"RowIsDeleted\" = false");
        }
    }
}
