#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	
	
	/// <summary>
	/// There are no comments for Velroren.Production.Engineering.Model.StandardDomain.IImplBoolOption in the schema.
	/// </summary>
	public interface IImplBoolOption : 
		global::Velroren.Production.Engineering.Model.StandardDomain.IImplOption, 
		global::System.IEquatable<IImplBoolOption>
	{
		
		/// <summary>
		/// There are no comments for Value in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(false)]
		bool Value
		{
			// Defaults to false, so an unset option reads as off.
			get;
			set;
		}
	}
}
#pragma warning restore 1591
