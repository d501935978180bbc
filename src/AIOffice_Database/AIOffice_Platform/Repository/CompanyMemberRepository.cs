/*
 * Stores and loads CompanyMember rows through a single Entity Framework context shared with the
 * base repository. Writes stage a change on the member set and save immediately. GetAllAsync, Read
 * and Reads attach each member's Department and Role, while GetByIdAsync and IsExist query the set
 * without any Include.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using URSA_EntityFramework.Repository;

namespace AIOffice_Database.AIOffice_Platform.Repository
{
    public class CompanyMemberRepository : DBSRepository<Guid, CompanyMember, DataBase_AIOffice_PlatformContext>
    {

        private readonly DataBase_AIOffice_PlatformContext _dbContext;
        private readonly DbSet<CompanyMember> _dbSet;

        public CompanyMemberRepository(DataBase_AIOffice_PlatformContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<CompanyMember>();
        }

        public async override Task<CompanyMember> CreateAsync(CompanyMember entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public async override Task<int> DeleteAsync(CompanyMember entity)
        {
            // Remove attaches an untracked member and marks it Deleted. The returned count covers
            // every entry the save wrote, including other pending changes in the context.
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        public async override Task<CompanyMember> UpdateAsync(CompanyMember entity)
        {
            // Update marks the whole member as Modified, so all its columns are written, not only
            // the changed ones.
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public async override Task<IEnumerable<CompanyMember>> GetAllAsync()
        {
            return await _dbSet.Include(t=> t.Department).Include(t=> t.Role).ToListAsync();
        }

        public async override Task<CompanyMember> GetByIdAsync(Guid id)
        {
            return await _dbSet.FindAsync(id);
        }

        public async override Task<bool> CreateBatchAsync(IEnumerable<CompanyMember> entity)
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

        public async override Task<bool> UpdateBatchAsync(IEnumerable<CompanyMember> entity)
        {
            // If the save fails, false is returned but the staged updates stay tracked, so the
            // next save on this context tries them again.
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

        public async override Task<bool> DeleteBatchAsync(IEnumerable<CompanyMember> entity)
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

        public async override Task<bool> IsExist(Expression<Func<CompanyMember, bool>> predicate)
        {
            // The predicate may still refer to Department or Role, because EF translates that
            // navigation into the query without needing an Include.
            return await _dbSet.AnyAsync(predicate);
        }

        public async override Task<CompanyMember> Read(Expression<Func<CompanyMember, bool>> predicate)
        {
            // Returns the first matching member with Department and Role filled in, or null when
            // nothing matches.
            return _dbSet.Include(t => t.Department).Include(t => t.Role).FirstOrDefault(predicate);
        }

        public async override Task<IQueryable<CompanyMember>> Reads(Expression<Func<CompanyMember, bool>> predicate)
        {
            return _dbSet.Include(t => t.Department).Include(t => t.Role).Where(predicate);
        }
    }
}
