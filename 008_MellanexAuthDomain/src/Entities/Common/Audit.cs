/*
 * Describes an audit entry: the table and record affected, the acting username and action, old and
 * new values as strings, and timestamps.
 */
namespace Mellanex.Auth.Domain.Entities.Common;

public class Audit
{
    public Guid Id { get; set; }
    public string TableName { get; set; }
    public string Username { get; set; }
    public string Action { get; set; }
    public Guid RecordId { get; set; }
    public string OldValues { get; set; }
    public string NewValues { get; set; }
    /// <summary>
    /// Stored as a string here, while ICustomer uses a Guid for CustomerId.
    /// </summary>
    public string CustomerId { get; set; }
    public DateTime? TransactionCreatedDate { get; set; }
    public DateTime? TransactionUpdatedDate { get; set; }
    public DateTime RowCreatedDate { get; set; }
    public string IpAddress { get; set; }
}
