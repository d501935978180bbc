/*
 * An EF Core context for the auth database, configured through injected options, with one set of
 * stored Token rows.
 */
using Microsoft.EntityFrameworkCore;

namespace AIOffice_Database.AIOffice_Auth
{
    public class DataBase_AIOffice_AuthContext : DbContext
    {
        public DataBase_AIOffice_AuthContext(DbContextOptions<DataBase_AIOffice_AuthContext> options)
            :base(options)
        {
        }

        public virtual DbSet<Token> Token { get; set; }
    }
}
