using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class SatinAlmaSiparisleri : Migration
    {
    }
}
