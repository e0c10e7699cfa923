/*
 * Shared limit of 64 characters for a branch name's length.
 */
namespace Ixtetor.Vcp.BranchManagement;

public static class BranchConsts
{
    public const int MaxNameLength = 64;
}
