using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Contexts.RestoranDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20261023060000_DemirbasSayimiEklendi")]
    public partial class DemirbasSayimiEklendi : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "DemirbasSayimlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    DemirbasId = table.Column<Guid>(type: "uuid", nullable: false),
                    Tarih = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DemirbasSayimlari", x => x.Id);
                    table.ForeignKey(
                        name: "FK_DemirbasSayimlari_Demirbaslar_DemirbasId",
                        column: x => x.DemirbasId,
                        principalSchema: "restoran",
                        principalTable: "Demirbaslar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            migrationBuilder.CreateIndex(
                name: "IX_DemirbasSayimlari_DemirbasId",
                schema: "restoran",
                table: "DemirbasSayimlari",
                column: "DemirbasId");

            migrationBuilder.CreateIndex(
                name: "IX_DemirbasSayimlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "DemirbasSayimlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_DemirbasSayimlari_SubeId_Tarih",
                schema: "restoran",
                table: "DemirbasSayimlari",
                columns: new[] { "SubeId", "Tarih" });
        }
    }
}
