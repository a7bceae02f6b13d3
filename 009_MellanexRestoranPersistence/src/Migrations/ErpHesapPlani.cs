using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <summary>
    /// HESAP_PLANI_TEKDUZEN — modules/muhasebe ModuleDefinition ile eşleşir (ERP'deki TB_'siz adı).
    /// </summary>
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261018225357_ErpHesapPlani")]
    public partial class ErpHesapPlani : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "HesapPlanlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Kod = table.Column<string>(type: "character varying(30)", maxLength: 30, nullable: false),
                    Ad = table.Column<string>(type: "character varying(150)", maxLength: 150, nullable: false),
                    Tur = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    UstHesapKodu = table.Column<string>(type: "character varying(30)", maxLength: 30, nullable: true),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_HesapPlanlari", x => x.Id);
                });

            migrationBuilder.CreateIndex(
                name: "IX_HesapPlanlari_Kod",
                schema: "restoran",
                table: "HesapPlanlari",
                column: "Kod");

            migrationBuilder.CreateIndex(
                name: "IX_HesapPlanlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "HesapPlanlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }
    }
}
