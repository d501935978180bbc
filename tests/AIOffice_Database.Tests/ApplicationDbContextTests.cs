/*
 * Checks against a PostgreSQL database that an ApplicationUser's DisplayName survives a save. It
 * reads the value back through a second context, so the value comes from the database and not from
 * tracked memory.
 */
using AIOffice_Database.ApplicationDB;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace AIOffice_Database.Tests;

public class ApplicationDbContextTests
{
    private static ApplicationDbContext NewContext() => new(new DbContextOptionsBuilder<ApplicationDbContext>()
        .UseNpgsql(DatabaseFixture.Server + ";Database=aioffice_identity_test").Options);

    [Fact]
    public async Task ApplicationUser_DisplayNameIsSavedAndReadBack()
    {
        using (var context = NewContext())
        {
            // Dropping and recreating the database gives each run an empty schema, so the fixed
            // user id cannot clash with a row left from an earlier run.
            await context.Database.EnsureDeletedAsync();
            await context.Database.EnsureCreatedAsync();
            context.Users.Add(new ApplicationUser { Id = "user-1", UserName = "amy", DisplayName = "Amy Chen" });
            await context.SaveChangesAsync();
        }

        using var reader = NewContext();
        Assert.Equal("Amy Chen", (await reader.Users.SingleAsync(u => u.Id == "user-1")).DisplayName);
    }
}
