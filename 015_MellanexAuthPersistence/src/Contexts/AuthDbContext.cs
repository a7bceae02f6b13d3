/*
 * EF Core context holding the Identity user and role tables keyed by Guid, plus audit, menu,
 * endpoint and customer sets, all under one configurable default schema.
 */
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Mellanex.Auth.Domain.Entities;
using Mellanex.Auth.Domain.Entities.Common;
using Mellanex.Auth.Domain.Entities.Identity;

namespace Mellanex.Auth.Persistence.Contexts;

public class AuthDbContext : IdentityDbContext<AppUser, AppRole, Guid>
{
    public AuthDbContext(DbContextOptions<AuthDbContext> options, IConfiguration configuration) : base(options)
    {
        _configuration = configuration;
    }

    public DbSet<Audit> Audits { get; set; }
    public DbSet<Menu> Menus { get; set; }
    public DbSet<Endpoint> Endpoints { get; set; }
    public DbSet<Customer> Customers { get; set; }

    private IConfiguration _configuration;
    
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Reads Auth:ContextSchema and falls back to auth when the key is absent. EF caches the
        // built model, so later contexts in the same process do not pick up a changed setting.
        modelBuilder.HasDefaultSchema(_configuration["Auth:ContextSchema"] ?? "auth");
        
        base.OnModelCreating(modelBuilder);
    }
}
