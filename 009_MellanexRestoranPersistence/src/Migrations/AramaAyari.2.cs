using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261017021848_AramaAyari")]
    // AramaAyari.cs creates another product's "AramaAyar" columns and stays out of the build.
    public partial class AramaAyari : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "AramaAyar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Etkin = table.Column<bool>(type: "boolean", nullable: false),
                    GizliAnahtar = table.Column<string>(type: "character varying(64)", maxLength: 64, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AramaAyar", x => x.Id);
                });

            migrationBuilder.CreateIndex(
                name: "IX_AramaAyar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "AramaAyar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(name: "AramaAyar", schema: "restoran");
        }
    }
}
