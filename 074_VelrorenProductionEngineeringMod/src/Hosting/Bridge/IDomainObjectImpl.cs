using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge
{
	/// <summary>
	/// An <see cref="IDomainObjectImpl"/> is an encapsulated implementation object returned by an
	/// <see cref="INuDataSource"/> to a <see cref="IDomainObject">DomainObject</see> bridge.
	/// 
	/// Implementation objects carry the data associated with a DomainObject.
	/// </summary>
	public interface IDomainObjectImpl
	{
		/// <summary>
		/// Fires after some information on the implementation object has changed.
		/// <seealso cref="Changing"/></summary>
		event EventHandler<ImplChangeEventArgs> Changed;

		/// <summary>
		/// Fires before some information on the implementation object changes.
		/// <seealso cref="Changed"/></summary>
		event EventHandler<ImplChangeEventArgs> Changing;

		/// <summary>
		/// Retrieves the domain object interface type that is supported by this
		/// implementation object.  Not easy to determine based on an instance's
		/// runtime type because a single implementation class may support multiple
		/// interfaces.
		/// </summary>
		Type InterfaceType { get; }

		/// <summary>Retrieves the associated <see cref="IImplAccessor"/></summary>
		IImplAccessor Accessor { get; }

		/// <summary>
		/// Returns True if this implementation object is in good working order and is
		/// fully functional, False otherwise.  Owners may use this to determine whether
		/// implementation object needs to be rebuilt from underlying data.
		/// </summary>
		bool IsGood { get; }

		/// <summary>The data source this impl object was created for, null if none.</summary>
		INuDataSource DataSource { get; }

    /// <summary>
    /// A unique identifier that can be used to map this implementation object
    /// with a unique DomainObject facade instance.  We use the identifier from
    /// the implementation object model resource as the unique id for a facade. 
    /// In a situation where the implementation accessor is guaranteeing that it 
    /// only provides one copy of a given object to any number of facades, then 
    /// that will ensure that all object instances will have the same unique id.
    /// </summary>
    object UniqueId { get; }
    
	}
}
