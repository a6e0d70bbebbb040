using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class EmulsionCollection</summary>
	public partial interface IImplEmulsionCollection: IImplModelItem, IEquatable<IImplEmulsionCollection>
	{
		/// <summary>Interface implementation for Points</summary>
			
		 IDomainObjectCollection<IImplEmulsionPoint> Points
		{
			// Getter only; points are added to or removed from this collection, never replaced as
			// a whole.
			get;
		}
	} //IImplEmulsionCollection
} //end of root namespace
