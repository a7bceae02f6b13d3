using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

/// <summary>
/// Tip='Tcp' olan yazıcılarin 'Port' alani varsayilan
/// 9100 olarak set edilir (0/NULL olan kayitlar).
/// </summary>
[DbContext(typeof(RestoranDbContext))]
[Migration("20261002144201_YaziciTcpPortDuzelt")]
public partial class YaziciTcpPortDuzelt : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Quoted names keep PostgreSQL case-sensitive identifiers; rows already fixed no longer
        // match, so rerunning changes nothing, and negative ports are repaired too.
        migrationBuilder.Sql(
            "UPDATE restoran.\"Yazicilar\" SET \"Port\" = 9100 WHERE \"Tip\" = 'Tcp' AND (\"Port\" IS NULL OR \"Port\" <= 0);");
    }

    /// <summary>
    /// The prior NULL or invalid port values aren't recorded, so rollback cannot restore them.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Geri alma yok.
    }
}
