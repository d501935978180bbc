/*
 * Registers both Npgsql database contexts, using the connection strings named AIOffice_Auth and
 * AIOffice_Platform, and the generic repository. JWTAuthAttribute resolves these contexts from the
 * request services.
 */
using AIOffice_Database.AIOffice_Auth;
using AIOffice_Database.AIOffice_Platform;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using URSA_EntityFramework.Interfaces;
using URSA_EntityFramework.Repository;

namespace AIOffice_Database.Extensions
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddDBDI(this IServiceCollection Services, IConfiguration Configuration)
        {
            Services.AddDbContext<DataBase_AIOffice_AuthContext>(options =>
                        options.UseNpgsql(Configuration.GetConnectionString("AIOffice_Auth")));

            Services.AddDbContext<DataBase_AIOffice_PlatformContext>(options =>
                        options.UseNpgsql(Configuration.GetConnectionString("AIOffice_Platform")));


            // Open generic mapping: each request for IDBRepository<A,B,C> resolves to
            // DBSRepository<A,B,C>, with one instance per scope.
            Services.AddScoped(typeof(IDBRepository<,,>), typeof(DBSRepository<,,>));

            return Services;
        }
    }
}
