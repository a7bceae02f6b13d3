/*
 * Ties an entity to a customer and, optionally, an institution.
 */
namespace Mellanex.Auth.Domain.Interfaces;

public interface ICustomer
{
    Guid CustomerId { get; set; }
    Guid? InstitutionId { get; set; }
}
