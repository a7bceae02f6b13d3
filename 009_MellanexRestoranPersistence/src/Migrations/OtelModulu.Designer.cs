using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

/// <inheritdoc />
[DbContext(typeof(RestoranDbContext))]
[Migration("20261029033215_OtelModulu")]
public partial class OtelModulu : Migration
{
    /// <summary>
    /// EF Core creates migrations by reflection, so this public parameterless constructor must
    /// remain.
    /// </summary>
    public OtelModulu()
    {
    }
}
