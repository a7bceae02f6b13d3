/*
 * Generic read and write contracts over BaseEntity types, plus a customer-specific read interface
 * for injection. Reads return IQueryable, so callers add filters, ordering and projections that
 * run as one query. Table exposes the DbSet itself, which AuthorizationEndpointService queries
 * directly before calling SaveAsync.
 */
using System.Linq.Expressions;
using Mellanex.Auth.Domain.Entities;
using Mellanex.Auth.Domain.Entities.Common;
using Microsoft.EntityFrameworkCore;

namespace Mellanex.Auth.Application.Repositories;

public interface IReadRepository<T> where T : BaseEntity
{
    DbSet<T> Table { get; }
    IQueryable<T> GetAll(bool tracking = true);
    IQueryable<T> GetWhere(Expression<Func<T, bool>> method, bool tracking = true);
    Task<T> GetSingleAsync(Expression<Func<T, bool>> method, bool tracking = true);
    Task<T> GetByIdAsync(string id, bool tracking = true);
}

public interface IWriteRepository<T> where T : BaseEntity
{
    DbSet<T> Table { get; }
    Task<bool> AddAsync(T model);
    Task<bool> AddRangeAsync(List<T> datas);
    bool Remove(T model);
    bool RemoveRange(List<T> datas);
    Task<bool> RemoveAsync(string id);
    bool Update(T model);
    Task<int> SaveAsync();
}

public interface ICustomerReadRepository : IReadRepository<Customer> { }
