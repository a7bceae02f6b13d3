/*
 * Generic write access to one entity set of AuthDbContext. These methods change only the change
 * tracker; nothing reaches the database until SaveAsync calls SaveChangesAsync, which also runs
 * the save interceptors.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Auth.Application.Repositories;
using Mellanex.Auth.Domain.Entities.Common;
using Mellanex.Auth.Persistence.Contexts;

namespace Mellanex.Auth.Persistence.Repositories;

public class WriteRepository<T> : IWriteRepository<T> where T : BaseEntity
{
    private readonly AuthDbContext _context;

    public WriteRepository(AuthDbContext context)
    {
        _context = context;
    }

    public DbSet<T> Table => _context.Set<T>();

    public async Task<bool> AddAsync(T model)
    {
        var entityEntry = await Table.AddAsync(model);
        return entityEntry.State == EntityState.Added;
    }

    public async Task<bool> AddRangeAsync(List<T> datas)
    {
        await Table.AddRangeAsync(datas);
        return true;
    }

    /// <summary>
    /// Removal is soft: it clears RowIsActive on the object, which is saved as an update only if
    /// the context tracks that instance.
    /// </summary>
    public bool Remove(T model)
    {
        model.RowIsActive = false;
        return true;
    }

    public bool RemoveRange(List<T> datas)
    {
        datas.ForEach(d => d.RowIsActive = false);
        return true;
    }

    public async Task<bool> RemoveAsync(string id)
    {
        // Finds the row regardless of RowIsActive and throws a plain Exception when it is absent.
        // The found entity is tracked, so Remove's change is saved by SaveAsync.
        T? model = await Table.FirstOrDefaultAsync(data => data.Id == Guid.Parse(id));
        if (model is null)
        {
            throw new Exception($"{id} id is not found in T");
        }

        return Remove(model);
    }

    public bool Update(T model)
    {
        var entityEntry = Table.Update(model);
        return entityEntry.State == EntityState.Modified;
    }

    public Task<int> SaveAsync()
    {
        return _context.SaveChangesAsync();
    }
}
