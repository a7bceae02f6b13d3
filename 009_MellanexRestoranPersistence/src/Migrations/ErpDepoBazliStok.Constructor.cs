/*
 * Declares the migration's parameterless constructor, which adds no setup of its own.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Mellanex.Restoran.Persistence.Migrations;

public partial class ErpDepoBazliStok : Migration
{
    /// <summary>
    /// Body is empty, so only the base Migration constructor runs.
    /// </summary>
    public ErpDepoBazliStok()
    {
    }
}
