/*
 * Adds a nullable OkcIslemTuru column to restoran.OdemeTipleri, then rewrites existing payment
 * type rows in one SQL batch. Up adds the column first because the batch's last UPDATE fills it.
 */
using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class OdemeTipiSadelestirme : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "OkcIslemTuru",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(40)",
                unicode: false,
                maxLength: 40,
                nullable: true);

            // Rows referenced by Odemeler are never renamed or soft-deleted. The rename also skips
            // if another row already has that name. Reactivation skips rows soft-deleted just
            // above. The Tur correction runs before NakitMi is derived from Tur, and CariMi is set
            // before KasayaGirer reads it. NakitMi is recomputed for every row, while CariMi is
            // only ever set to true.
            const string sadelestirSql = @"UPDATE restoran.""OdemeTipleri"" SET ""Ad"" = 'Yemek Kartı'
WHERE ""Id"" = 'a1000000-0000-4000-8000-000000000004'
  AND NOT EXISTS (SELECT 1 FROM restoran.""OdemeTipleri"" d WHERE d.""Ad"" = 'Yemek Kartı')
  AND NOT EXISTS (SELECT 1 FROM restoran.""Odemeler"" o WHERE o.""OdemeTipiId"" = restoran.""OdemeTipleri"".""Id"");

UPDATE restoran.""OdemeTipleri"" SET ""RowIsDeleted"" = true, ""RowIsActive"" = false
WHERE ""Id"" IN (
    'a1000000-0000-4000-8000-000000000005',
    'a1000000-0000-4000-8000-000000000006',
    'a1000000-0000-4000-8000-000000000007',
    'a1000000-0000-4000-8000-000000000008',
    'a1000000-0000-4000-8000-000000000009',
    'a1000000-0000-4000-8000-000000000011',
    'a1000000-0000-4000-8000-000000000012',
    'a1000000-0000-4000-8000-000000000014'
)
AND NOT EXISTS (SELECT 1 FROM restoran.""Odemeler"" o WHERE o.""OdemeTipiId"" = restoran.""OdemeTipleri"".""Id"");

UPDATE restoran.""OdemeTipleri"" SET ""RowIsActive"" = true
WHERE ""Id"" IN ('a1000000-0000-4000-8000-000000000004', 'a1000000-0000-4000-8000-000000000010')
  AND NOT ""RowIsDeleted"";

UPDATE restoran.""OdemeTipleri"" SET ""Tur"" = 'KrediKarti'
WHERE ""Id"" = 'a1000000-0000-4000-8000-000000000002' AND ""Ad"" = 'Kredi Kartı' AND ""Tur"" <> 'KrediKarti';

UPDATE restoran.""OdemeTipleri"" SET ""NakitMi"" = (""Tur"" = 'Nakit');
UPDATE restoran.""OdemeTipleri"" SET ""CariMi"" = true WHERE ""Tur"" = 'Cari';
UPDATE restoran.""OdemeTipleri"" SET ""KasayaGirer"" = false WHERE ""CariMi"";
UPDATE restoran.""OdemeTipleri"" SET ""OkcIslemTuru"" = 'KartOkutulur' WHERE ""OkcyeGonderilsinMi"" AND ""OkcIslemTuru"" IS NULL;";
            // suppressTransaction false keeps these statements inside the migration's transaction
            // instead of running them outside it.
            migrationBuilder.Sql(sadelestirSql, suppressTransaction: false);
        }

        /// <summary>
        /// Down only removes the added column. The renames, soft-deletes and flag changes made by
        /// Up stay in place.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "OkcIslemTuru",
                schema: "restoran",
                table: "OdemeTipleri");
        }
    }
}
