/*
 * Stores and loads FormApproval rows through one Entity Framework context shared with the base
 * repository. Writes stage a change and save at once. GetAllAsync, Read and Reads load each
 * approval's Form together with that form's FormType and Applicant, while GetByIdAsync and IsExist
 * use no Include.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using URSA_EntityFramework.Repository;

namespace AIOffice_Database.AIOffice_Platform.Repository
{
    public class FormApprovalRepository : DBSRepository<Guid, FormApproval, DataBase_AIOffice_PlatformContext>
    {
        private readonly DataBase_AIOffice_PlatformContext _dbContext;
        private readonly DbSet<FormApproval> _dbSet;


        public FormApprovalRepository(DataBase_AIOffice_PlatformContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<FormApproval>();
        }

        public async override Task<FormApproval> CreateAsync(FormApproval entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public async override Task<int> DeleteAsync(FormApproval entity)
        {
            // Remove marks only the approval as Deleted. What happens to its Form depends on the
            // model's delete behaviour, not on this code.
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        public async override Task<FormApproval> UpdateAsync(FormApproval entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public async override Task<FormApproval> GetByIdAsync(Guid id)
        {
            // FindAsync uses no Include, so Form comes back unset unless the context already
            // tracks it. It returns null when the id is unknown.
            return await _dbSet.FindAsync(id);
        }

        public async override Task<IEnumerable<FormApproval>> GetAllAsync()
        {
            // Include(Form) appears twice because each ThenInclude continues only the chain it
            // follows. Repeating it lets both FormType and Applicant hang off the same Form, which
            // is loaded once.
            return await _dbSet
                .Include(t => t.Form)
                    .ThenInclude(t => t.FormType)
                .Include(t => t.Form)
                    .ThenInclude(t => t.Applicant)
                .ToListAsync();
        }

        public async override Task<bool> CreateBatchAsync(IEnumerable<FormApproval> entity)
        {
            try
            {
                // A failure of any kind turns into false and is not rethrown, leaving the added
                // approvals tracked as Added in the context.
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                return false;
            }

        }

        public async override Task<bool> UpdateBatchAsync(IEnumerable<FormApproval> entity)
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

        public async override Task<bool> DeleteBatchAsync(IEnumerable<FormApproval> entity)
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

        public async override Task<bool> IsExist(Expression<Func<FormApproval, bool>> predicate)
        {
            return await _dbSet.AnyAsync(predicate);
        }

        public async override Task<FormApproval> Read(Expression<Func<FormApproval, bool>> predicate)
        {
            // Awaits the database query and returns the first match with its Form, FormType and
            // Applicant, or null if nothing matches.
            return await _dbSet
                .Include(t => t.Form)
                    .ThenInclude(t => t.FormType)
                .Include(t => t.Form)
                    .ThenInclude(t => t.Applicant)
                .FirstOrDefaultAsync(predicate);
        }

        public async override Task<IQueryable<FormApproval>> Reads(Expression<Func<FormApproval, bool>> predicate)
        {
            // The caller runs this query only when it enumerates it. Because the query carries the
            // same Includes, any Where or OrderBy the caller adds keeps that loading.
            return _dbSet
                .Include(t => t.Form)
                    .ThenInclude(t => t.FormType)
                .Include(t => t.Form)
                    .ThenInclude(t => t.Applicant)
                .Where(predicate);
        }
    }
}
