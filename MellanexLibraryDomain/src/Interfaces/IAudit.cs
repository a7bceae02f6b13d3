namespace Mellanex.Library.Domain.Interfaces;

/// <summary>
/// An entity whose changes are written to the Audits table.
/// </summary>
public interface IAudit
{
    Guid Id { get; set; }
    DateTime RowCreatedDate { get; set; }
    DateTime? RowUpdatedDate { get; set; }
}
