/*
 * Adds an optional eager load of the Branch navigation to UserBranch queries. When include is
 * false, the query is returned unchanged.
 */
using Microsoft.EntityFrameworkCore;

namespace Ixtetor.Vcp.BranchManagement.EntityFrameworkCore;

public static class BranchManagementEfCoreQueryableExtensions
{
    public static IQueryable<UserBranch> IncludeDetails(this IQueryable<UserBranch> queryable, bool include = true) =>
        include ? queryable.Include(t => t.Branch) : queryable;
}
