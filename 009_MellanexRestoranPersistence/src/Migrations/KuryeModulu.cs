using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(global::Mellanex.Restoran.Persistence.Contexts.RestoranDbContext))]
    [Migration("20260826215907_KuryeModulu")]
    public partial class KuryeModulu : Migration
    {
    }
}
