/*
 * A Guid-keyed Identity user that adds a display name, a stored refresh token with an optional end
 * date, and the same tracking and customer fields as AppRole.
 */
using Microsoft.AspNetCore.Identity;
using Mellanex.Auth.Domain.Interfaces;
using System.ComponentModel.DataAnnotations.Schema;

namespace Mellanex.Auth.Domain.Entities.Identity;

public class AppUser : IdentityUser<Guid>, ITrackable, ICustomer
{
    [Column(TypeName = "varchar(100)")]
    public string NameSurname { get; set; }

    /// <summary>
    /// The varchar(500) column caps the stored token length.
    /// </summary>
    [Column(TypeName = "varchar(500)")]
    public string RefreshToken { get; set; }
    public DateTime? RefreshTokenEndDate { get; set; }

    public DateTime RowCreatedDate { get; set; }
    public virtual DateTime? RowUpdatedDate { get; set; }
    public bool RowIsActive { get; set; } = true;
    public bool RowIsDeleted { get; set; }
    public Guid CustomerId { get; set; }
    /// <summary>
    /// Nullable, so a user can have a customer without an institution.
    /// </summary>
    public Guid? InstitutionId { get; set; }
}
