/*
 * A branch entity: a Guid identity and a name, empty by default.
 */
namespace Ixtetor.Vcp.BranchManagement;

public class Branch
{
    public Guid Id { get; set; }
    public string Name { get; set; } = "";
}
