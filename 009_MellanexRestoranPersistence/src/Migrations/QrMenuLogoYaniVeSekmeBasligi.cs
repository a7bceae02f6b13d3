using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261004232857_QrMenuLogoYaniVeSekmeBasligi")]
    public partial class QrMenuLogoYaniVeSekmeBasligi : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "LogoYaniMetni",
                schema: "restoran",
                table: "QrMenuAyarlari",
                type: "character varying(80)",
                maxLength: 80,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "SekmeBasligi",
                schema: "restoran",
                table: "QrMenuAyarlari",
                type: "character varying(120)",
                maxLength: 120,
                nullable: true);
        }
    }
}
