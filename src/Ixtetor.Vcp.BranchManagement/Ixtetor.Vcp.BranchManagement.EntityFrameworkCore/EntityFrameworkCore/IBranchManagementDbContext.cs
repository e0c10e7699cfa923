/*
 * Declares the Branches and UserBranches sets under the "VcpBranchManagement" connection-string
 * name, marked IgnoreMultiBranches.
 */
using Ixtetor.Vcp.Data;
using Microsoft.EntityFrameworkCore;
using Ixtetor.Vcp.EntityFrameworkCore;
using Ixtetor.Vcp.MultiBranches;

namespace Ixtetor.Vcp.BranchManagement.EntityFrameworkCore;

[ConnectionStringName("VcpBranchManagement")]
[IgnoreMultiBranches]
public interface IBranchManagementDbContext : IEfCoreDbContext
{
    DbSet<Branch> Branches { get; }
    DbSet<UserBranch> UserBranches { get; }

}
