/*
 * Stamps every ITrackable entity before a save. New rows get a creation time and are marked active
 * and not deleted, and modified rows get an update time. Deletions become soft deletes that keep
 * the row and only flip its flags.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Mellanex.Library.Domain.Interfaces;

namespace Mellanex.Library.EFCore.Interceptors;

public sealed class CreateAndUpdateDateInterceptor : SaveChangesInterceptor
{
    public override InterceptionResult<int> SavingChanges(
        DbContextEventData eventData,
        InterceptionResult<int> result)
    {
        // The async path does no real awaiting, so it completes synchronously here.
        return SavingChangesAsync(eventData, result).GetAwaiter().GetResult();
    }
    public override ValueTask<InterceptionResult<int>> SavingChangesAsync(
        DbContextEventData eventData,
        InterceptionResult<int> result,
        CancellationToken cancellationToken = new CancellationToken())
    {
        DbContext? context = eventData.Context;
        if (context is null)
        {
            return base.SavingChangesAsync(eventData, result, cancellationToken);
        }

        // Every tracked ITrackable entry is returned; Unchanged and Detached ones match no case
        // and are left as they are.
        IEnumerable<EntityEntry<ITrackable>> changedEntities = context.ChangeTracker.Entries<ITrackable>();
        foreach (EntityEntry<ITrackable> changedModel in changedEntities)
        {
            switch (changedModel.State)
            {
                case EntityState.Added:
                    // Overwrites any values the caller set, so every new row starts active,
                    // undeleted and stamped with the current UTC time.
                    changedModel.Entity.RowCreatedDate = DateTime.UtcNow;
                    changedModel.Entity.RowIsActive = true;
                    changedModel.Entity.RowIsDeleted = false;
                    break;
                case EntityState.Modified:
                    changedModel.Entity.RowUpdatedDate = DateTime.UtcNow;
                    break;
                case EntityState.Deleted:
                    changedModel.Entity.RowIsActive = false;
                    changedModel.Entity.RowIsDeleted = true;
                    // Turning the entry into Modified makes the save issue an update of the flags
                    // instead of a delete, so the row stays in the table; RowUpdatedDate is not
                    // stamped on this path.
                    changedModel.State = EntityState.Modified;
                    break;
            }
        }

        return base.SavingChangesAsync(eventData, result, cancellationToken);
    }
}
