using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Domain.Models;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class PartiKonumuVeSkt : Migration
    {
    }
}
