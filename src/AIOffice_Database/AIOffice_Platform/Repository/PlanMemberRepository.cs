/*
 * Stores and queries PlanMember entities through an Entity Framework Core context, overriding the
 * generic DBSRepository operations. Writes are saved at once: single writes return the entity or
 * the number of written entries, and batch writes return true or false. GetAllAsync, Read and
 * Reads load each member's UserPlan and, through it, its Plan, while GetByIdAsync loads neither.
 */
using AIOffice_Database.AIOffice_Auth;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using URSA_EntityFramework.Repository;

namespace AIOffice_Database.AIOffice_Platform.Repository
{
    public class PlanMemberRepository : DBSRepository<Guid, PlanMember, DataBase_AIOffice_PlatformContext>
    {
        private readonly DataBase_AIOffice_PlatformContext _dbContext;
        /// <summary>
        /// Both fields are set once in the constructor and shared by every method, so all tracked
        /// changes go through this one context.
        /// </summary>
        private readonly DbSet<PlanMember> _dbSet;
        public PlanMemberRepository(DataBase_AIOffice_PlatformContext dbContext) : base(dbContext)
        {
            this._dbContext = dbContext;
            this._dbSet = _dbContext.Set<PlanMember>();
        }

        public async override Task<PlanMember> CreateAsync(PlanMember entity)
        {
            await this._dbSet.AddAsync(entity);
            await this._dbContext.SaveChangesAsync();
            return entity;
        }

        public async override Task<int> DeleteAsync(PlanMember entity)
        {
            _dbSet.Remove(entity);
            return await this._dbContext.SaveChangesAsync();
        }

        public async override Task<PlanMember> UpdateAsync(PlanMember entity)
        {
            this._dbSet.Update(entity);
            await this._dbContext.SaveChangesAsync();
            return entity;
        }

        public async override Task<PlanMember> GetByIdAsync(Guid id)
        {
            // FindAsync checks entities the context already tracks before querying, and it returns
            // null for an unknown id.
            return await this._dbSet.FindAsync(id);
        }

        public async override Task<IEnumerable<PlanMember>> GetAllAsync()
        {
            // ThenInclude reaches Plan only through UserPlan, so asking for Plan requires loading
            // UserPlan as well.
            return await this._dbSet.Include(t=>t.UserPlan)
                .ThenInclude(t=>t.Plan).ToListAsync();
        }

        public async override Task<bool> CreateBatchAsync(IEnumerable<PlanMember> entity)
        {
            try
            {
                await this._dbSet.AddRangeAsync(entity);
                await this._dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // A failed save returns false with the exception discarded. The members stay
                // tracked by the context, so a later save on it will include them again.
                return false;
            }
        }

        public async override Task<bool> UpdateBatchAsync(IEnumerable<PlanMember> entity)
        {
            try
            {
                this._dbSet.UpdateRange(entity);
                await this._dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public async override Task<bool> DeleteBatchAsync(IEnumerable<PlanMember> entity)
        {
            try
            {
                this._dbSet.RemoveRange(entity);
                await this._dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public async override Task<bool> IsExist(Expression<Func<PlanMember, bool>> predicate)
        {
            return await this._dbSet.AnyAsync(predicate);
        }

        public async override Task<PlanMember> Read(Expression<Func<PlanMember, bool>> predicate)
        {
            // When several members match, the one returned has no defined order. When none match,
            // the result is null.
            return await this._dbSet.Include(t => t.UserPlan)
                .ThenInclude(t => t.Plan).FirstOrDefaultAsync(predicate);
        }
        public async override Task<IQueryable<PlanMember>> Reads(Expression<Func<PlanMember, bool>> predicate)
        {
            // The query is handed back unexecuted and only runs when the caller enumerates it, so
            // the context must still be alive then.
            return this._dbSet.Include(t => t.UserPlan)
                .ThenInclude(t => t.Plan).Where(predicate);
        }
    }
}
