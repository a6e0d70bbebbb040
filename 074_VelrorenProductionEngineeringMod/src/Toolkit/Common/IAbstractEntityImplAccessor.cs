using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	/// <summary>
	/// Impl accessor for entities which can be assigned by the resource manager (resource id based off of DID)
	/// and which may be derived within the data source (possibly - not necessarily - having different structure for its derived and base parts).
	/// </summary>
	/// <typeparam name="AbstractBridgeImplementationType">The base entity implementation type (e.g., IAbstractWell or
	/// IWellborePath).  The design of this accessor supports interfaces whose instances can have an arbitrary CLASS hierarchy
	/// beneath the interface.</typeparam>
	public interface IAbstractEntityImplAccessor<AbstractBridgeImplementationType> where AbstractBridgeImplementationType : class, IDomainObjectImpl, INuIdentifiable
	{
		/// <summary>
		/// Builds a new impl around the root part. Check IsCompatibleRootPart first.
		/// </summary>
		AbstractBridgeImplementationType MakeNewImpl (IDictionaryObjectEx rootPart);

    /// <summary>
    /// True when the root part fits this accessor's implementation type. Use it to choose an
    /// accessor before calling MakeNewImpl or CreateImpl.
    /// </summary>
    bool IsCompatibleRootPart (IDictionaryObjectEx rootPart);

		/// <summary>Return true if an instance of the specified object already exists in our data source.</summary>
		bool HasImpl (DurableId droid);
		/// <summary>Returns the specified object if it already exists in our data source, otherwise null.</summary>
		AbstractBridgeImplementationType GetImpl (DurableId droid);
		/// <summary>Creates an object of the cached type registered for the droid's data model type.</summary>
		IDomainObjectImpl CreateImpl (IDictionaryObjectEx rootPart);
	}
}
