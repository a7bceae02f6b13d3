using Mellanex.Library.Domain.Interfaces;

namespace Mellanex.Library.Domain.Entities.Common;

/// <summary>
/// Base of every restoran entity: key, row dates and the active/deleted flags that the interceptors keep.
/// </summary>
public abstract class MellanexBaseEntity : IMellanexEntity, ITrackable, IAudit
{
    public Guid Id { get; set; }
    public DateTime RowCreatedDate { get; set; }
    public DateTime? RowUpdatedDate { get; set; }
    /// <summary>
    /// New entities start active.
    /// </summary>
    public bool RowIsActive { get; set; } = true;
    public bool RowIsDeleted { get; set; }
    public bool RowIsNotDeleted => !RowIsDeleted;
    public bool RowActiveAndNotDeleted => RowIsActive && !RowIsDeleted;
}
