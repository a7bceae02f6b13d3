/*
 * Adds a required KullanimYeri column to restoran.Yazicilar and rewrites existing rows to fit it.
 * Up renames the Tip value 'Ag' to 'Tcp' and tags kitchen printers as 'Mutfak'. Down maps 'Tcp'
 * back to 'Ag' and drops the column.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260919104211_YaziciTcpComVeKullanimYeri")]
    public partial class YaziciTcpComVeKullanimYeri : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The default 'Kasa' fills existing rows so NOT NULL holds. The column must exist
            // before the SQL below assigns it.
            migrationBuilder.AddColumn<string>(
                name: "KullanimYeri",
                schema: "restoran",
                table: "Yazicilar",
                type: "character varying(40)",
                unicode: false,
                maxLength: 40,
                nullable: false,
                defaultValue: "Kasa");

            // A printer becomes 'Mutfak' and non-default if OtomatikMutfakFisi is TRUE or any KDS
            // station with RowIsDeleted FALSE references it. A printer referenced only by
            // soft-deleted stations stays 'Kasa'.
            migrationBuilder.Sql(
                """
                UPDATE restoran."Yazicilar"
                SET "Tip" = 'Tcp'
                WHERE "Tip" = 'Ag';

                UPDATE restoran."Yazicilar" AS y
                SET "KullanimYeri" = 'Mutfak', "VarsayilanMi" = FALSE
                WHERE y."OtomatikMutfakFisi" = TRUE
                   OR EXISTS (
                       SELECT 1
                       FROM restoran."KdsIstasyonlari" AS k
                       WHERE k."YaziciId" = y."Id" AND k."RowIsDeleted" = FALSE
                   );
                """);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This runs before the drop and reverts only Tip. VarsayilanMi values set by Up are
            // left unchanged.
            migrationBuilder.Sql(
                """
                UPDATE restoran."Yazicilar"
                SET "Tip" = 'Ag'
                WHERE "Tip" = 'Tcp';
                """);

            // Dropping the column discards every KullanimYeri value, including the 'Mutfak'
            // assignments.
            migrationBuilder.DropColumn(
                name: "KullanimYeri",
                schema: "restoran",
                table: "Yazicilar");
        }
    }
}
