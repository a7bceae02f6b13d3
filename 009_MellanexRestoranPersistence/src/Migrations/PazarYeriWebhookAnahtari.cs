/*
 * An Entity Framework Core migration whose Up adds a nullable string column of at most 255
 * characters to the restoran.PazarYeriAyarlari table, and whose Down removes it.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class PazarYeriWebhookAnahtari : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, existing rows receive null and need no default
            // value; "character varying(255)" is the PostgreSQL column type.
            migrationBuilder.AddColumn<string>(
                name: "WebhookGizliAnahtari",
                schema: "restoran",
                table: "PazarYeriAyarlari",
                type: "character varying(255)",
                maxLength: 255,
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any values stored in it, so rolling back loses that
            // data.
            migrationBuilder.DropColumn(
                name: "WebhookGizliAnahtari",
                schema: "restoran",
                table: "PazarYeriAyarlari");
        }
    }
}
