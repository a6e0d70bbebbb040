#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	
	
	/// <summary>
	/// There are no comments for Velroren.Production.Engineering.Model.StandardDomain.IImplCheckValve in the schema.
	/// </summary>
	public interface IImplCheckValve : 
		global::Velroren.Production.Engineering.Model.StandardDomain.IImplEquipment, 
		global::System.IEquatable<IImplCheckValve>
	{
		
		/// <summary>
		/// There are no comments for CheckValveSetting in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::Velroren.Production.Engineering.Model.StandardDomain.CheckValveOptions), "None")]
		global::Velroren.Production.Engineering.Model.StandardDomain.CheckValveOptions CheckValveSetting
		{
			// Default is the None member of CheckValveOptions, named by string, so renaming that
			// member breaks the default.
			get;
			set;
		}
	}
}
#pragma warning restore 1591
