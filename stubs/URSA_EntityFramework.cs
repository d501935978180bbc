// Stands in for URSA_EntityFramework, the maker's own repository library, which no registry serves.
// Written from its callers: the repositories in src/ derive from DBSRepository, and AddDBDI registers it for IDBRepository<,,>.
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using URSA_EntityFramework.Interfaces;

namespace URSA_EntityFramework.Interfaces
{
    public interface IDBRepository<TKey, TEntity, TContext>
        where TEntity : class
        where TContext : DbContext
    {
        Task<TEntity> CreateAsync(TEntity entity);
        Task<int> DeleteAsync(TEntity entity);
        Task<TEntity> UpdateAsync(TEntity entity);
        Task<IEnumerable<TEntity>> GetAllAsync();
        Task<TEntity?> GetByIdAsync(TKey id);
        Task<bool> CreateBatchAsync(IEnumerable<TEntity> entity);
        Task<bool> UpdateBatchAsync(IEnumerable<TEntity> entity);
        Task<bool> DeleteBatchAsync(IEnumerable<TEntity> entity);
        Task<bool> IsExist(Expression<Func<TEntity, bool>> predicate);
        Task<TEntity?> Read(Expression<Func<TEntity, bool>> predicate);
        Task<IQueryable<TEntity>> Reads(Expression<Func<TEntity, bool>> predicate);
    }
}

namespace URSA_EntityFramework.Repository
{
    public class DBSRepository<TKey, TEntity, TContext> : IDBRepository<TKey, TEntity, TContext>
        where TEntity : class
        where TContext : DbContext
    {
        private readonly TContext _context;

        public DBSRepository(TContext context)
        {
            _context = context;
        }

        private DbSet<TEntity> Set => _context.Set<TEntity>();

        public virtual async Task<TEntity> CreateAsync(TEntity entity)
        {
            await Set.AddAsync(entity);
            await _context.SaveChangesAsync();
            return entity;
        }

        public virtual async Task<int> DeleteAsync(TEntity entity)
        {
            Set.Remove(entity);
            return await _context.SaveChangesAsync();
        }

        public virtual async Task<TEntity> UpdateAsync(TEntity entity)
        {
            Set.Update(entity);
            await _context.SaveChangesAsync();
            return entity;
        }

        public virtual async Task<IEnumerable<TEntity>> GetAllAsync() => await Set.ToListAsync();

        public virtual async Task<TEntity?> GetByIdAsync(TKey id) => await Set.FindAsync(id);

        public virtual Task<bool> CreateBatchAsync(IEnumerable<TEntity> entity) => SaveBatchAsync(() => Set.AddRange(entity));

        public virtual Task<bool> UpdateBatchAsync(IEnumerable<TEntity> entity) => SaveBatchAsync(() => Set.UpdateRange(entity));

        public virtual Task<bool> DeleteBatchAsync(IEnumerable<TEntity> entity) => SaveBatchAsync(() => Set.RemoveRange(entity));

        public virtual Task<bool> IsExist(Expression<Func<TEntity, bool>> predicate) => Set.AnyAsync(predicate);

        public virtual async Task<TEntity?> Read(Expression<Func<TEntity, bool>> predicate) => await Set.FirstOrDefaultAsync(predicate);

        public virtual Task<IQueryable<TEntity>> Reads(Expression<Func<TEntity, bool>> predicate) => Task.FromResult(Set.Where(predicate));

        private async Task<bool> SaveBatchAsync(Action change)
        {
            try
            {
                change();
                await _context.SaveChangesAsync();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
