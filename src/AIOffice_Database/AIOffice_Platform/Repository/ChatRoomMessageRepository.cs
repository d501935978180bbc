using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using URSA_EntityFramework.Repository;

namespace AIOffice_Database.AIOffice_Platform.Repository;

public class ChatRoomMessageRepository : DBSRepository<Guid, ChatRoomMessage, DataBase_AIOffice_PlatformContext>
{
    private readonly DataBase_AIOffice_PlatformContext _dbContext;
    private readonly DbSet<ChatRoomMessage> _dbSet;
    public ChatRoomMessageRepository(DataBase_AIOffice_PlatformContext dbContext) : base(dbContext)
    {
        _dbContext = dbContext;
        _dbSet = _dbContext.Set<ChatRoomMessage>();
    }

    /// <summary>
    /// Create a new row in table.
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    public override async Task<ChatRoomMessage> CreateAsync(ChatRoomMessage entity)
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
    public override async Task<int> DeleteAsync(ChatRoomMessage entity)
    {
        _dbSet.Remove(entity);

        return await _dbContext.SaveChangesAsync();
    }

    /// <summary>
    /// Update a row in database.
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    public override async Task<ChatRoomMessage> UpdateAsync(ChatRoomMessage entity)
    {
        _dbSet.Update(entity);
        await _dbContext.SaveChangesAsync();

        return entity;
    }

    /// <summary>
    /// Retrieves all chatroommessage entities from the database.
    /// </summary>
    /// <returns>A collection of chatroommessage entities.</returns>
    public override async Task<IEnumerable<ChatRoomMessage>> GetAllAsync()
    {
        return await _dbSet.Include(t => t.ChatRoomMessageDelete).ToListAsync();
    }


    /// <summary>
    /// Retrieves a single chatroommessage entity from the database by its primary key.
    /// </summary>
    /// <param name="id">The unique identifier of the chatroommessage entity.</param>
    /// <returns>The chatroommessage entity if found; otherwise, null.</returns>
    public override async Task<ChatRoomMessage> GetByIdAsync(Guid id)
    {
        return await _dbSet.FindAsync(id);
    }

    // 批量新增方法
    public override async Task<bool> CreateBatchAsync(IEnumerable<ChatRoomMessage> entity)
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
    public override async Task<bool> UpdateBatchAsync(IEnumerable<ChatRoomMessage> entity)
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
    public override async Task<bool> DeleteBatchAsync(IEnumerable<ChatRoomMessage> entity)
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
    /// 是否對應資料存在資料庫中
    /// </summary>
    /// <param name="predicate"></param>
    /// <returns></returns>
    public override async Task<bool> IsExist(Expression<Func<ChatRoomMessage, bool>> predicate)
    {
        return await _dbSet.Include(t => t.ChatRoomMessageDelete).AnyAsync(predicate);
    }

    /// <summary>
    /// 根據条件查询单个chatroommessage
    /// </summary>
    /// <param name="predicate"></param>
    /// <returns></returns>
    public override async Task<ChatRoomMessage?> Read(Expression<Func<ChatRoomMessage, bool>> predicate)
    {
        return _dbSet.Include(t => t.ChatRoomMessageDelete).FirstOrDefault(predicate);
    }

    public override async Task<IQueryable<ChatRoomMessage>> Reads(Expression<Func<ChatRoomMessage, bool>> predicate)
    {
        return _dbSet.Include(t => t.ChatRoomMessageDelete).Where(predicate);
    }
}
