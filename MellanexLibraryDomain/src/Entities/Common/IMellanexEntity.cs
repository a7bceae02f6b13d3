/*
 * Minimal entity contract: a Guid key plus separate active and deleted flags, so a row can be
 * inactive without being deleted.
 */
namespace Mellanex.Library.Domain.Entities.Common;

public interface IMellanexEntity
{
    Guid Id { get; set; }
    bool RowIsActive { get; set; }
    bool RowIsDeleted { get; set; }
}
