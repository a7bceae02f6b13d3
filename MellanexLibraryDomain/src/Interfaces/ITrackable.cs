/*
 * Row timestamps plus the active and deleted flags; only the update date is nullable.
 */
namespace Mellanex.Library.Domain.Interfaces;

public interface ITrackable
{
    DateTime RowCreatedDate { get; set; }
    DateTime? RowUpdatedDate { get; set; }
    bool RowIsActive { get; set; }
    bool RowIsDeleted { get; set; }
}
