/*
 * An Entity Framework Core migration that adds a nullable binary Logo column to the
 * restoran.QrMenuAyarlari table, and drops it on rollback.
 */
#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Mellanex.Restoran.Persistence.Contexts.RestoranDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20261002090845_QrMenuLogosu")]
    public partial class QrMenuLogosu : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Nullable lets existing rows stay valid without a value; bytea is PostgreSQL's raw
            // byte type.
            migrationBuilder.AddColumn<byte[]>(
                name: "Logo",
                schema: "restoran",
                table: "QrMenuAyarlari",
                type: "bytea",
                nullable: true);
        }
        protected override void Down(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Rolling back deletes any bytes already stored in the column.
            migrationBuilder.DropColumn(
                name: "Logo",
                schema: "restoran",
                table: "QrMenuAyarlari");
        }
    }
}
