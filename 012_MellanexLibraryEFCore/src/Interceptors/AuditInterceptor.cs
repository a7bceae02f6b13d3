/*
 * Before each save, builds one Audit row for every added, modified or deleted entity that
 * implements IAudit and adds those rows to the same context. Each row carries the user name,
 * customer id and IP address from ICurrentUserService. Each row also stores JSON snapshots: new
 * values for inserts, old and new values for updates, and old values for deletes. The synchronous
 * and asynchronous save hooks share one path, so both produce the same rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Mellanex.Library.Domain.Entities;
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Library.Domain.Interfaces;
using System.Text.Json;
using System.Text.Encodings.Web;
using System.Text.Json.Serialization;

namespace Mellanex.Library.EFCore.Interceptors;

public sealed class AuditInterceptor : SaveChangesInterceptor
{
    private readonly ICurrentUserService _currentUserService;

    /// <summary>
    /// Relaxed escaping leaves non-ASCII text readable in the stored JSON, and IgnoreCycles writes
    /// null for a reference back to an object already being written, so entity graphs with
    /// navigation cycles do not throw during serialisation.
    /// </summary>
    private JsonSerializerOptions jsonOptions = new JsonSerializerOptions
    {
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        WriteIndented = false,
        ReferenceHandler = ReferenceHandler.IgnoreCycles
    };

    public AuditInterceptor(ICurrentUserService currentUserService)
    {
        _currentUserService = currentUserService;
    }

    public override InterceptionResult<int> SavingChanges(
        DbContextEventData eventData,
        InterceptionResult<int> result)
    {
        // Delegates to the async override so a plain SaveChanges writes exactly the same audit
        // rows as SaveChangesAsync.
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

        // The tracker returns every tracked IAudit entry, including Unchanged ones; those fall
        // through the switch, so an untouched entity gets no audit row.
        IEnumerable<EntityEntry<IAudit>> changedEntities = context.ChangeTracker.Entries<IAudit>();

        List<Audit> auditLogs = new List<Audit>();

        foreach (EntityEntry<IAudit> entry in changedEntities)
        {
            switch (entry.State)
            {
                case EntityState.Added:

                    // The table name recorded is the entity's runtime class name, not a mapped
                    // table name.
                    auditLogs.Add(InsertAudit(entry.Entity.GetType().Name, entry.Entity.Id, entry.Entity));

                    break;

                case EntityState.Modified:

                    // Old values come from the tracker's original snapshot and new values from the
                    // entity's current state, so the row shows both sides of the change.
                    auditLogs.Add(UpdateAudit(entry.Entity.GetType().Name, entry.Entity.Id, entry.Entity.RowCreatedDate, entry.Entity.RowUpdatedDate, entry.Entity, entry.OriginalValues));

                    break;

                case EntityState.Deleted:

                    // Only the original snapshot is kept for a deletion; NewValues stays unset.
                    auditLogs.Add(DeleteAudit(entry.Entity.GetType().Name, entry.Entity.Id, entry.OriginalValues));

                    break;
            }
        }

        // Rows are gathered in a list and added only after the loop over the change tracker has
        // finished, and before the base call lets the save continue.
        context.AddRangeAsync(auditLogs);
        return base.SavingChangesAsync(eventData, result, cancellationToken);
    }

    private Audit InsertAudit(string tableName, Guid id, object entity)
    {
        return new Audit()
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
    }

    private Audit UpdateAudit(
        string tableName,
        Guid id,
        DateTime rowCreatedDate,
        DateTime? rowUpdatedDate,
        object entity,
        PropertyValues originalValues)
    {
        // TransactionCreatedDate takes the entity's RowUpdatedDate when it has one and otherwise
        // falls back to RowCreatedDate; for example, a row never updated before is dated by its
        // creation time.
        return new Audit()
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
    }

    private Audit DeleteAudit(string tableName, Guid id, PropertyValues originalValues)
    {
        return new Audit()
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
    }
}
