#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	
	
	/// <summary>
	/// There are no comments for Velroren.Production.Engineering.Model.StandardDomain.IImplCableCatalogData in the schema.
	/// </summary>
	public interface IImplCableCatalogData : 
		global::Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem, 
		global::System.IEquatable<IImplCableCatalogData>
	{
		
		/// <summary>
		/// There are no comments for MaxAmps in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double MaxAmps
		{
			// MaxAmps and VDrop have no unit attribute and default to NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for Name in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue("")]
		string Name
		{
			// Defaults to an empty string, not null.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for VDrop in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double VDrop
		{
			get;
			set;
		}
	}
}
#pragma warning restore 1591
