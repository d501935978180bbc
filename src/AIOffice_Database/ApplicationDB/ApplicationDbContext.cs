/*
 * Identity database context over ApplicationUser, which adds an optional DisplayName to the
 * standard Identity user; the options pass straight to the base context.
 */
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;

namespace AIOffice_Database.ApplicationDB
{
    public class ApplicationDbContext : IdentityDbContext<ApplicationUser>
    {
        public ApplicationDbContext(DbContextOptions<ApplicationDbContext> options)
            : base(options)
        { }
    }

    public class ApplicationUser : IdentityUser
    {
        public string? DisplayName { get; set; }
    }
}
