namespace Mellanex.Restoran.Persistence.Migrations
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Mellanex.Restoran.Persistence.Contexts;

    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261022053324_GiderFisiModulu")]
    public partial class GiderFisiModulu : Migration
    {
    }
}
