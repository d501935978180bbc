/*
 * Stores and loads Document rows through one Entity Framework context shared with the base
 * repository. Every write saves at once. Whole-table and predicate reads bring along each
 * document's DocumentFile and Publisher. CountAsync, which is not an override, counts matching
 * rows in the database.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using URSA_EntityFramework.Repository;

namespace AIOffice_Database.AIOffice_Platform.Repository
{
    public class DocumentRepository : DBSRepository<Guid, Document, DataBase_AIOffice_PlatformContext>
    {

        private readonly DataBase_AIOffice_PlatformContext _dbContext;
        private readonly DbSet<Document> _dbSet;

        public DocumentRepository(DataBase_AIOffice_PlatformContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<Document>();
        }

        public async override Task<Document> CreateAsync(Document entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public async override Task<int> DeleteAsync(Document entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        public async override Task<Document> UpdateAsync(Document entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public async override Task<IEnumerable<Document>> GetAllAsync()
        {
            // Both related rows are fetched in the same query as the documents themselves.
            return await _dbSet.Include(t => t.DocumentFile).Include(t=> t.Publisher).ToListAsync();
        }

        public async override Task<Document> GetByIdAsync(Guid id)
        {
            // Returns null for an unknown id, and this lookup does not load DocumentFile or
            // Publisher.
            return await _dbSet.FindAsync(id);
        }

        public async override Task<bool> CreateBatchAsync(IEnumerable<Document> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                return false;
            }

        }

        public async override Task<bool> UpdateBatchAsync(IEnumerable<Document> entity)
        {
            try
            {
                _dbSet.UpdateRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                return false;
            }

        }

        public async override Task<bool> DeleteBatchAsync(IEnumerable<Document> entity)
        {
            try
            {
                // RemoveRange marks every given document Deleted, and one save deletes them all. A
                // relational provider runs that save in one transaction, so if it fails, none of
                // the documents is removed.
                _dbSet.RemoveRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                return false;
            }

        }

        public async override Task<bool> IsExist(Expression<Func<Document, bool>> predicate)
        {
            return await _dbSet.AnyAsync(predicate);
        }

        public async override Task<Document> Read(Expression<Func<Document, bool>> predicate)
        {
            // Runs at once and gives null when no document matches.
            return _dbSet.Include(t => t.DocumentFile).Include(t => t.Publisher).FirstOrDefault(predicate);
        }

        public async override Task<IQueryable<Document>> Reads(Expression<Func<Document, bool>> predicate)
        {
            // The Includes stay on the returned query, so any filters the caller adds still load
            // DocumentFile and Publisher when it runs.
            return  _dbSet.Include(t => t.DocumentFile).Include(t => t.Publisher).Where(predicate);
        }

        public async Task<int> CountAsync(Expression<Func<Document, bool>> predicate)
        {
            // The database computes the count from the predicate without loading any documents or
            // their related rows.
            return await _dbSet.CountAsync(predicate);
        }
    }
}
