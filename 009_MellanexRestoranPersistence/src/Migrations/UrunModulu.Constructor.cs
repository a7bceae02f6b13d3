/*
 * Adds a public parameterless constructor to an EF Core migration.
 */
namespace Mellanex.Restoran.Persistence.Migrations;

public partial class UrunModulu
    : Microsoft.EntityFrameworkCore.Migrations.Migration
{
    /// <summary>
    /// Empty body, so only the base Migration constructor runs.
    /// </summary>
    public UrunModulu() { }
}
