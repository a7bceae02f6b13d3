using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <summary>
    /// Secenek Grubu Min/Max Secim.
    ///
    /// UrunSecenekGruplari tablosuna iki sutun eklenir:
    ///   - EnAzSecim smallint NOT NULL DEFAULT 0  (en az secim)
    ///   - EnCokSecim smallint NOT NULL DEFAULT 0  (en cok secim)
    ///
    /// DEFAULT 0: mevcut gruplar icin tum satirlar 0 alir.
    /// </summary>
    public partial class SecenekGrubuMinMaxSecim : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The default 0 is required because the column is NOT NULL. Without it, adding the
            // column to a table that already has rows would fail, since those rows would get
            // nulls.
            migrationBuilder.AddColumn<short>(
                name: "EnAzSecim",
                schema: "restoran",
                table: "UrunSecenekGruplari",
                type: "smallint",
                nullable: false,
                defaultValue: (short)0);

            // Same rule as EnAzSecim, so existing groups start with both counts at 0.
            migrationBuilder.AddColumn<short>(
                name: "EnCokSecim",
                schema: "restoran",
                table: "UrunSecenekGruplari",
                type: "smallint",
                nullable: false,
                defaultValue: (short)0);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards every value saved in them since Up ran; applying Up
            // again restores only the default 0, not the earlier values.
            migrationBuilder.DropColumn(
                name: "EnAzSecim",
                schema: "restoran",
                table: "UrunSecenekGruplari");

            migrationBuilder.DropColumn(
                name: "EnCokSecim",
                schema: "restoran",
                table: "UrunSecenekGruplari");
        }
    }
}
