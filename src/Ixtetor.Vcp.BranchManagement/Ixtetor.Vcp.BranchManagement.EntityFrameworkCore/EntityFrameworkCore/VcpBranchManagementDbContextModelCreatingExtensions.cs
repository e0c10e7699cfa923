/*
 * Maps Branch and UserBranch to prefixed tables in the module schema. Each entity gets the shared
 * conventions first, then its own constraints, then object-extension mappings. Extensions
 * registered for BranchManagementDbContext are applied at the end.
 */
using Microsoft.EntityFrameworkCore;
using Ixtetor.Vcp.EntityFrameworkCore;
using Ixtetor.Vcp.EntityFrameworkCore.Modeling;

namespace Ixtetor.Vcp.BranchManagement.EntityFrameworkCore
{
    public static class VcpBranchManagementDbContextModelCreatingExtensions
    {
        public static void ConfigureBranchManagement(
            this ModelBuilder builder)
        {
            Check.NotNull(builder, nameof(builder));

            builder.Entity<Branch>(b =>
            {
                b.ToTable(VcpBranchManagementDbProperties.DbTablePrefix + "Branches", VcpBranchManagementDbProperties.DbSchema);
                b.ConfigureByConvention();

                // Required, with its length capped by BranchConsts.MaxNameLength.
                b.Property(t => t.Name).IsRequired().HasMaxLength(BranchConsts.MaxNameLength);

                // This index is not unique, so two branches may share a name.
                b.HasIndex(u => u.Name);
                
                b.ApplyObjectExtensionMappings();
            });

            builder.Entity<UserBranch>(b =>
            {
                b.ToTable(VcpBranchManagementDbProperties.DbTablePrefix + "UserBranches", VcpBranchManagementDbProperties.DbSchema);
                b.ConfigureByConvention();

                // A user can be linked to a given branch once; saving a second identical pair
                // fails at the database.
                b.HasIndex(u => new {u.UserId, u.BranchId}).IsUnique(); 

                b.ApplyObjectExtensionMappings();
            });

            builder.TryConfigureObjectExtensions<BranchManagementDbContext>();
        }
    }
}
