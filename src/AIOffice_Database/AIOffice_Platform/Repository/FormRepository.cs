/*
 * Stores and queries Form entities through an Entity Framework Core context, overriding the
 * generic DBSRepository operations for the Form set. Single writes save at once and return the
 * entity or the count of written entries, and batch writes return true or false. GetAllAsync, Read
 * and Reads eager-load the form's type, attachments, items, subs, snapshots and applicant, while
 * GetByIdAsync loads none of them. Every method shares one context, so entities returned stay
 * tracked and later saves on it include their changes.
 */
using AIOffice_Database.AIOffice_Auth;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using URSA_EntityFramework.Repository;

namespace AIOffice_Database.AIOffice_Platform.Repository
{
    public class FormRepository : DBSRepository<Guid, Form, DataBase_AIOffice_PlatformContext>
    {
        /// <summary>
        /// These fields are resolved once in the constructor so that every override works on the
        /// same context and Form set.
        /// </summary>
        private readonly DataBase_AIOffice_PlatformContext _dbContext;
        private readonly DbSet<Form> _dbSet;
        public FormRepository(DataBase_AIOffice_PlatformContext dbContext) : base(dbContext)
        {
            this._dbContext = dbContext;
            this._dbSet = _dbContext.Set<Form>();
        }

        /// <summary>
        /// After SaveChangesAsync, the returned instance also carries any store-generated values,
        /// such as a database-assigned key.
        /// </summary>
        public async override Task<Form> CreateAsync(Form entity)
        {
            await this._dbSet.AddAsync(entity);
            await this._dbContext.SaveChangesAsync();
            return entity;
        }

        public async override Task<int> DeleteAsync(Form entity)
        {
            _dbSet.Remove(entity);
            // The result counts every state entry written, so tracked dependents deleted along
            // with the form can make it larger than 1.
            return await this._dbContext.SaveChangesAsync();
        }

        public async override Task<Form> UpdateAsync(Form entity)
        {
            // Update marks the form and the entities reachable from it as Modified, or as Added
            // when their key is unset, so all columns are written.
            this._dbSet.Update(entity);
            await this._dbContext.SaveChangesAsync();
            return entity;
        }

        public async override Task<Form> GetByIdAsync(Guid id)
        {
            // FindAsync returns an instance already tracked by the context without querying, and
            // it gives null for an unknown id.
            return await this._dbSet.FindAsync(id);
        }

        public async override Task<IEnumerable<Form>> GetAllAsync()
        {
            return await this._dbSet
                .Include(t => t.FormType)
                .Include(t => t.FormAttachment)
                .Include(t => t.FormItem)
                .Include(t => t.FormSub)
                .Include(t => t.FormSnapshot)
                .Include(t=>t.Applicant).ToListAsync();
        }

        public async override Task<bool> CreateBatchAsync(IEnumerable<Form> entity)
        {
            // Any exception is swallowed and reported as false. The entities stay tracked by the
            // context, so a later save on it tries them again.
            try
            {
                await this._dbSet.AddRangeAsync(entity);
                await this._dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public async override Task<bool> UpdateBatchAsync(IEnumerable<Form> entity)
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

        public async override Task<bool> DeleteBatchAsync(IEnumerable<Form> entity)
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

        public async override Task<bool> IsExist(Expression<Func<Form, bool>> predicate)
        {
            return await this._dbSet.AnyAsync(predicate);
        }

        /// <summary>
        /// When several forms match, FirstOrDefaultAsync takes one in no defined order. When none
        /// match, it returns null.
        /// </summary>
        public async override Task<Form> Read(Expression<Func<Form, bool>> predicate)
        {
            return await this._dbSet.Include(t => t.FormType)
                .Include(t => t.FormAttachment)
                .Include(t => t.FormItem)
                .Include(t => t.FormSub)
                .Include(t => t.FormSnapshot)
                .Include(t=>t.Applicant).FirstOrDefaultAsync(predicate);
        }
        /// <summary>
        /// The query is returned unexecuted and only runs when the caller enumerates it, so the
        /// context must still be alive then.
        /// </summary>
        public async override Task<IQueryable<Form>> Reads(Expression<Func<Form, bool>> predicate)
        {
            return this._dbSet.Include(t => t.FormType)
                .Include(t => t.FormAttachment)
                .Include(t => t.FormItem)
                .Include(t => t.FormSub)
                .Include(t => t.FormSnapshot)
                .Include(t => t.Applicant).Where(predicate);
        }

        /// <summary>
        /// The count is computed by the database, without loading any rows or navigations.
        /// </summary>
        public async Task<int> CountAsync(Expression<Func<Form, bool>> predicate)
        {
            return await _dbSet.CountAsync(predicate);
        }
    }
}
