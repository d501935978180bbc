/*
 * Stores and queries CompanyInvitation rows through one injected
 * DataBase_AIOffice_PlatformContext, overriding each DBSRepository operation. Every write stages
 * its change on the invitation DbSet and then calls SaveChangesAsync on that same context, so each
 * call also commits any other changes the context already tracks. Read queries other than
 * GetByIdAsync eager-load each invitation's Company.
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
    public class CompanyInvitationRepository : DBSRepository<Guid, CompanyInvitation, DataBase_AIOffice_PlatformContext>
    {
        private readonly DataBase_AIOffice_PlatformContext _dbContext;
        private readonly DbSet<CompanyInvitation> _dbSet;

        public CompanyInvitationRepository(DataBase_AIOffice_PlatformContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            // Resolved once so every method stages and queries through the same tracked set of the
            // injected context.
            _dbSet = _dbContext.Set<CompanyInvitation>();
        }

        public async override Task<CompanyInvitation> CreateAsync(CompanyInvitation entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public async override Task<int> DeleteAsync(CompanyInvitation entity)
        {
            _dbSet.Remove(entity);
            // The count is whatever SaveChangesAsync wrote, which can include other pending
            // changes on the shared context, not only this one row.
            return await _dbContext.SaveChangesAsync();
        }

        public async override Task<CompanyInvitation> UpdateAsync(CompanyInvitation entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public async override Task<IEnumerable<CompanyInvitation>> GetAllAsync()
        {
            return await _dbSet
                .Include(t => t.Company)
                .ToListAsync();
        }

        public async override Task<CompanyInvitation> GetByIdAsync(Guid id)
        {
            // FindAsync returns an already tracked invitation with this key without querying,
            // otherwise it queries by key; it takes no Include, and an unknown id yields null.
            return await _dbSet.FindAsync(id);
        }

        /// <summary>
        /// Any exception from staging or saving is swallowed and reported only as false, so callers
        /// never see the cause; entities staged before the failure stay tracked by the context.
        /// </summary>
        public async override Task<bool> CreateBatchAsync(IEnumerable<CompanyInvitation> entity)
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

        public async override Task<bool> UpdateBatchAsync(IEnumerable<CompanyInvitation> entity)
        {
            try
            {
                // UpdateRange marks every entity and its reachable graph as modified, so all their
                // columns are written, not just the changed ones.
                _dbSet.UpdateRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public async override Task<bool> DeleteBatchAsync(IEnumerable<CompanyInvitation> entity)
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

        public async override Task<bool> IsExist(Expression<Func<CompanyInvitation, bool>> predicate)
        {
            return await _dbSet
                .Include(t => t.Company)
                .AnyAsync(predicate);
        }

        public async override Task<CompanyInvitation> Read(Expression<Func<CompanyInvitation, bool>> predicate)
        {
            // FirstOrDefault runs synchronously here; its result, or null when nothing matches, is
            // wrapped in an already completed task.
            return _dbSet
                .Include(t => t.Company)
                .FirstOrDefault(predicate);
        }

        public async override Task<IQueryable<CompanyInvitation>> Reads(Expression<Func<CompanyInvitation, bool>> predicate)
        {
            // Nothing is executed yet: the query runs only when the caller enumerates it, so the
            // context must still be alive at that point.
            return _dbSet
                .Include(t => t.Company)
                .Where(predicate);
        }
    }
}
