/*
 * Adds the Yazicilar table to the restoran schema with its primary key and two indexes, and Down
 * removes it again. Up creates the table first and the indexes after it, since each index must
 * name an existing table.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class YaziciTanimi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Port and KarakterGenisligi carry database defaults of 9100 and 48, so an insert that
            // omits them gets those values. UstBilgi, AltBilgi and RowUpdatedDate are the only
            // nullable columns.
            migrationBuilder.CreateTable(
                name: "Yazicilar",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: false),
                    Tip = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Adres = table.Column<string>(type: "character varying(150)", maxLength: 150, nullable: false),
                    Port = table.Column<int>(type: "integer", nullable: false, defaultValue: 9100),
                    KarakterGenisligi = table.Column<short>(type: "smallint", nullable: false, defaultValue: (short)48),
                    UstBilgi = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: true),
                    AltBilgi = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: true),
                    VarsayilanMi = table.Column<bool>(type: "boolean", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Yazicilar", x => x.Id);
                });

            // The unique index on Ad has no filter. A row with RowIsDeleted set to true therefore
            // still holds its name, and inserting a second Yazicilar row with that Ad fails.
            migrationBuilder.CreateIndex(
                name: "IX_Yazicilar_Ad",
                schema: "restoran",
                table: "Yazicilar",
                column: "Ad",
                unique: true);

            // This composite index over the two row flags matches the index every other table in
            // the model has.
            migrationBuilder.CreateIndex(
                name: "IX_Yazicilar_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Yazicilar",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also drops its indexes and key, so Down needs no separate
            // DropIndex calls.
            migrationBuilder.DropTable(
                name: "Yazicilar",
                schema: "restoran");
        }
    }
}
