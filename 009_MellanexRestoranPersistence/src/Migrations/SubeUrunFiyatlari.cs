using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260829022930_SubeUrunFiyatlari")]
    public partial class SubeUrunFiyatlari : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "SubeUrunFiyatlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    UrunId = table.Column<Guid>(type: "uuid", nullable: false),
                    Fiyat = table.Column<decimal>(type: "numeric(18,2)", precision: 18, scale: 2, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SubeUrunFiyatlari", x => x.Id);
                    table.ForeignKey(
                        name: "FK_SubeUrunFiyatlari_Subeler_SubeId",
                        column: x => x.SubeId,
                        principalSchema: "restoran",
                        principalTable: "Subeler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_SubeUrunFiyatlari_Urunler_UrunId",
                        column: x => x.UrunId,
                        principalSchema: "restoran",
                        principalTable: "Urunler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_SubeUrunFiyatlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "SubeUrunFiyatlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_SubeUrunFiyatlari_SubeId_UrunId",
                schema: "restoran",
                table: "SubeUrunFiyatlari",
                columns: new[] { "SubeId", "UrunId" },
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_SubeUrunFiyatlari_UrunId",
                schema: "restoran",
                table: "SubeUrunFiyatlari",
                column: "UrunId");
        }
    }
}
