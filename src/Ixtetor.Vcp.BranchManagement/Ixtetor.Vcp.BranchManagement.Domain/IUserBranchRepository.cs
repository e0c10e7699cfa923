/*
 * Declares lookups of a user's branch links: a single link by user and branch, or all of a user's
 * links with optional sorting, paging and loading of the Branch.
 */
namespace Ixtetor.Vcp.BranchManagement;

public interface IUserBranchRepository
{
    Task<UserBranch> FindAsync(Guid userId, Guid branchId, bool includeDetails = true, CancellationToken cancellationToken = default);

    Task<List<UserBranch>> GetListAsync(Guid userId, string? sorting = null, int maxResultCount = int.MaxValue, int skipCount = 0,
        bool includeDetails = false, CancellationToken cancellationToken = default);
}
