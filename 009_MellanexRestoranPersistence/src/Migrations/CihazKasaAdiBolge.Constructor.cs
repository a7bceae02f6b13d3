/*
 * Part of an Entity Framework Core migration class; this piece only supplies an empty public
 * parameterless constructor.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class CihazKasaAdiBolge : Migration
    {
        /// <summary>
        /// Does nothing beyond the base Migration constructor; EF Core needs a parameterless
        /// constructor to create migrations.
        /// </summary>
        public CihazKasaAdiBolge()
        {
        }
    }
}
