/*
 * Links a user to a branch by id, with an optional loaded Branch and a local creation time.
 */
namespace Ixtetor.Vcp.BranchManagement;

public class UserBranch
{
    public Guid Id { get; set; }
    public Guid UserId { get; set; }
    public Guid BranchId { get; set; }
    public Branch? Branch { get; set; }
    public DateTime CreationTime { get; set; } = DateTime.Now;
}
