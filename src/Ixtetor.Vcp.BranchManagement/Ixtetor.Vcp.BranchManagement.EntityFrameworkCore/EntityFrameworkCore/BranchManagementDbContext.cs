/*
 * EF Core context that exposes the Branch and UserBranch sets and builds its whole model through
 * ConfigureBranchManagement. It is also usable as IBranchManagementDbContext.
 */
using Microsoft.EntityFrameworkCore;

namespace Ixtetor.Vcp.BranchManagement.EntityFrameworkCore;

public class BranchManagementDbContext(DbContextOptions<BranchManagementDbContext> options)
    : DbContext(options), IBranchManagementDbContext
{
    public DbSet<Branch> Branches => Set<Branch>();
    public DbSet<UserBranch> UserBranches => Set<UserBranch>();

    protected override void OnModelCreating(ModelBuilder builder) => builder.ConfigureBranchManagement();
}
