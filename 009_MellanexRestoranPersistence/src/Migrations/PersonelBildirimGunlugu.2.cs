/*
 * Creates a log table in the "restoran" schema and removes it on rollback. Each row points to one
 * PersonelBildirim row and to two Personel rows, the recorder and the recipient. Up builds the
 * table with its key and three foreign keys, then adds one index per foreign-key column. Down
 * drops the table. The PersonelBildirim and Personel tables must already exist in the same schema
 * before Up runs, because the foreign keys reference them.
 */
namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Mellanex.Restoran.Persistence.Contexts.RestoranDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20261111025134_PersonelBildirimGunlugu")]
    public partial class PersonelBildirimGunlugu : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // KanalKodu is required and capped at 50 characters, while Durumu may be null.
            // DeletedOnUtc is the only nullable timestamp, and both audit user columns are
            // required uuids. The two text columns carry JSON, as their column comments state.
            migrationBuilder.CreateTable(
                name: "PersonelBildirimGunlugu",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<System.Guid>(type: "uuid", nullable: false),
                    PersonelBildirimId = table.Column<System.Guid>(type: "uuid", nullable: false),
                    KaydedenPersonelId = table.Column<System.Guid>(type: "uuid", nullable: false),
                    AliciPersonelId = table.Column<System.Guid>(type: "uuid", nullable: false),
                    KanalKodu = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: false, comment: "Javascript console 3600>(10xSirket Telefon Numarasi +XXXXXXXX) kodu"),
                    Durumu = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: true),
                    CreatedByUser = table.Column<System.Guid>(type: "uuid", nullable: false),
                    CreatedOnUtc = table.Column<System.DateTimeOffset>(type: "timestamp with time zone", nullable: false),
                    ModifiedByUser = table.Column<System.Guid>(type: "uuid", nullable: false),
                    ModifiedOnUtc = table.Column<System.DateTimeOffset>(type: "timestamp with time zone", nullable: false),
                    DeletedOnUtc = table.Column<System.DateTimeOffset>(type: "timestamp with time zone", nullable: true),
                    NavigationPropertiesJson = table.Column<string>(type: "text", nullable: true, comment: "JSON Object shape"),
                    TransientPropertiesJson = table.Column<string>(type: "text", nullable: true, comment: "JSON Object shape")
                },
                constraints: table =>
                {
                    // The key is the uuid Id column. No default value is declared here, so every
                    // insert must supply the Guid itself.
                    table.PrimaryKey("PK_PersonelBildirimGunlugu", x => x.Id);
                    // Cascade means deleting a PersonelBildirim row also deletes every log row
                    // that references it.
                    table.ForeignKey(
                        name: "FK_PersonelBildirimGunlugu_PersonelBildirim_PersonelBildirimId",
                        column: x => x.PersonelBildirimId,
                        principalSchema: "restoran",
                        principalTable: "PersonelBildirim",
                        principalColumn: "Id",
                        onDelete: Microsoft.EntityFrameworkCore.ReferentialAction.Cascade);
                    // Restrict blocks deleting a Personel row while any log row names it as
                    // recipient. Those log rows must be removed first.
                    table.ForeignKey(
                        name: "FK_PersonelBildirimGunlugu_Personel_AliciPersonelId",
                        column: x => x.AliciPersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personel",
                        principalColumn: "Id",
                        onDelete: Microsoft.EntityFrameworkCore.ReferentialAction.Restrict);
                    // The same Restrict rule applies to the recording person: a Personel row
                    // cannot be deleted while log rows reference it through KaydedenPersonelId.
                    table.ForeignKey(
                        name: "FK_PersonelBildirimGunlugu_Personel_KaydedenPersonelId",
                        column: x => x.KaydedenPersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personel",
                        principalColumn: "Id",
                        onDelete: Microsoft.EntityFrameworkCore.ReferentialAction.Restrict);
                });

            // PostgreSQL does not index foreign-key columns on its own. This index speeds lookups
            // by recipient and the Restrict check when a Personel row is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_PersonelBildirimGunlugu_AliciPersonelId",
                schema: "restoran",
                table: "PersonelBildirimGunlugu",
                column: "AliciPersonelId");

            // This index serves lookups by recorder and the Restrict check on that column.
            migrationBuilder.CreateIndex(
                name: "IX_PersonelBildirimGunlugu_KaydedenPersonelId",
                schema: "restoran",
                table: "PersonelBildirimGunlugu",
                column: "KaydedenPersonelId");

            // This index serves fetching a notification's log rows and the cascade delete from
            // PersonelBildirim.
            migrationBuilder.CreateIndex(
                name: "IX_PersonelBildirimGunlugu_PersonelBildirimId",
                schema: "restoran",
                table: "PersonelBildirimGunlugu",
                column: "PersonelBildirimId");
        }

        /// <inheritdoc />
        protected override void Down(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its indexes and constraints, so Down needs no
            // separate index or foreign-key drops. Any logged rows are lost.
            migrationBuilder.DropTable(
                name: "PersonelBildirimGunlugu",
                schema: "restoran");
        }
    }
}
