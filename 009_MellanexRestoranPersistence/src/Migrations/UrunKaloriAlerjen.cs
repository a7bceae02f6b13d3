using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260914213210_UrunKaloriAlerjen")]
    public partial class UrunKaloriAlerjen : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rows need a value for a non-null column, so they get defaultValue.
            migrationBuilder.AddColumn<string>(
                name: "Alerjenler",
                schema: "restoran",
                table: "Urunler",
                type: "character varying(200)",
                maxLength: 200,
                nullable: false,
                defaultValue: "");

            // Nullable, so existing products have no calorie value rather than 0.
            migrationBuilder.AddColumn<int>(
                name: "Kalori",
                schema: "restoran",
                table: "Urunler",
                type: "integer",
                nullable: true);
        }
    }
}
