namespace Mellanex.Library.Domain.Entities;

/// <summary>
/// One row per data change; stands apart from MellanexBaseEntity and has no soft-delete or active flags.
/// </summary>
public class Audit
{
    public Guid Id { get; set; }
    public string TableName { get; set; } = string.Empty;
    public string Username { get; set; } = string.Empty;
    public Guid UserId { get; set; }
    public string Action { get; set; } = string.Empty;
    public Guid RecordId { get; set; }
    public string? OldValues { get; set; }
    public string? NewValues { get; set; }
    public string? CustomerId { get; set; }
    public DateTime? TransactionCreatedDate { get; set; }
    public DateTime? TransactionUpdatedDate { get; set; }
    public DateTime RowCreatedDate { get; set; }
    public string? IpAddress { get; set; }
}
