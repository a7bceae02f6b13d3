/*
 * Generic read access to one entity set of AuthDbContext, returning composable queries or single
 * results. Each method starts from the same DbSet and applies AsNoTracking when tracking is false.
 * Results fetched that way are not tracked, so later edits to them are not saved by SaveChanges.
 */
using System;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Mellanex.Auth.Application.Repositories;
using Mellanex.Auth.Domain.Entities.Common;
using Mellanex.Auth.Persistence.Contexts;

namespace Mellanex.Auth.Persistence.Repositories;

public class ReadRepository<T> : IReadRepository<T> where T : BaseEntity
{
    private readonly AuthDbContext _context;

    public ReadRepository(AuthDbContext context)
    {
        _context = context;
    }

    public DbSet<T> Table => _context.Set<T>();

    public IQueryable<T> GetAll(bool tracking = true)
    {
        var query = Table.AsQueryable();
        if (!tracking)
        {
            query = query.AsNoTracking();
        }

        return query;
    }

    public IQueryable<T> GetWhere(Expression<Func<T, bool>> method, bool tracking = true)
    {
        var query = Table.Where(method);
        if (!tracking)
        {
            query = query.AsNoTracking();
        }

        return query;
    }

    /// <summary>
    /// Returns the first match or null, and unlike GetByIdAsync it does not filter on RowIsActive.
    /// </summary>
    public async Task<T> GetSingleAsync(Expression<Func<T, bool>> method, bool tracking = true)
    {
        var query = Table.AsQueryable();
        if (!tracking)
        {
            query = query.AsNoTracking();
        }

        return await query.FirstOrDefaultAsync(method);
    }

    public async Task<T> GetByIdAsync(string id, bool tracking = true)
    {
        var query = Table.AsQueryable();

        if (!tracking)
        {
            query = query.AsNoTracking();
        }

        // Only active rows match. An id that is not a GUID string makes Guid.Parse throw instead
        // of returning null.
        return await query.FirstOrDefaultAsync(data => data.RowIsActive && data.Id == Guid.Parse(id));
    }
}
