using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using URSA_EntityFramework.Repository;

namespace AIOffice_Database.AIOffice_Platform.Repository;

public class AnnouncementRepository : DBSRepository<Guid, Announcement, DataBase_AIOffice_PlatformContext>
{
    private readonly DataBase_AIOffice_PlatformContext _dbContext;
    private readonly DbSet<Announcement> _dbSet;
    public AnnouncementRepository(DataBase_AIOffice_PlatformContext dbContext) : base(dbContext)
    {
        _dbContext = dbContext;
        _dbSet = _dbContext.Set<Announcement>();
    }

    /// <summary>
    /// Create a new row in table.
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    public override async Task<Announcement> CreateAsync(Announcement entity)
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
    public override async Task<int> DeleteAsync(Announcement entity)
    {
        _dbSet.Remove(entity);

        return await _dbContext.SaveChangesAsync();
    }

    /// <summary>
    /// Update a row in database.
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    public override async Task<Announcement> UpdateAsync(Announcement entity)
    {
        _dbSet.Update(entity);
        await _dbContext.SaveChangesAsync();

        return entity;
    }

    /// <summary>
    /// Retrieves a single announcement entity from the database by its primary key.
    /// </summary>
    /// <param name="id">The unique identifier of the announcement entity.</param>
    /// <returns>The announcement entity if found; otherwise, null.</returns>
    public override async Task<Announcement?> GetByIdAsync(Guid id)
    {
        return await _dbSet.FindAsync(id);
    }

    /// <summary>
    /// Retrieves all announcement entities from the database.
    /// </summary>
    /// <returns>A collection of announcement entities.</returns>
    public override async Task<IEnumerable<Announcement>> GetAllAsync()
    {
        return await _dbSet.Include(t => t.AnnouncementFile).Include(t => t.Publisher).ToListAsync();
    }

    // 批量新增方法
    public override async Task<bool> CreateBatchAsync(IEnumerable<Announcement> entity)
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
    public override async Task<bool> UpdateBatchAsync(IEnumerable<Announcement> entity)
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

    // 批量删除方法
    public override async Task<bool> DeleteBatchAsync(IEnumerable<Announcement> entity)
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
    public override async Task<bool> IsExist(Expression<Func<Announcement, bool>> predicate)
    {
        return await _dbSet.AnyAsync(predicate);
    }

    /// <summary>
    /// 根據条件查询单个公告
    /// </summary>
    /// <param name="predicate"></param>
    /// <returns></returns>
    public override async Task<Announcement?> Read(Expression<Func<Announcement, bool>> predicate)
    {
        return await _dbSet.Include(t => t.AnnouncementFile).Include(t => t.Publisher).FirstOrDefaultAsync(predicate);
    }

    public override async Task<IQueryable<Announcement>> Reads(Expression<Func<Announcement, bool>> predicate)
    {
        return _dbSet.Include(t => t.AnnouncementFile).Include(t => t.Publisher).Where(predicate);
    }

    /// <summary>
    /// 公告計數
    /// </summary>
    /// <param name="predicate"></param>
    /// <returns></returns>
    public async Task<int> CountAsync(Expression<Func<Announcement, bool>> predicate)
    {
        return await _dbSet.CountAsync(predicate);
    }
}
