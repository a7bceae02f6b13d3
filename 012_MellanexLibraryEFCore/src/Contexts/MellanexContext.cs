/*
 * Base DbContext that exposes an Audits set and, while EnableLegacyTimestampBehavior keeps its
 * default of true, turns on a process-wide Npgsql legacy timestamp AppContext switch each time a
 * context is constructed.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.Domain.Entities;

namespace Mellanex.Library.EFCore.Contexts;

public class MellanexContext<TContext> : DbContext where TContext : DbContext
{
    protected virtual bool EnableLegacyTimestampBehavior { get; set; } = true;

    public MellanexContext(DbContextOptions<TContext> options)
    : base(options)
    {
        if (EnableLegacyTimestampBehavior)
        {
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
        }
    }

    public DbSet<Audit> Audits { get; set; }
}
