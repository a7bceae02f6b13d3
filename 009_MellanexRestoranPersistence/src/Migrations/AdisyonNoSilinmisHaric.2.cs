#nullable disable
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class AdisyonNoSilinmisHaric : Migration
    {
    }
}
