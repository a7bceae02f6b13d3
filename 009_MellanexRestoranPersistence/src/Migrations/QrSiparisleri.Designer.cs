#pragma warning disable format

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260824170053_QrSiparisleri")]
    public partial class QrSiparisleri : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "QrSiparisleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    DisKimlik = table.Column<Guid>(type: "uuid", nullable: false),
                    Sira = table.Column<long>(type: "bigint", nullable: false),
                    Tip = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    MasaNo = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: true),
                    MusteriAdi = table.Column<string>(type: "character varying(80)", maxLength: 80, nullable: true),
                    MasaId = table.Column<Guid>(type: "uuid", nullable: true),
                    Telefon = table.Column<string>(type: "character varying(24)", maxLength: 24, nullable: true),
                    Adres = table.Column<string>(type: "character varying(400)", maxLength: 400, nullable: true),
                    Not = table.Column<string>(type: "character varying(300)", maxLength: 300, nullable: true),
                    Tutar = table.Column<decimal>(type: "numeric(12,2)", precision: 12, scale: 2, nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Kalemler = table.Column<string>(type: "jsonb", nullable: false),
                    AdisyonId = table.Column<Guid>(type: "uuid", nullable: true),
                    RedNedeni = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: true),
                    SiparisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    KararTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_QrSiparisleri", x => x.Id);
                    table.ForeignKey(
                        name: "FK_QrSiparisleri_Adisyonlar_AdisyonId",
                        column: x => x.AdisyonId,
                        principalSchema: "restoran",
                        principalTable: "Adisyonlar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.SetNull);
                    table.ForeignKey(
                        name: "FK_QrSiparisleri_Masalar_MasaId",
                        column: x => x.MasaId,
                        principalSchema: "restoran",
                        principalTable: "Masalar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.SetNull);
                });

            migrationBuilder.CreateIndex(
                name: "IX_QrSiparisleri_AdisyonId",
                schema: "restoran",
                table: "QrSiparisleri",
                column: "AdisyonId");

            migrationBuilder.CreateIndex(
                name: "IX_QrSiparisleri_MasaId",
                schema: "restoran",
                table: "QrSiparisleri",
                column: "MasaId");

            migrationBuilder.CreateIndex(
                name: "IX_QrSiparisleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "QrSiparisleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_QrSiparisleri_SubeId_DisKimlik",
                schema: "restoran",
                table: "QrSiparisleri",
                columns: new[] { "SubeId", "DisKimlik" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_QrSiparisleri_SubeId_Durum",
                schema: "restoran",
                table: "QrSiparisleri",
                columns: new[] { "SubeId", "Durum" });
        }
    }
}
