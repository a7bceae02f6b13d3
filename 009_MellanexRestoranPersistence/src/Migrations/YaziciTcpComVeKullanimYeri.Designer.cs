#nullable disable

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Mellanex.Restoran.Persistence.Contexts;

#nullable enable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class YaziciTcpComVeKullanimYeri : Migration
    {
    }
}
