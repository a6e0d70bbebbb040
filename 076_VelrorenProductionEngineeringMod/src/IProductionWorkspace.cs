/*
 * Extends the workspace contract with read-only access to its default data root.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IProductionWorkspace : INuWorkspace
	{
		WorkspaceDataRoot DefaultWorkspaceRoot { get; }
	}
}
