/*
 * An Entity Framework Core migration that adds, in the "restoran" schema of a PostgreSQL database,
 * a wallet table and a movement table whose rows each belong to one wallet, plus indexes on the
 * movement table. Up creates the wallet table before the movement table because the movement
 * table's foreign key needs its target to exist. Down drops them in the reverse order. Counts and
 * balances are integer columns, and the timestamps carry no time zone.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ErpKontor : Migration
    {
        /// <summary>
        /// Runs when the migration is applied, and builds tables, keys and indexes in the order
        /// they depend on each other.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The nullable UstCuzdaniId column has no foreign key declared here, so the database
            // does not check that it names an existing wallet row.
            migrationBuilder.CreateTable(
                name: "KontorCuzdanlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SahipTipi = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    UstCuzdaniId = table.Column<Guid>(type: "uuid", nullable: true),
                    Bakiye = table.Column<int>(type: "integer", nullable: false),
                    DusukBakiyeEsigi = table.Column<int>(type: "integer", nullable: false),
                    SonKullanma = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Only Id forms the key, so each wallet row needs its own distinct uuid.
                    table.PrimaryKey("PK_KontorCuzdanlari", x => x.Id);
                });

            // Each movement row stores its amount together with the balance before and after it,
            // as three independent integer columns.
            migrationBuilder.CreateTable(
                name: "KontorHareketleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    CuzdaniId = table.Column<Guid>(type: "uuid", nullable: false),
                    Tur = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Miktar = table.Column<int>(type: "integer", nullable: false),
                    BelgeId = table.Column<Guid>(type: "uuid", nullable: true),
                    Aciklama = table.Column<string>(type: "character varying(250)", maxLength: 250, nullable: true),
                    Tarih = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    OncekiBakiye = table.Column<int>(type: "integer", nullable: false),
                    SonrakiBakiye = table.Column<int>(type: "integer", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_KontorHareketleri", x => x.Id);
                    // With Restrict, deleting a wallet row fails while any movement row still
                    // references it through CuzdaniId.
                    table.ForeignKey(
                        name: "FK_KontorHareketleri_KontorCuzdanlari_CuzdaniId",
                        column: x => x.CuzdaniId,
                        principalSchema: "restoran",
                        principalTable: "KontorCuzdanlari",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // BelgeId is nullable and this index is not unique, so several movements may share one
            // document id.
            migrationBuilder.CreateIndex(
                name: "IX_KontorHareketleri_BelgeId",
                schema: "restoran",
                table: "KontorHareketleri",
                column: "BelgeId");

            // PostgreSQL does not index foreign key columns by itself, so this index serves
            // lookups of a wallet's movements and the Restrict check on wallet deletes.
            migrationBuilder.CreateIndex(
                name: "IX_KontorHareketleri_CuzdaniId",
                schema: "restoran",
                table: "KontorHareketleri",
                column: "CuzdaniId");

            // Column order matters here: the index can serve filters on RowIsActive alone or on
            // both flags, but not on RowIsDeleted alone.
            migrationBuilder.CreateIndex(
                name: "IX_KontorHareketleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "KontorHareketleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The movement table goes first, because dropping the wallet table while the foreign
            // key still points at it would fail.
            migrationBuilder.DropTable(
                name: "KontorHareketleri",
                schema: "restoran");

            // Dropping this table also discards every stored balance, so rolling back loses the
            // data of both tables.
            migrationBuilder.DropTable(
                name: "KontorCuzdanlari",
                schema: "restoran");
        }
    }
}
