/*
 * Extends a null object with identity: it can be given a facade, a durable id and a unique id, and
 * asked to resolve an implementation object.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.Infrastructure.NullObject.Internal
{
	/// <summary>
	/// The attribute hides the interface from editor code completion, but it stays public.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface IAutoResolvableNullObject : INullObject, INuIdentifiable
	{
		void SetFacade(object facade);
		IDomainObjectImpl ResolveIfPossible();
		object UniqueId { get; set; }
		void SetDroid(DurableId droid);
		INullObject NullObject { set; }
	}
}
