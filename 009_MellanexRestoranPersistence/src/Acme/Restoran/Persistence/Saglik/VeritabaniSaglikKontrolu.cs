/*
 * Reports database health in two stages. Until SemaHazirlikDurumu has both the schema flag and the
 * accounts flag set, it answers Unhealthy without touching the database. After that it opens and
 * immediately closes a connection on the injected RestoranDbContext. Any exception from that round
 * trip is logged and returned as Unhealthy with the exception message.
 */
using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.Logging;

namespace Mellanex.Restoran.Persistence.Saglik
{
    /// <summary>
    /// Şema hazırsa veritabanı bağlantısını açıp kapatarak sağlığı denetler.
    /// </summary>
    public class VeritabaniSaglikKontrolu : IHealthCheck
    {
        private readonly RestoranDbContext _context;
        private readonly ILogger<VeritabaniSaglikKontrolu> _logger;

        public VeritabaniSaglikKontrolu(RestoranDbContext context, ILogger<VeritabaniSaglikKontrolu> logger)
        {
            _context = context;
            _logger = logger;
        }

        public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext healthCheckContext, CancellationToken cancellationToken = default)
        {
            // HazirMi needs both flags, so a schema marked ready with accounts not yet marked
            // still fails here.
            if (!SemaHazirlikDurumu.HazirMi)
            {
                return HealthCheckResult.Unhealthy("Veritabanı şeması hazırlanıyor");
            }

            try
            {
                // Only the connection is tested and no query runs, so a reachable server reports
                // Healthy whatever its tables contain.
                await _context.Database.OpenConnectionAsync(cancellationToken);
                await _context.Database.CloseConnectionAsync();
                return HealthCheckResult.Healthy();
            }
            catch (Exception hata)
            {
                _logger.LogError(hata, "Veritabani saglik kontrolu basarisiz");
                return HealthCheckResult.Unhealthy(hata.Message);
            }
        }
    }
}
