/*
 * A Guid-keyed Identity role that declares its own tracking and customer fields, since it already
 * derives from IdentityRole and cannot also inherit BaseEntity.
 */
using Microsoft.AspNetCore.Identity;
using Mellanex.Auth.Domain.Interfaces;

namespace Mellanex.Auth.Domain.Entities.Identity;

public class AppRole : IdentityRole<Guid>, ITrackable, ICustomer
{
    /// <summary>
    /// Not initialized here, unlike Endpoint.Roles, so it stays null until assigned.
    /// </summary>
    public ICollection<Endpoint> Endpoints { get; set; }

    public DateTime RowCreatedDate { get; set; }
    public virtual DateTime? RowUpdatedDate { get; set; }
    public bool RowIsActive { get; set; } = true;
    public bool RowIsDeleted { get; set; }
    public Guid CustomerId { get; set; }
    public Guid? InstitutionId { get; set; }
}
