using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Mellanex.Restoran.Persistence.Contexts;
namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class PazarYeriSandbox : Migration
    {
    }
}
