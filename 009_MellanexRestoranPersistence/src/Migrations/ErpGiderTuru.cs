using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

[Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Contexts.RestoranDbContext))]
[Microsoft.EntityFrameworkCore.Migrations.Migration("20261022053000_ErpGiderTuru")]
public partial class ErpGiderTuru : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.CreateTable(
            name: "GiderTurleri",
            schema: "restoran",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "uuid", nullable: false),
                Ad = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                Kod = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: true),
                HesapKodu = table.Column<string>(type: "character varying(30)", maxLength: 30, nullable: true),
                Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_GiderTurleri", x => x.Id);
            });

        migrationBuilder.CreateIndex(
            name: "IX_GiderTurleri_Ad",
            schema: "restoran",
            table: "GiderTurleri",
            column: "Ad");

        migrationBuilder.CreateIndex(
            name: "IX_GiderTurleri_RowIsActive_RowIsDeleted",
            schema: "restoran",
            table: "GiderTurleri",
            columns: new[] { "RowIsActive", "RowIsDeleted" });
    }
}
