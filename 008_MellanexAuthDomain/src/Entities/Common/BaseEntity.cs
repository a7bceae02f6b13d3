/*
 * Base for Endpoint and Menu, supplying a Guid key plus the ITrackable row dates and flags.
 */
using Mellanex.Auth.Domain.Interfaces;

namespace Mellanex.Auth.Domain.Entities.Common;

public class BaseEntity : ITrackable
{
    public Guid Id { get; set; }

    public DateTime RowCreatedDate { get; set; }
    public virtual DateTime? RowUpdatedDate { get; set; }
    /// <summary>
    /// New rows start active unless set otherwise.
    /// </summary>
    public virtual bool RowIsActive { get; set; } = true;
    public virtual bool RowIsDeleted { get; set; }
}
