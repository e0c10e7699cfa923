/*
 * Declares the domain module as a VcpModule that adds no configuration of its own.
 */
using Ixtetor.Vcp.Modularity;

namespace Ixtetor.Vcp.BranchManagement;

public class VcpBranchManagementDomainModule : VcpModule;
