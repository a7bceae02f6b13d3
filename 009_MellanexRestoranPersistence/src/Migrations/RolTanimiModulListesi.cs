using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260916001418_RolTanimiModulListesi")]
    public partial class RolTanimiModulListesi : Migration
    {
    }
}
