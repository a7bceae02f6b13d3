using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using NpgsqlTypes;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Contexts.RestoranDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20261023050000_DemirbasEklendi")]
    public partial class DemirbasEklendi : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "Demirbaslar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(150)", maxLength: 150, nullable: false),
                    Kod = table.Column<string>(type: "character varying(40)", maxLength: 40, nullable: true),
                    Kategori = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    AlisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    AlisBedeli = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    AmortismanOrani = table.Column<decimal>(type: "numeric(5,2)", precision: 5, scale: 2, nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Demirbaslar", x => x.Id);
                });

            migrationBuilder.CreateIndex(
                name: "IX_Demirbaslar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Demirbaslar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_Demirbaslar_SubeId_Ad",
                schema: "restoran",
                table: "Demirbaslar",
                columns: new[] { "SubeId", "Ad" });
        }
    }
}
