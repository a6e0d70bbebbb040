#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	
	
	/// <summary>
	/// There are no comments for Velroren.Production.Engineering.Model.StandardDomain.IImplBoosterParameterBag in the schema.
	/// </summary>
	public interface IImplBoosterParameterBag : 
		global::Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem, 
		global::System.IEquatable<IImplBoosterParameterBag>
	{
		
		/// <summary>
		/// There are no comments for Booster in the schema.
		/// </summary>
		IImplMultiphaseBooster Booster
		{
			// The booster is a settable reference and has no default attribute.
			get;
			set;
		}
	}
}
#pragma warning restore 1591
