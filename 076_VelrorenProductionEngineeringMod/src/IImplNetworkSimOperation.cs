using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Defines the basic behaviors of an associative entity class <code>ImplNetworkSimOperation</code> 
	/// that is related to the <code>Operation</code> and the <code>ModelItem</code> entity types.
	///
    /// <h2>Description</h2>
	/// <p>An abstract class that defines the operations occurring in the production network.</p>
	///
	/// </summary>
	
	public partial interface IImplNetworkSimOperation:IImplOperation
    {
		#region element UseSurfaceBoundaryConditions
		
		/// <summary>
		/// Defines the behaviors associated with the <b>UseSurfaceBoundaryConditions</b> element of type <code>int[]</code>.
		/// </summary>
		
		int[] UseSurfaceBoundaryConditions { get; set; }
		#endregion
    }
}
