/*
 * Customer reader adding nothing to the generic ReadRepository; it passes AuthDbContext to the
 * base and serves ICustomerReadRepository.
 */
using Mellanex.Auth.Application.Repositories;
using Mellanex.Auth.Domain.Entities;
using Mellanex.Auth.Persistence.Contexts;

namespace Mellanex.Auth.Persistence.Repositories;

public class CustomerReadRepository : ReadRepository<Customer>, ICustomerReadRepository
{
    public CustomerReadRepository(AuthDbContext context) : base(context) { }
}
