using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Contexts.RestoranDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20261115230000_StokSayimTuru")]
    public partial class StokSayimTuru : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<Guid>(
                name: "StokSayimiId",
                schema: "restoran",
                table: "StokHareketleri",
                type: "uuid",
                nullable: true);

            migrationBuilder.CreateTable(
                name: "StokSayimlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    SayimTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(255)", maxLength: 255, nullable: true),
                    SayilanSatir = table.Column<int>(type: "integer", nullable: false),
                    FarkliSatir = table.Column<int>(type: "integer", nullable: false),
                    ToplamFark = table.Column<decimal>(type: "numeric(12,3)", precision: 12, scale: 3, nullable: false),
                    TutarEtkisi = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_StokSayimlari", x => x.Id);
                    table.ForeignKey(
                        name: "FK_StokSayimlari_Personeller_PersonelId",
                        column: x => x.PersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            migrationBuilder.CreateIndex(
                name: "IX_StokHareketleri_StokSayimiId",
                schema: "restoran",
                table: "StokHareketleri",
                column: "StokSayimiId");

            migrationBuilder.CreateIndex(
                name: "IX_StokSayimlari_PersonelId",
                schema: "restoran",
                table: "StokSayimlari",
                column: "PersonelId");

            migrationBuilder.CreateIndex(
                name: "IX_StokSayimlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "StokSayimlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_StokSayimlari_SubeId_SayimTarihi",
                schema: "restoran",
                table: "StokSayimlari",
                columns: new[] { "SubeId", "SayimTarihi" });

            migrationBuilder.AddForeignKey(
                name: "FK_StokHareketleri_StokSayimlari_StokSayimiId",
                schema: "restoran",
                table: "StokHareketleri",
                column: "StokSayimiId",
                principalSchema: "restoran",
                principalTable: "StokSayimlari",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
