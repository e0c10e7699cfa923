/*
 * Registers BranchManagementDbContext with its default repositories and binds
 * IUserBranchRepository to the custom EF Core repository, which adds FindAsync and GetListAsync.
 */
using Microsoft.Extensions.DependencyInjection;
using Ixtetor.Vcp.BranchManagement;
using Ixtetor.Vcp.EntityFrameworkCore;
using Ixtetor.Vcp.Modularity;

namespace Ixtetor.Vcp.BranchManagement.EntityFrameworkCore;

[DependsOn(
    typeof(VcpBranchManagementDomainModule),
    typeof(VcpEntityFrameworkCoreModule)
    )]
public class VcpBranchManagementEntityFrameworkCoreModule : VcpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddVcpDbContext<BranchManagementDbContext>(options =>
        {
            // Default repositories get their context through IBranchManagementDbContext. With
            // includeAllEntities set to false, not every entity is given one.
            options.AddDefaultRepositories<IBranchManagementDbContext>(includeAllEntities: false);

        });
        context.Services.AddTransient<IUserBranchRepository, EfCoreUserBranchRepository>();
    }
}
