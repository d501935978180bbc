using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using URSA_EntityFramework.Repository;

namespace AIOffice_Database.AIOffice_Platform.Repository;

public class CalendarRepository : DBSRepository<Guid, Calendar, DataBase_AIOffice_PlatformContext>
{
    private readonly DataBase_AIOffice_PlatformContext _dbContext;
    private readonly DbSet<Calendar> _dbSet;
    public CalendarRepository(DataBase_AIOffice_PlatformContext dbContext) : base(dbContext)
    { 
        _dbContext = dbContext;
        _dbSet = _dbContext.Set<Calendar>();
    }

   /// <summary>
   /// Create a new row in table.
   /// </summary>
   /// <param name="entity"></param>
   /// <returns></returns>
    public override async Task<Calendar> CreateAsync(Calendar entity)
    {
        await _dbSet.AddAsync(entity);
        await _dbContext.SaveChangesAsync();

        return entity;
    }

    /// <summary>
    /// Delete a row in database.
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    public override async Task<int> DeleteAsync(Calendar entity)
    {
        _dbSet.Remove(entity);

        return await _dbContext.SaveChangesAsync();
    }

    /// <summary>
    /// Update a row in database.
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    public override async Task<Calendar> UpdateAsync(Calendar entity)
    {
        _dbSet.Update(entity);
        await _dbContext.SaveChangesAsync();

        return entity;
    }

    /// <summary>
    /// Retrieves a single calendar entity from the database by its primary key.
    /// </summary>
    /// <param name="id">The unique identifier of the calendar entity.</param>
    /// <returns>The calendar entity if found; otherwise, null.</returns>
    public override async Task<Calendar?> GetByIdAsync(Guid id)
    {
        return await _dbSet.FindAsync(id);
    }

    /// <summary>
    /// Retrieves all calendar entities from the database.
    /// </summary>
    /// <returns>A collection of calendar entities.</returns>
    public override async Task<IEnumerable<Calendar>> GetAllAsync()
    {
        return await _dbSet.Include(c => c.CalendarUser).Include(c => c.CalendarNotification).ToListAsync();
    }

    // 批量新增方法
    public override async Task<bool> CreateBatchAsync(IEnumerable<Calendar> entity)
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

    // 批量修改方法
    public override async Task<bool> UpdateBatchAsync(IEnumerable<Calendar> entity)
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

    /// <summary>
    /// 批量删除方法
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    public override async Task<bool> DeleteBatchAsync(IEnumerable<Calendar> entity)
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

    /// <summary>
    /// 是否對應資料存在資料庫
    /// </summary>
    /// <param name="predicate"></param>
    /// <returns></returns>
    public override async Task<bool> IsExist(Expression<Func<Calendar, bool>> predicate)
    {
        return await _dbSet.AnyAsync(predicate);
    }

    /// <summary>
    /// 根據条件查询单个calendar
    /// </summary>
    /// <param name="predicate"></param>
    /// <returns></returns>
    public override async Task<Calendar?> Read(Expression<Func<Calendar, bool>> predicate)
    {
        return await _dbSet.Include(c => c.CalendarUser).Include(c => c.CalendarNotification).FirstOrDefaultAsync(predicate);
    }

    public override async Task<IQueryable<Calendar>> Reads(Expression<Func<Calendar, bool>> predicate)
    {
        return _dbSet.Include(c => c.CalendarUser).Include(c => c.CalendarNotification).Where(predicate);
    }
}
