/*
 * Before each asynchronous save, turns pending inserts, updates and deletes into Audit rows and
 * hands them to the same context. Three passes walk the change tracker: BaseEntity rows, Identity
 * users and Identity roles. Each entry's state picks InsertAudit, UpdateAudit or DeleteAudit.
 * These stamp the table name, record id, caller's username, customer id and IP address from
 * ICurrentUserService, plus JSON snapshots of old and new values. User snapshots go through
 * WithoutSecrets first, so password hashes and security stamps stay out of the log. Unchanged and
 * detached entries produce nothing.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Domain.Entities.Common;
using Mellanex.Auth.Domain.Entities.Identity;

namespace Mellanex.Auth.Persistence.Interceptors;

public sealed class AuthDbAuditInterceptor : SaveChangesInterceptor
{
    private readonly ICurrentUserService _currentUserService;
    /// <summary>
    /// Relaxed escaping keeps non-ASCII text and characters such as &lt; and &amp; readable in the
    /// stored JSON. IgnoreCycles writes null where a navigation loops back to an object already
    /// being written, so entity graphs with back-references still serialize.
    /// </summary>
    private JsonSerializerOptions jsonOptions = new()
    {
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        WriteIndented = false,
        ReferenceHandler = ReferenceHandler.IgnoreCycles
    };

    public AuthDbAuditInterceptor(ICurrentUserService currentUserService)
    {
        _currentUserService = currentUserService;
    }

    public override ValueTask<InterceptionResult<int>> SavingChangesAsync(DbContextEventData eventData,
        InterceptionResult<int> result,
        CancellationToken cancellationToken = new CancellationToken())
    {
        DbContext? context = eventData.Context;

        // Without a context there is no change tracker to read, so the save goes on with no audit
        // rows.
        if (context is null)
        {
            return base.SavingChangesAsync(eventData, result, cancellationToken);
        }

        // The three queries filter tracked entries by type, and the passes are independent, so an
        // entity matching two of these types would get two audit rows.
        IEnumerable<EntityEntry<BaseEntity>> entries = context.ChangeTracker.Entries<BaseEntity>();
        IEnumerable<EntityEntry<AppUser>> userEntry = context.ChangeTracker.Entries<AppUser>();
        IEnumerable<EntityEntry<AppRole>> roleEntry = context.ChangeTracker.Entries<AppRole>();

        List<Audit> auditLogs = new();

        foreach (EntityEntry<BaseEntity> entry in entries)
        {
            switch (entry.State)
            {
                case EntityState.Added:
                    // The live entity object is serialized, so any loaded navigations are included
                    // as far as IgnoreCycles allows.
                    auditLogs.Add(InsertAudit(entry.Entity.GetType().Name, entry.Entity.Id, entry.Entity));

                    break;

                case EntityState.Modified:
                    // The row dates are read from the entity as it stands when this interceptor
                    // runs, and UpdateAudit uses them to date the transaction.
                    auditLogs.Add(UpdateAudit(entry.Entity.GetType().Name, entry.Entity.Id, entry.Entity.RowCreatedDate, entry.Entity.RowUpdatedDate,
                        entry.Entity, entry.OriginalValues));

                    break;

                case EntityState.Deleted:
                    auditLogs.Add(DeleteAudit(entry.Entity.GetType().Name, entry.Entity.Id, entry.OriginalValues));

                    break;
            }
        }

        foreach (EntityEntry<AppUser> entry in userEntry)
        {
            switch (entry.State)
            {
                case EntityState.Added:
                    // Users are serialized from a scrubbed copy of CurrentValues rather than from
                    // the entity, so the JSON shows PasswordHash and SecurityStamp as null.
                    auditLogs.Add(InsertAudit(entry.Entity.GetType().Name, entry.Entity.Id, WithoutSecrets(entry.CurrentValues).ToObject()));

                    break;

                case EntityState.Modified:
                    // Both snapshots are scrubbed, so a password change leaves no hash in
                    // OldValues or NewValues.
                    auditLogs.Add(UpdateAudit(entry.Entity.GetType().Name, entry.Entity.Id, entry.Entity.RowCreatedDate, entry.Entity.RowUpdatedDate,
                        WithoutSecrets(entry.CurrentValues).ToObject(), WithoutSecrets(entry.OriginalValues)));

                    break;

                case EntityState.Deleted:
                    auditLogs.Add(DeleteAudit(entry.Entity.GetType().Name, entry.Entity.Id, WithoutSecrets(entry.OriginalValues)));

                    break;
            }
        }

        foreach (EntityEntry<AppRole> entry in roleEntry)
        {
            switch (entry.State)
            {
                case EntityState.Added:
                    auditLogs.Add(InsertAudit(entry.Entity.GetType().Name, entry.Entity.Id, entry.Entity));

                    break;

                case EntityState.Modified:
                    auditLogs.Add(UpdateAudit(entry.Entity.GetType().Name, entry.Entity.Id, entry.Entity.RowCreatedDate, entry.Entity.RowUpdatedDate,
                        entry.Entity, entry.OriginalValues));

                    break;

                case EntityState.Deleted:
                    auditLogs.Add(DeleteAudit(entry.Entity.GetType().Name, entry.Entity.Id, entry.OriginalValues));

                    break;
            }
        }

        // The audit rows are added only after all three passes have finished enumerating, so they
        // never appear among the entries audited above.
        context.AddRangeAsync(auditLogs);

        return base.SavingChangesAsync(eventData, result, cancellationToken);
    }

    /// <summary>
    /// Clone gives a detached copy of the values. Nulling the two secret properties changes only
    /// this snapshot, not the tracked entity or what is written to the database.
    /// </summary>
    private static PropertyValues WithoutSecrets(PropertyValues values)
    {
        PropertyValues copy = values.Clone();
        copy[nameof(AppUser.PasswordHash)] = null;
        copy[nameof(AppUser.SecurityStamp)] = null;
        return copy;
    }

    private Audit InsertAudit(string tableName, Guid id, object entity)
    {
        Audit audit = new()
        {
            TableName = tableName,
            Username = _currentUserService.GetUsername(),
            CustomerId = _currentUserService.GetCustomerId(),
            Action = "Insert",
            RecordId = id,
            NewValues = JsonSerializer.Serialize(entity, jsonOptions),
            TransactionCreatedDate = DateTime.UtcNow,
            RowCreatedDate = DateTime.UtcNow,
            IpAddress = _currentUserService.GetIpAddress()
        };

        return audit;
    }

    /// <summary>
    /// TransactionCreatedDate takes rowUpdatedDate when present, else rowCreatedDate. A row created
    /// at T1 and last updated at T2 yields T2, and one never updated yields T1.
    /// TransactionUpdatedDate is the time of auditing.
    /// </summary>
    private Audit UpdateAudit(string tableName, Guid id, DateTime rowCreatedDate, DateTime? rowUpdatedDate, object entity,
        PropertyValues originalValues)
    {
        Audit audit = new()
        {
            TableName = tableName,
            Username = _currentUserService.GetUsername(),
            CustomerId = _currentUserService.GetCustomerId(),
            Action = "Update",
            RecordId = id,
            OldValues = JsonSerializer.Serialize(originalValues.ToObject(), jsonOptions),
            NewValues = JsonSerializer.Serialize(entity, jsonOptions),
            TransactionCreatedDate = rowUpdatedDate ?? rowCreatedDate,
            TransactionUpdatedDate = DateTime.UtcNow,
            IpAddress = _currentUserService.GetIpAddress(),
            RowCreatedDate = DateTime.UtcNow
        };

        return audit;
    }

    private Audit DeleteAudit(string tableName, Guid id, PropertyValues originalValues)
    {
        Audit audit = new()
        {
            TableName = tableName,
            Username = _currentUserService.GetUsername(),
            CustomerId = _currentUserService.GetCustomerId(),
            Action = "Delete",
            RecordId = id,
            OldValues = JsonSerializer.Serialize(originalValues.ToObject(), jsonOptions),
            TransactionCreatedDate = DateTime.UtcNow,
            IpAddress = _currentUserService.GetIpAddress(),
            RowCreatedDate = DateTime.UtcNow
        };

        return audit;
    }
}
