/*
 * Turns AdisyonNo from a database-generated identity into a plain bigint that defaults to 0, and
 * adds a "AdisyonNoSirasi" sequence that starts one past the highest existing number (max 57 gives
 * 58; an empty table gives 1). Up and Down both drop the unique index before changing the column
 * and recreate it last.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations {
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261002143314_AdisyonNoSirasi")]
    public partial class AdisyonNoSirasi : Migration {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder) {
            // The index is recreated at the end of Up with a filter, so several rows can hold the
            // default 0.
            migrationBuilder.DropIndex("IX_Adisyonlar_AdisyonNo", "Adisyonlar", schema: "restoran");

            // Once the identity annotation is removed, the database no longer generates numbers,
            // and an insert without a value stores 0.
            migrationBuilder.AlterColumn<long>("AdisyonNo", "Adisyonlar", type: "bigint", schema: "restoran", nullable: false, defaultValue: 0L, oldClrType: typeof(long), oldType: "bigint").OldAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityAlwaysColumn);

            // Sıra, mevcut en büyük numaranın hemen arkasından başlar — mevcut adisyonlarda numara çakışması kalmaz.
            migrationBuilder.Sql(@"
DO $$
DECLARE baslangic bigint;
BEGIN
  SELECT COALESCE(MAX(""AdisyonNo""), 0) + 1 INTO baslangic FROM restoran.""Adisyonlar"";
  EXECUTE format('CREATE SEQUENCE IF NOT EXISTS restoran.""AdisyonNoSirasi"" AS bigint START WITH %s', baslangic);
END $$;");

            // AdisyonNo = 0 tutan kayıtlar benzersizlik kuralının dışında kalır; bu değerler sıfır kalabilsin.
            migrationBuilder.CreateIndex("IX_Adisyonlar_AdisyonNo", "Adisyonlar", "AdisyonNo", schema: "restoran", unique: true, filter: "\"AdisyonNo\" <> 0");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder) {
            // Dropping the sequence discards its position, so running Up again restarts numbering
            // from the current maximum plus one.
            migrationBuilder.Sql("DROP SEQUENCE IF EXISTS restoran.\"AdisyonNoSirasi\";");

            migrationBuilder.DropIndex("IX_Adisyonlar_AdisyonNo", "Adisyonlar", schema: "restoran");

            migrationBuilder.AlterColumn<long>("AdisyonNo", "Adisyonlar", type: "bigint", schema: "restoran", nullable: false, oldClrType: typeof(long), oldType: "bigint", oldDefaultValue: 0L).Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityAlwaysColumn);

            // This unfiltered unique index cannot be created while more than one row still holds
            // 0.
            migrationBuilder.CreateIndex("IX_Adisyonlar_AdisyonNo", "Adisyonlar", "AdisyonNo", schema: "restoran", unique: true);
        }
    }
}
