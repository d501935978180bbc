/*
 * Stores and loads ChatRoom rows through one Entity Framework context, which is passed to the base
 * repository and also kept here with its ChatRoom set. Each write method stages its change and
 * saves at once, so each call also commits whatever else the context is tracking. Every read
 * except GetByIdAsync loads each room's ChatRoomMember and ChatRoomPhoto with it.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using URSA_EntityFramework.Repository;

namespace AIOffice_Database.AIOffice_Platform.Repository
{
    public class ChatRoomRepository : DBSRepository<Guid, ChatRoom, DataBase_AIOffice_PlatformContext>
    {
        private readonly DataBase_AIOffice_PlatformContext _dbContext;
        private readonly DbSet<ChatRoom> _dbSet;


        public ChatRoomRepository(DataBase_AIOffice_PlatformContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<ChatRoom>();
        }

        public async override Task<ChatRoom> CreateAsync(ChatRoom entity)
        {
            // The same instance is returned after the save, so any values the store generates
            // during the save are already set on it.
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public async override Task<int> DeleteAsync(ChatRoom entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        public async override Task<ChatRoom> UpdateAsync(ChatRoom entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public async override Task<IEnumerable<ChatRoom>> GetAllAsync()
        {
            return await _dbSet
                .Include(t => t.ChatRoomMember)
                .Include(t => t.ChatRoomPhoto)
                .ToListAsync();
        }

        public async override Task<ChatRoom> GetByIdAsync(Guid id)
        {
            // FindAsync checks the rooms the context already tracks before it queries, and it
            // applies no Include, so members and photos are present only if they were already
            // loaded. It returns null when no row has the id.
            return await _dbSet.FindAsync(id);
        }

        public async override Task<bool> CreateBatchAsync(IEnumerable<ChatRoom> entity)
        {
            // Any exception becomes false and is not rethrown. An empty sequence saves nothing and
            // still yields true.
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

        public async override Task<bool> UpdateBatchAsync(IEnumerable<ChatRoom> entity)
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

        public async override Task<bool> DeleteBatchAsync(IEnumerable<ChatRoom> entity)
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

        public async override Task<bool> IsExist(Expression<Func<ChatRoom, bool>> predicate)
        {
            // AnyAsync only asks whether a matching row exists, so the Includes do not change the
            // answer.
            return await _dbSet
                .Include(t => t.ChatRoomMember)
                .Include(t => t.ChatRoomPhoto)
                .AnyAsync(predicate);
        }

        public async override Task<ChatRoom> Read(Expression<Func<ChatRoom, bool>> predicate)
        {
            // FirstOrDefault runs the query here. With no ordering, the database decides which of
            // several matches comes back, and null means none matched.
            return _dbSet
                .Include(t => t.ChatRoomMember)
                .Include(t => t.ChatRoomPhoto)
                .FirstOrDefault(predicate);
        }

        public async override Task<IQueryable<ChatRoom>> Reads(Expression<Func<ChatRoom, bool>> predicate)
        {
            // Nothing runs yet: the caller gets a query it can refine, and it executes when
            // enumerated, which must happen while this context is still alive.
            return _dbSet
                .Include(t => t.ChatRoomMember)
                .Include(t => t.ChatRoomPhoto)
                .Where(predicate);
        }
    }
}
