/*
 * Stores and queries Company rows through one injected DataBase_AIOffice_PlatformContext,
 * overriding each DBSRepository operation. Writes stage changes on the Company DbSet and then
 * commit with SaveChangesAsync on the shared context, so a call also saves anything else that
 * context is tracking. List, existence and predicate reads eager-load both the CompanyMember and
 * CompanyInvitation navigations, while GetByIdAsync loads by key alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using URSA_EntityFramework.Repository;
using Microsoft.EntityFrameworkCore;

namespace AIOffice_Database.AIOffice_Platform.Repository
{
    public class CompanyRepository : DBSRepository<Guid, Company, DataBase_AIOffice_PlatformContext>
    {
        private readonly DataBase_AIOffice_PlatformContext _dbContext;
        private readonly DbSet<Company> _dbSet;

        public CompanyRepository(DataBase_AIOffice_PlatformContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            // Taken once in the constructor so all methods work on the same tracked set of the
            // injected context.
            _dbSet = _dbContext.Set<Company>();
        }

        public async override Task<Company> CreateAsync(Company entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public async override Task<int> DeleteAsync(Company entity)
        {
            _dbSet.Remove(entity);
            // Returns the rows SaveChangesAsync affected, which may exceed one if other changes
            // were pending on the context.
            return await _dbContext.SaveChangesAsync();
        }

        public async override Task<Company> UpdateAsync(Company entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public async override Task<IEnumerable<Company>> GetAllAsync()
        {
            // Both navigations load in a single query, so every company comes back with its
            // members and invitations populated.
            return await _dbSet
                .Include(t => t.CompanyMember)
                .Include(t => t.CompanyInvitation)
                .ToListAsync();
        }

        public async override Task<Company> GetByIdAsync(Guid id)
        {
            // FindAsync returns a tracked company with this key without hitting the database,
            // otherwise queries by key; no navigations are included, and a missing id gives null.
            return await _dbSet.FindAsync(id);
        }

        /// <summary>
        /// Failures in staging or saving are caught and turned into false, hiding the exception;
        /// entities already staged remain tracked afterwards.
        /// </summary>
        public async override Task<bool> CreateBatchAsync(IEnumerable<Company> entity)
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

        public async override Task<bool> UpdateBatchAsync(IEnumerable<Company> entity)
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

        public async override Task<bool> DeleteBatchAsync(IEnumerable<Company> entity)
        {
            try
            {
                _dbSet.RemoveRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public async override Task<bool> IsExist(Expression<Func<Company, bool>> predicate)
        {
            return await _dbSet
                .Include(t => t.CompanyMember)
                .Include(t => t.CompanyInvitation)
                .AnyAsync(predicate);
        }

        public async override Task<Company> Read(Expression<Func<Company, bool>> predicate)
        {
            // Runs synchronously through FirstOrDefault and wraps the matching company, or null,
            // in a completed task.
            return _dbSet
                .Include(t => t.CompanyMember)
                .Include(t => t.CompanyInvitation)
                .FirstOrDefault(predicate);
        }

        public async override Task<IQueryable<Company>> Reads(Expression<Func<Company, bool>> predicate)
        {
            // Returns a deferred query that executes only when enumerated, which must happen while
            // the context still exists.
            return _dbSet
                .Include(t => t.CompanyMember)
                .Include(t => t.CompanyInvitation)
                .Where(predicate);
        }
    }
}
