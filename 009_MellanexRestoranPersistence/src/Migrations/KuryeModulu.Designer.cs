using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class KuryeModulu : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "KuryeAyarlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    AtamaStratejisi = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    EnCokEszamanliPaket = table.Column<short>(type: "smallint", nullable: false),
                    IsletmeBoylam = table.Column<double>(type: "double precision", nullable: true),
                    IsletmeEnlem = table.Column<double>(type: "double precision", nullable: true),
                    KonumGecmisiSaklamaGunu = table.Column<short>(type: "smallint", nullable: false),
                    KonumGecmisiSaklansinMi = table.Column<bool>(type: "boolean", nullable: false),
                    KonumGuncellemeSaniye = table.Column<short>(type: "smallint", nullable: false),
                    ModulAcikMi = table.Column<bool>(type: "boolean", nullable: false),
                    OrtalamaHazirlikDakikasi = table.Column<short>(type: "smallint", nullable: false),
                    OtomatikAtamaAcikMi = table.Column<bool>(type: "boolean", nullable: false),
                    PazarYeriPaketleriDahilMi = table.Column<bool>(type: "boolean", nullable: false),
                    RotaSunucusuAdresi = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    TeslimatYaricapMetre = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_KuryeAyarlari", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "Kuryeler",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    AracTipi = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    EnCokEszamanliPaket = table.Column<short>(type: "smallint", nullable: false),
                    MesaiBaslangici = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    PlakaNo = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    SonBoylam = table.Column<double>(type: "double precision", nullable: true),
                    SonEnlem = table.Column<double>(type: "double precision", nullable: true),
                    SonKonumDogrulugu = table.Column<double>(type: "double precision", nullable: true),
                    SonKonumTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    TahminiDonusTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    ToplamTeslimatSayisi = table.Column<long>(type: "bigint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Kuryeler", x => x.Id);
                    table.ForeignKey(
                        name: "FK_Kuryeler_Personeller_PersonelId",
                        column: x => x.PersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            migrationBuilder.CreateTable(
                name: "KuryeKonumKayitlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    KuryeId = table.Column<Guid>(type: "uuid", nullable: false),
                    Boylam = table.Column<double>(type: "double precision", nullable: false),
                    Dogruluk = table.Column<double>(type: "double precision", nullable: true),
                    Enlem = table.Column<double>(type: "double precision", nullable: false),
                    HizKmS = table.Column<double>(type: "double precision", nullable: true),
                    KayitTarihiUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    TeslimatId = table.Column<Guid>(type: "uuid", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_KuryeKonumKayitlari", x => x.Id);
                    table.ForeignKey(
                        name: "FK_KuryeKonumKayitlari_Kuryeler_KuryeId",
                        column: x => x.KuryeId,
                        principalSchema: "restoran",
                        principalTable: "Kuryeler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "Teslimatlar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    AdisyonId = table.Column<Guid>(type: "uuid", nullable: true),
                    KuryeId = table.Column<Guid>(type: "uuid", nullable: true),
                    OdemeTipiId = table.Column<Guid>(type: "uuid", nullable: true),
                    PazarYeriSiparisId = table.Column<Guid>(type: "uuid", nullable: true),
                    AtamaTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    BasarisizlikNedeni = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: true),
                    Boylam = table.Column<double>(type: "double precision", nullable: true),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Enlem = table.Column<double>(type: "double precision", nullable: true),
                    Kaynak = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    MesafeMetre = table.Column<int>(type: "integer", nullable: true),
                    MusteriAdi = table.Column<string>(type: "character varying(120)", maxLength: 120, nullable: true),
                    MusteriAdres = table.Column<string>(type: "character varying(400)", maxLength: 400, nullable: true),
                    MusteriTelefon = table.Column<string>(type: "character varying(24)", maxLength: 24, nullable: true),
                    Not = table.Column<string>(type: "character varying(300)", maxLength: 300, nullable: true),
                    OlusturmaTarihiUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    OnOdemeliMi = table.Column<bool>(type: "boolean", nullable: false),
                    OtomatikAtandiMi = table.Column<bool>(type: "boolean", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    TahminiSureDk = table.Column<int>(type: "integer", nullable: true),
                    TahsilatTutari = table.Column<decimal>(type: "numeric(12,2)", precision: 12, scale: 2, nullable: false),
                    TeslimTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    TeslimatNo = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityAlwaysColumn),
                    YolaCikisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Teslimatlar", x => x.Id);
                    table.ForeignKey(
                        name: "FK_Teslimatlar_Adisyonlar_AdisyonId",
                        column: x => x.AdisyonId,
                        principalSchema: "restoran",
                        principalTable: "Adisyonlar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.SetNull);
                    table.ForeignKey(
                        name: "FK_Teslimatlar_Kuryeler_KuryeId",
                        column: x => x.KuryeId,
                        principalSchema: "restoran",
                        principalTable: "Kuryeler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.SetNull);
                    table.ForeignKey(
                        name: "FK_Teslimatlar_OdemeTipleri_OdemeTipiId",
                        column: x => x.OdemeTipiId,
                        principalSchema: "restoran",
                        principalTable: "OdemeTipleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.SetNull);
                    table.ForeignKey(
                        name: "FK_Teslimatlar_PazarYeriSiparisleri_PazarYeriSiparisId",
                        column: x => x.PazarYeriSiparisId,
                        principalSchema: "restoran",
                        principalTable: "PazarYeriSiparisleri",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.SetNull);
                });

            migrationBuilder.CreateIndex(
                name: "IX_KuryeAyarlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "KuryeAyarlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_KuryeAyarlari_SubeId",
                schema: "restoran",
                table: "KuryeAyarlari",
                column: "SubeId",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_KuryeKonumKayitlari_KuryeId_KayitTarihiUtc",
                schema: "restoran",
                table: "KuryeKonumKayitlari",
                columns: new[] { "KuryeId", "KayitTarihiUtc" });

            migrationBuilder.CreateIndex(
                name: "IX_KuryeKonumKayitlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "KuryeKonumKayitlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_Kuryeler_PersonelId",
                schema: "restoran",
                table: "Kuryeler",
                column: "PersonelId");

            migrationBuilder.CreateIndex(
                name: "IX_Kuryeler_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Kuryeler",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_Kuryeler_SubeId_Durum",
                schema: "restoran",
                table: "Kuryeler",
                columns: new[] { "SubeId", "Durum" });

            migrationBuilder.CreateIndex(
                name: "IX_Kuryeler_SubeId_PersonelId",
                schema: "restoran",
                table: "Kuryeler",
                columns: new[] { "SubeId", "PersonelId" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_Teslimatlar_AdisyonId",
                schema: "restoran",
                table: "Teslimatlar",
                column: "AdisyonId",
                unique: true,
                filter: "\"AdisyonId\" is not null and \"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_Teslimatlar_KuryeId",
                schema: "restoran",
                table: "Teslimatlar",
                column: "KuryeId");

            migrationBuilder.CreateIndex(
                name: "IX_Teslimatlar_OdemeTipiId",
                schema: "restoran",
                table: "Teslimatlar",
                column: "OdemeTipiId");

            migrationBuilder.CreateIndex(
                name: "IX_Teslimatlar_PazarYeriSiparisId",
                schema: "restoran",
                table: "Teslimatlar",
                column: "PazarYeriSiparisId",
                unique: true,
                filter: "\"PazarYeriSiparisId\" is not null and \"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_Teslimatlar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Teslimatlar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_Teslimatlar_SubeId_Durum",
                schema: "restoran",
                table: "Teslimatlar",
                columns: new[] { "SubeId", "Durum" });

            migrationBuilder.CreateIndex(
                name: "IX_Teslimatlar_SubeId_KuryeId_Durum",
                schema: "restoran",
                table: "Teslimatlar",
                columns: new[] { "SubeId", "KuryeId", "Durum" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "KuryeAyarlari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "KuryeKonumKayitlari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Teslimatlar",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Kuryeler",
                schema: "restoran");
        }
    }
}
