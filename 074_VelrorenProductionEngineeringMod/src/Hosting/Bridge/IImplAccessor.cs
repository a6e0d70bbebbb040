using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge
{
	/// <summary>
	/// Interface for registering DomainObject implementation object accessors.
	/// </summary>
	public interface IImplAccessor
	{
		/// <summary>
		/// Fired when a DomainObject's underlying implementation object has been removed from the data source (deleted)
		/// </summary>
		event EventHandler<ImplEventArgs> ImplRemoved;

		/// <summary>
		/// Fired when a DomainObject's underlying implementation object has been created
		/// </summary>
		event EventHandler<ImplEventArgs> ImplCreated;

		/// <summary>
		/// Gets the domain object host for which this accessor is serving.
		/// </summary>
		IDomainObjectHost Host { get; }

	}
}
