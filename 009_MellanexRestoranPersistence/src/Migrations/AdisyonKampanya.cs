/*
 * Entity Framework Core migration that adds two nullable campaign columns to the
 * restoran.Adisyonlar table: a name of up to 150 characters and a uuid identifier, both using
 * PostgreSQL column types; Down drops the same two columns.
 */
#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Mellanex.Restoran.Persistence.Contexts.RestoranDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20261029203147_AdisyonKampanya")]
    public partial class AdisyonKampanya : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, existing rows simply receive NULL and no default
            // value is needed.
            migrationBuilder.AddColumn<string>(
                name: "KampanyaAdi",
                schema: "restoran",
                table: "Adisyonlar",
                type: "character varying(150)",
                maxLength: 150,
                nullable: true);

            // Only the column is added; this migration creates no foreign key or index for it.
            migrationBuilder.AddColumn<System.Guid>(
                name: "KampanyaId",
                schema: "restoran",
                table: "Adisyonlar",
                type: "uuid",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards any campaign data written after Up ran, so rolling
            // back loses it.
            migrationBuilder.DropColumn(
                name: "KampanyaAdi",
                schema: "restoran",
                table: "Adisyonlar");

            migrationBuilder.DropColumn(
                name: "KampanyaId",
                schema: "restoran",
                table: "Adisyonlar");
        }
    }
}
