using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Mellanex.Restoran.Persistence.Contexts;
namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260830153316_PazarYeriSandbox")]
    public partial class PazarYeriSandbox : Migration
    {
    }
}
