using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

[Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(RestoranDbContext))]
[Microsoft.EntityFrameworkCore.Migrations.Migration("20261029174330_KampanyaModulu")]
public partial class KampanyaModulu : Migration
{
}
