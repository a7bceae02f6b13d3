/*
 * Creates the campaign schema objects in PostgreSQL's "restoran" schema, then removes them again
 * on rollback. Up builds a parent table Kampanyalar and two child tables, KampanyaHedefleri and
 * KampanyaKosullari, each tied to a campaign through KampanyaId. It then adds their indexes. All
 * three tables carry the same audit and soft-delete columns (RowCreatedDate, RowUpdatedDate,
 * RowIsActive, RowIsDeleted), each indexed as an active/deleted pair. Down reverses Up in the
 * opposite dependency order.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class KampanyaModulu : Migration
    {
        /// <summary>
        /// The parent table is created first because both child tables declare foreign keys to it,
        /// and PostgreSQL rejects a foreign key whose principal table does not yet exist.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // EtkiDegeri is numeric(14,2), which allows 12 digits before the point and 2 after:
            // 123456789012.34 fits, and PostgreSQL rounds 5.555 to 5.56. AlAdet and OdeAdet are
            // non-null smallints, limited to -32768..32767. Both date bounds are nullable and
            // stored without a time zone offset.
            migrationBuilder.CreateTable(
                name: "Kampanyalar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(150)", maxLength: 150, nullable: false),
                    Kod = table.Column<string>(type: "character varying(30)", maxLength: 30, nullable: false),
                    Oncelik = table.Column<short>(type: "smallint", nullable: false),
                    Birlesemez = table.Column<bool>(type: "boolean", nullable: false),
                    KuponKodu = table.Column<string>(type: "character varying(40)", maxLength: 40, nullable: true),
                    BaslangicTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    BitisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    EtkiTipi = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    EtkiDegeri = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    AlAdet = table.Column<short>(type: "smallint", nullable: false),
                    OdeAdet = table.Column<short>(type: "smallint", nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // No database default is declared for Id, so every insert must supply the Guid
                    // itself.
                    table.PrimaryKey("PK_Kampanyalar", x => x.Id);
                });

            // UrunId and KategoriId are both nullable, and no check constraint or foreign key is
            // declared on them here. A row may therefore set either, both or neither.
            migrationBuilder.CreateTable(
                name: "KampanyaHedefleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    KampanyaId = table.Column<Guid>(type: "uuid", nullable: false),
                    UrunId = table.Column<Guid>(type: "uuid", nullable: true),
                    KategoriId = table.Column<Guid>(type: "uuid", nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_KampanyaHedefleri", x => x.Id);
                    // Cascade means deleting a Kampanyalar row physically removes its target rows.
                    // Setting RowIsDeleted is a plain update and does not trigger this.
                    table.ForeignKey(
                        name: "FK_KampanyaHedefleri_Kampanyalar_KampanyaId",
                        column: x => x.KampanyaId,
                        principalSchema: "restoran",
                        principalTable: "Kampanyalar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Deger is a non-null free-text value of up to 200 characters, stored alongside its
            // Tip.
            migrationBuilder.CreateTable(
                name: "KampanyaKosullari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    KampanyaId = table.Column<Guid>(type: "uuid", nullable: false),
                    Tip = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Deger = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_KampanyaKosullari", x => x.Id);
                    // Conditions follow the same cascade rule as targets, so a hard-deleted
                    // campaign leaves no orphaned condition rows.
                    table.ForeignKey(
                        name: "FK_KampanyaKosullari_Kampanyalar_KampanyaId",
                        column: x => x.KampanyaId,
                        principalSchema: "restoran",
                        principalTable: "Kampanyalar",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Indexing the foreign key column speeds joins from a campaign to its targets. It also
            // speeds the lookup PostgreSQL performs when cascading a campaign delete.
            migrationBuilder.CreateIndex(
                name: "IX_KampanyaHedefleri_KampanyaId",
                schema: "restoran",
                table: "KampanyaHedefleri",
                column: "KampanyaId");

            // PostgreSQL B-tree indexes also store NULL entries, so rows without a category are
            // still present in this index.
            migrationBuilder.CreateIndex(
                name: "IX_KampanyaHedefleri_KategoriId",
                schema: "restoran",
                table: "KampanyaHedefleri",
                column: "KategoriId");

            // This composite index serves filters on both flags together, such as active and not
            // deleted. It also helps filters on RowIsActive alone, its leading column.
            migrationBuilder.CreateIndex(
                name: "IX_KampanyaHedefleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "KampanyaHedefleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_KampanyaHedefleri_UrunId",
                schema: "restoran",
                table: "KampanyaHedefleri",
                column: "UrunId");

            migrationBuilder.CreateIndex(
                name: "IX_KampanyaKosullari_KampanyaId",
                schema: "restoran",
                table: "KampanyaKosullari",
                column: "KampanyaId");

            migrationBuilder.CreateIndex(
                name: "IX_KampanyaKosullari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "KampanyaKosullari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // The parent table gets the same active/deleted pair index as its children.
            migrationBuilder.CreateIndex(
                name: "IX_Kampanyalar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Kampanyalar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Kod is unique only among rows that are not soft-deleted and whose Kod is not the
            // empty string. Two rows with Kod "A" may coexist if one has RowIsDeleted true, but a
            // second undeleted "A" fails on insert. Inactive rows (RowIsActive false) still count
            // toward uniqueness. Column names are quoted in the filter because PostgreSQL folds
            // unquoted identifiers to lower case.
            migrationBuilder.CreateIndex(
                name: "IX_Kampanyalar_Kod",
                schema: "restoran",
                table: "Kampanyalar",
                column: "Kod",
                unique: true,
                filter: "\"Kod\" <> '' AND \"RowIsDeleted\" = false");

            // A PostgreSQL unique index already allows many NULLs, so the IS NOT NULL part only
            // narrows the index. The RowIsDeleted condition is what lets a soft-deleted campaign's
            // coupon code be reused.
            migrationBuilder.CreateIndex(
                name: "IX_Kampanyalar_KuponKodu",
                schema: "restoran",
                table: "Kampanyalar",
                column: "KuponKodu",
                unique: true,
                filter: "\"KuponKodu\" IS NOT NULL AND \"RowIsDeleted\" = false");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The child tables are dropped before Kampanyalar, because their foreign keys would
            // block dropping the parent. Dropping a table also drops its indexes, so none are
            // removed separately.
            migrationBuilder.DropTable(
                name: "KampanyaHedefleri",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "KampanyaKosullari",
                schema: "restoran");

            migrationBuilder.DropTable(
                name: "Kampanyalar",
                schema: "restoran");
        }
    }
}
