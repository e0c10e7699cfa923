/*
 * Stores and queries links between users and branches through Entity Framework Core. Each query
 * gets the entity set from the context provider and optionally widens it with related data through
 * IncludeDetails. It then filters, sorts or pages the set before running it asynchronously.
 * FindAsync looks up one user and branch pair, and GetListAsync pages one user's links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Ixtetor.Vcp;
using Ixtetor.Vcp.Domain.Repositories.EntityFrameworkCore;
using Ixtetor.Vcp.EntityFrameworkCore;

namespace Ixtetor.Vcp.BranchManagement.EntityFrameworkCore
{
    public class EfCoreUserBranchRepository :
        EfCoreRepository<IBranchManagementDbContext, UserBranch, Guid>,
        IUserBranchRepository
    {
        public EfCoreUserBranchRepository(IDbContextProvider<IBranchManagementDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }

        public virtual async Task<UserBranch> FindAsync(
            Guid userId,
            Guid branchId,
            bool includeDetails = true,
            CancellationToken cancellationToken = default)
        {
            // Ordering by Id keeps the chosen row stable. The unique (UserId, BranchId) index
            // should leave at most one match, and null is returned when nothing matches.
            return await (await GetDbSetAsync())
                .IncludeDetails(includeDetails)
                .OrderBy(t => t.Id)
                .FirstOrDefaultAsync(
                    t => t.UserId == userId && t.BranchId == branchId,
                    GetCancellationToken(cancellationToken)
                );
        }

        public virtual async Task<List<UserBranch>> GetListAsync(
            Guid userId,
            string? sorting = null,
            int maxResultCount = int.MaxValue,
            int skipCount = 0,
            bool includeDetails = false,
            CancellationToken cancellationToken = default)
        {
            // With the defaults (skip 0, max int.MaxValue) every link for the user comes back.
            // Related data is left out unless the caller asks for it, unlike FindAsync.
            return await (await GetDbSetAsync())
                .IncludeDetails(includeDetails)
                .Where(t => t.UserId == userId)
                .OrderBy(sorting.IsNullOrEmpty() ? nameof(UserBranch.CreationTime) : sorting)
                .PageBy(skipCount, maxResultCount)
                .ToListAsync(GetCancellationToken(cancellationToken));
        }

        [Obsolete("Use WithDetailsAsync method.")]
        public override IQueryable<UserBranch> WithDetails()
        {
            // Both WithDetails variants call IncludeDetails with no argument, so base-class detail
            // queries take that extension's default.
            return GetQueryable().IncludeDetails();
        }

        public override async Task<IQueryable<UserBranch>> WithDetailsAsync()
        {
            return (await GetQueryableAsync()).IncludeDetails();
        }
    }
}
