/*
 * Settable table prefix, "Vcp" by default, and an optional schema for this module's tables.
 */
namespace Ixtetor.Vcp.BranchManagement;

public static class VcpBranchManagementDbProperties
{
    public static string DbTablePrefix { get; set; } = "Vcp";
    public static string? DbSchema { get; set; }
}
