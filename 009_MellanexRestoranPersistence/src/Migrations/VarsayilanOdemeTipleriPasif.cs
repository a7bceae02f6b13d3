using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

/// <summary>
/// Ödemesi alınmamış (kullanılmayan, kayıt hareketi olmayan) varsayılan
/// <c>restoran.OdemeTipleri</c> kayıtlarını pasifleştirir. Hiçbir Ödeme
/// hareketine bağlı olanlara dokunmaz.
/// </summary>
[DbContext(typeof(RestoranDbContext))]
[Migration("20260909224601_VarsayilanOdemeTipleriPasif")]
public partial class VarsayilanOdemeTipleriPasif : Migration
{
    /// <summary>
    /// Only rows in this fixed Id list that are still active and have no row in Odemeler pointing
    /// at them are switched off. A type used by even one payment stays active. Rows already
    /// inactive are skipped, so running it again changes nothing.
    /// </summary>
    private const string KullanilmayanlariPasifleSql =
    """
    UPDATE restoran."OdemeTipleri" SET "RowIsActive" = false
    WHERE "Id" IN (
        'a1000000-0000-4000-8000-000000000004',
        'a1000000-0000-4000-8000-000000000005',
        'a1000000-0000-4000-8000-000000000006',
        'a1000000-0000-4000-8000-000000000007',
        'a1000000-0000-4000-8000-000000000008',
        'a1000000-0000-4000-8000-000000000009',
        'a1000000-0000-4000-8000-000000000010',
        'a1000000-0000-4000-8000-000000000011',
        'a1000000-0000-4000-8000-000000000012',
        'a1000000-0000-4000-8000-000000000014'
    )
    AND "RowIsActive"
    AND NOT EXISTS (
        SELECT 1 FROM restoran."Odemeler" o WHERE o."OdemeTipiId" = restoran."OdemeTipleri"."Id"
    );
    """;

    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // With suppressTransaction false, the update runs inside the migration transaction, so a
        // failure leaves every row as it was.
        migrationBuilder.Sql(KullanilmayanlariPasifleSql, suppressTransaction: false);
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Geri alındığında hiçbir otomatik işlem yapılmaz: pasifleştirilen kayıtlar
        // yeniden aktif edilmez, geri kalanı mevcut haliyle bırakılır.
    }
}
