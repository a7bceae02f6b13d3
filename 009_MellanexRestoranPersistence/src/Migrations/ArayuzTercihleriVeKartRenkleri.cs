/*
 * Applies and reverts one EF Core schema migration on the restoran schema, using PostgreSQL column
 * types. Up adds a nullable RenkKodu column to Urunler and a nullable YaziciId column to
 * KdsIstasyonlari. It then creates KisiselKategoriler, PersonelArayuzTercihleri and
 * KisiselKategoriUrunleri, adds their indexes, and links KdsIstasyonlari to Yazicilar. Down undoes
 * these steps in reverse dependency order, so each foreign key or child table is removed before
 * the table or column it depends on.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Contexts.RestoranDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20260915000000_ArayuzTercihleriVeKartRenkleri")]
    public partial class ArayuzTercihleriVeKartRenkleri : Migration
    {
        /// <summary>
        /// The steps run in sequence, and the order matters: KisiselKategoriler must exist before
        /// KisiselKategoriUrunleri can reference it, and the YaziciId column must exist before its
        /// index and foreign key are added at the end.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so every existing Urunler row gets NULL and no default value
            // is needed for the ALTER to succeed on a populated table.
            migrationBuilder.AddColumn<string>(
                name: "RenkKodu",
                schema: "restoran",
                table: "Urunler",
                type: "character varying(9)",
                maxLength: 9,
                nullable: true);

            // This must stay nullable because the foreign key added at the end uses SetNull on
            // delete, which writes NULL into this column.
            migrationBuilder.AddColumn<Guid>(
                name: "YaziciId",
                schema: "restoran",
                table: "KdsIstasyonlari",
                type: "uuid",
                nullable: true);

            // This table is created before KisiselKategoriUrunleri because that table's foreign
            // key points here. Its RenkKodu is required, unlike the nullable one just added to
            // Urunler; that is workable here because the table starts empty.
            migrationBuilder.CreateTable(
                name: "KisiselKategoriler",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(60)", maxLength: 60, nullable: false),
                    RenkKodu = table.Column<string>(type: "character varying(9)", maxLength: 9, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Sira = table.Column<short>(type: "smallint", nullable: false),
                    Uygulama = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_KisiselKategoriler", x => x.Id);
                    // With Cascade, deleting a Personeller row deletes its KisiselKategoriler
                    // rows, and through the next cascade their KisiselKategoriUrunleri rows too.
                    // This acts only on real row deletion, not on changes to RowIsDeleted.
                    table.ForeignKey(
                        name: "FK_KisiselKategoriler_Personeller_PersonelId",
                        column: x => x.PersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // This table holds per-personnel settings keyed by PersonelId and Uygulama; the unique
            // index created below allows at most one row per pair.
            migrationBuilder.CreateTable(
                name: "PersonelArayuzTercihleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    AdisyonKonumu = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    KategoriKonumu = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    NumpadOlcegi = table.Column<short>(type: "smallint", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    UrunFotograflari = table.Column<bool>(type: "boolean", nullable: false),
                    UrunSutunSayisi = table.Column<short>(type: "smallint", nullable: false),
                    Uygulama = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PersonelArayuzTercihleri", x => x.Id);
                    // Cascade here removes a person's PersonelArayuzTercihleri rows together with
                    // the Personeller row.
                    table.ForeignKey(
                        name: "FK_PersonelArayuzTercihleri_Personeller_PersonelId",
                        column: x => x.PersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // This is a join table between KisiselKategoriler and Urunler, with its own Id as
            // primary key and Sira as a per-row ordering value.
            migrationBuilder.CreateTable(
                name: "KisiselKategoriUrunleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    KisiselKategoriId = table.Column<Guid>(type: "uuid", nullable: false),
                    UrunId = table.Column<Guid>(type: "uuid", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Sira = table.Column<short>(type: "smallint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_KisiselKategoriUrunleri", x => x.Id);
                    // Deleting a KisiselKategoriler row removes all of its product links.
                    table.ForeignKey(
                        name: "FK_KisiselKategoriUrunleri_KisiselKategoriler_KisiselKategoriId",
                        column: x => x.KisiselKategoriId,
                        principalSchema: "restoran",
                        principalTable: "KisiselKategoriler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting an Urunler row also removes its links from every KisiselKategoriler
                    // row that listed it.
                    table.ForeignKey(
                        name: "FK_KisiselKategoriUrunleri_Urunler_UrunId",
                        column: x => x.UrunId,
                        principalSchema: "restoran",
                        principalTable: "Urunler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // This indexes the new YaziciId column so lookups and SetNull updates on it, triggered
            // when a Yazicilar row is deleted, do not scan KdsIstasyonlari.
            migrationBuilder.CreateIndex(
                name: "IX_KdsIstasyonlari_YaziciId",
                schema: "restoran",
                table: "KdsIstasyonlari",
                column: "YaziciId");

            // The index is not unique, so two categories with the same PersonelId and Uygulama may
            // share a Sira value; the database does not enforce distinct ordering.
            migrationBuilder.CreateIndex(
                name: "IX_KisiselKategoriler_PersonelId_Uygulama_Sira",
                schema: "restoran",
                table: "KisiselKategoriler",
                columns: new[] { "PersonelId", "Uygulama", "Sira" });

            // Each of the three new tables gets this two-flag index on RowIsActive and
            // RowIsDeleted, matching filters on those two columns.
            migrationBuilder.CreateIndex(
                name: "IX_KisiselKategoriler_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "KisiselKategoriler",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Being unique, this makes a second insert of the same (KisiselKategoriId, UrunId)
            // pair fail, so a product appears at most once per category. Because UrunId is its
            // second column, it does not serve lookups by UrunId alone, which is why a separate
            // index follows.
            migrationBuilder.CreateIndex(
                name: "IX_KisiselKategoriUrunleri_KisiselKategoriId_UrunId",
                schema: "restoran",
                table: "KisiselKategoriUrunleri",
                columns: new[] { "KisiselKategoriId", "UrunId" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_KisiselKategoriUrunleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "KisiselKategoriUrunleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // This supports queries by product and the cascade from Urunler deletions.
            migrationBuilder.CreateIndex(
                name: "IX_KisiselKategoriUrunleri_UrunId",
                schema: "restoran",
                table: "KisiselKategoriUrunleri",
                column: "UrunId");

            // Being unique, this makes inserting a second settings row for the same PersonelId and
            // Uygulama fail instead of creating a duplicate.
            migrationBuilder.CreateIndex(
                name: "IX_PersonelArayuzTercihleri_PersonelId_Uygulama",
                schema: "restoran",
                table: "PersonelArayuzTercihleri",
                columns: new[] { "PersonelId", "Uygulama" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_PersonelArayuzTercihleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "PersonelArayuzTercihleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // This is added last because it needs both the YaziciId column and the Yazicilar
            // table. SetNull detaches a station from a deleted printer row instead of deleting the
            // station.
            migrationBuilder.AddForeignKey(
                name: "FK_KdsIstasyonlari_Yazicilar_YaziciId",
                schema: "restoran",
                table: "KdsIstasyonlari",
                column: "YaziciId",
                principalSchema: "restoran",
                principalTable: "Yazicilar",
                principalColumn: "Id",
                onDelete: ReferentialAction.SetNull);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This key is dropped first so that removing the YaziciId column later is not blocked
            // by a constraint that still references it.
            migrationBuilder.DropForeignKey(
                name: "FK_KdsIstasyonlari_Yazicilar_YaziciId",
                schema: "restoran",
                table: "KdsIstasyonlari");

            // The join table is dropped before KisiselKategoriler because its foreign key
            // references that table; the reverse order would fail. Dropping these tables discards
            // the data stored in them.
            migrationBuilder.DropTable(
                name: "KisiselKategoriUrunleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "PersonelArayuzTercihleri",
                schema: "restoran");

            // This is dropped only after both tables that reference it are gone.
            migrationBuilder.DropTable(
                name: "KisiselKategoriler",
                schema: "restoran");

            // The index is dropped before its column, mirroring Up, where the column was added
            // before the index.
            migrationBuilder.DropIndex(
                name: "IX_KdsIstasyonlari_YaziciId",
                schema: "restoran",
                table: "KdsIstasyonlari");

            // Dropping the column discards any RenkKodu values stored on products.
            migrationBuilder.DropColumn(
                name: "RenkKodu",
                schema: "restoran",
                table: "Urunler");

            // This comes last, after its foreign key and index have been removed.
            migrationBuilder.DropColumn(
                name: "YaziciId",
                schema: "restoran",
                table: "KdsIstasyonlari");
        }
    }
}
