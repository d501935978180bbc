/*
 * Builds the services as a host does through AddDBDI, from an in-memory configuration that points
 * both connection strings at test databases, and then drops and recreates both schemas. Test
 * classes in the database collection share one instance. Platform and Auth give each caller a
 * context from a fresh scope, and NewMember builds an unsaved member-and-company graph for the
 * tests to save.
 */
using AIOffice_Database.AIOffice_Auth;
using AIOffice_Database.AIOffice_Platform;
using AIOffice_Database.Extensions;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace AIOffice_Database.Tests;

/// <summary>The services as a caller builds them with AddDBDI, on test databases created once per run.</summary>
public class DatabaseFixture
{
    /// <summary>
    /// A connection prefix shared with ApplicationDbContextTests; each user of it appends its own
    /// Database= part. The environment variable, when set, replaces the local default.
    /// </summary>
    public static readonly string Server = Environment.GetEnvironmentVariable("AIOFFICE_TEST_DB") ?? "Host=localhost;Username=postgres";

    /// <summary>
    /// Taken once when the type is initialized, so every row the tests write carries the same
    /// creation and update times.
    /// </summary>
    public static readonly DateTime Now = DateTime.UtcNow;

    public IServiceProvider Services { get; }

    public DatabaseFixture()
    {
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ConnectionStrings:AIOffice_Auth"] = Server + ";Database=aioffice_auth_test",
            ["ConnectionStrings:AIOffice_Platform"] = Server + ";Database=aioffice_platform_test",
        }).Build();
        Services = new ServiceCollection().AddDBDI(configuration).BuildServiceProvider();

        using var scope = Services.CreateScope();
        foreach (var database in new Microsoft.EntityFrameworkCore.DbContext[]
                 {
                     scope.ServiceProvider.GetRequiredService<DataBase_AIOffice_AuthContext>(),
                     scope.ServiceProvider.GetRequiredService<DataBase_AIOffice_PlatformContext>(),
                 })
        {
            // Deleting first removes rows left by earlier runs, so each run starts from empty
            // tables.
            database.Database.EnsureDeleted();
            database.Database.EnsureCreated();
        }
    }

    /// <summary>A new scope's platform context, so that what it reads was not tracked before.</summary>
    public DataBase_AIOffice_PlatformContext Platform() =>
        Services.CreateScope().ServiceProvider.GetRequiredService<DataBase_AIOffice_PlatformContext>();

    public DataBase_AIOffice_AuthContext Auth() =>
        Services.CreateScope().ServiceProvider.GetRequiredService<DataBase_AIOffice_AuthContext>();

    /// <summary>A company member of a new company, not yet saved.</summary>
    public static CompanyMember NewMember(string userId, params string[] permissions)
    {
        var member = new CompanyMember
        {
            CompanyMemberId = Guid.NewGuid(),
            UserId = userId,
            No = "M1",
            Username = "member",
            Modifier = "tester",
            ModifyId = "tester",
            Permissions = permissions.ToList(),
            CreateTime = Now,
            UpdateTime = Now,
            Company = new Company
            {
                CompanyId = Guid.NewGuid(),
                OwnerId = userId,
                No = "C1",
                CompanyName = "AIOffice",
                CompanyOwner = "owner",
                ContactsName = "contact",
                ContactsTel = "0900",
                CreateTime = Now,
                UpdateTime = Now,
            },
        };
        // Adds the member to its company's collection as well, so both sides of the link agree
        // before saving. The tests save the graph either from the member or from the company.
        member.Company.CompanyMember.Add(member);
        return member;
    }
}

/// <summary>
/// Test classes marked with the database collection share one DatabaseFixture, and xUnit does not
/// run them in parallel with each other.
/// </summary>
[CollectionDefinition("database")]
public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
{
}
