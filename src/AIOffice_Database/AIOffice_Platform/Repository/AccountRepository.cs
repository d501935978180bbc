/*
 * Stores, changes, removes and queries Account rows through an Entity Framework Core context,
 * overriding the generic base repository for that entity. Each write method marks entities on the
 * shared set and then saves at once, so every call commits its own change. Queries load
 * AccountPlan and CompanyMember with each account, except lookup by id.
 */
using AIOffice_Database.AIOffice_Platform;
using AIOffice_Database.AIOffice_Platform.Repository;
using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.EntityFrameworkCore;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Metadata.Ecma335;
using System.Threading.Tasks;
using URSA_EntityFramework.Repository;

namespace AIOffice_Database.AIOffice_Platform.Repository
{
    public class AccountRepository : DBSRepository<Guid, Account, DataBase_AIOffice_PlatformContext>
    {
        private readonly DataBase_AIOffice_PlatformContext _dbContext;
        private readonly DbSet<Account> _dbSet;

        public AccountRepository(DataBase_AIOffice_PlatformContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            // The set comes from the same context passed to the base class, so changes made here
            // and in base methods share one change tracker.
            _dbSet = _dbContext.Set<Account>();
        }

        public override async Task<Account> CreateAsync(Account entity)
        {
            // AddAsync only tracks the entity as Added; nothing is written until SaveChangesAsync,
            // after which the returned entity holds any store-generated key.
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(Account entity)
        {
            _dbSet.Remove(entity);
            // The result is the count of entries the save wrote, or 0 if nothing changed.
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<Account> UpdateAsync(Account entity)
        {
            // Update attaches an untracked entity and marks all its properties modified, so every
            // column is written.
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<Account>> GetAllAsync()
        {
            return await _dbSet
                .Include(t => t.AccountPlan)
                .Include(t => t.CompanyMember)
                .ToListAsync();
        }

        public override async Task<Account> GetByIdAsync(Guid id)
        {
            // FindAsync returns an already tracked instance without querying, or null when no row
            // has this key; navigation properties are not loaded here.
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<Account> entity)
        {
            // Any exception from tracking or saving yields false instead of propagating; true
            // means the whole batch went through one save.
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public override async Task<bool> UpdateBatchAsync(IEnumerable<Account> entity)
        {
            try
            {
                _dbSet.UpdateRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public override async Task<bool> DeleteBatchAsync(IEnumerable<Account> entity)
        {
            try
            {
                _dbSet.RemoveRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public override async Task<bool> IsExist(System.Linq.Expressions.Expression<Func<Account, bool>> predicate)
        {
            return await _dbSet
                .Include(t => t.AccountPlan)
                .Include(t => t.CompanyMember)
                .AnyAsync(predicate);
        }

        public override async Task<Account?> Read(System.Linq.Expressions.Expression<Func<Account, bool>> predicate)
        {
            // This runs synchronously and returns null when nothing matches.
            return _dbSet
                .Include(t => t.AccountPlan)
                .Include(t => t.CompanyMember)
                .FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<Account>> Reads(System.Linq.Expressions.Expression<Func<Account, bool>> predicate)
        {
            // The query is returned unexecuted and runs when enumerated, so the context must still
            // be alive then.
            return _dbSet
                .Include(t => t.AccountPlan)
                .Include(t => t.CompanyMember)
                .Where(predicate);
        }
    }
}
