/*
 * Before each asynchronous save, stamps every tracked ITrackable entry according to its state.
 * Added rows get a creation time, modified rows an update time, and rows being deleted get the
 * deleted flag. Because this runs in SavingChangesAsync, the stamped values go out in the same
 * save.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Mellanex.Auth.Domain.Interfaces;

namespace Mellanex.Auth.Persistence.Interceptors;

public sealed class AuthDbCreateAndUpdateDateInterceptor : SaveChangesInterceptor
{
    public override ValueTask<InterceptionResult<int>> SavingChangesAsync(DbContextEventData eventData,
        InterceptionResult<int> result,
        CancellationToken cancellationToken = new CancellationToken())
    {
        if (eventData.Context is null)
        {
            return base.SavingChangesAsync(eventData, result, cancellationToken);
        }

        UpdateTrackableEntities(eventData.Context);

        return base.SavingChangesAsync(eventData, result, cancellationToken);
    }

    private static void UpdateTrackableEntities(DbContext context)
    {
        var entries = context.ChangeTracker.Entries<ITrackable>();

        foreach (var entry in entries)
        {
            UpdateEntityBasedOnState(entry);
        }
    }

    private static void UpdateEntityBasedOnState(EntityEntry<ITrackable> entry)
    {
        switch (entry.State)
        {
            case EntityState.Added:
                // Times are UTC, and only the field for the current state is touched, so an update
                // leaves RowCreatedDate as it was loaded.
                entry.Entity.RowCreatedDate = DateTime.UtcNow;
                break;

            case EntityState.Modified:
                entry.Entity.RowUpdatedDate = DateTime.UtcNow;
                break;

            case EntityState.Deleted:
                // Only the flag is set here; the entry's state stays Deleted.
                entry.Entity.RowIsDeleted = true;
                break;
        }
    }
}
