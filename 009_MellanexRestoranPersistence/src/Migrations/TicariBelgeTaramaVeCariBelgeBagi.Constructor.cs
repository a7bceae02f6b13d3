/*
 * Declares a public parameterless constructor for the migration class, with an empty body.
 */
namespace Mellanex.Restoran.Persistence.Migrations
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Mellanex.Restoran.Persistence.Contexts;

    public partial class TicariBelgeTaramaVeCariBelgeBagi : Migration
    {
        /// <summary>
        /// Adds no setup beyond the implicit call to the base Migration constructor.
        /// </summary>
        public TicariBelgeTaramaVeCariBelgeBagi()
        {
        }
    }
}
