#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	
	
	/// <summary>
	/// There are no comments for Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion in the schema.
	/// </summary>
	public interface IImplCatalogVersion : 
		global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, 
		global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, 
		global::System.IEquatable<IImplCatalogVersion>
	{
		
		/// <summary>
		/// There are no comments for Comments in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue("")]
		string Comments
		{
			// Defaults to an empty string, not null.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for Id in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("No_Unit")]
		[global::System.ComponentModel.DefaultValue(int.MinValue)]
		int Id
		{
			// Unit is No_Unit. Defaults to int.MinValue, so a real Id never collides with the
			// unset value as zero would.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for InsertDate in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA")]
		[global::System.ComponentModel.DefaultValueAttribute(typeof(System.DateTime), "01/01/0001 00:00:00")]
		System.DateTime InsertDate
		{
			// InsertDate and UpdateDate default to the string form of DateTime.MinValue and carry
			// the NA unit.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for InsertUser in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA")]
		[global::System.ComponentModel.DefaultValue("")]
		string InsertUser
		{
			// InsertUser and UpdateUser default to an empty string and carry the NA unit.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for UpdateDate in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA")]
		[global::System.ComponentModel.DefaultValueAttribute(typeof(System.DateTime), "01/01/0001 00:00:00")]
		System.DateTime UpdateDate
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for UpdateUser in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA")]
		[global::System.ComponentModel.DefaultValue("")]
		string UpdateUser
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for VersionNumber in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(int.MinValue)]
		int VersionNumber
		{
			// Defaults to int.MinValue, with no unit attribute.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for BlobData in the schema.
		/// </summary>
		global::System.IO.Stream BlobData
		{
			// Get-only Stream; the interface shows no setter for the blob.
			get;
		}
		
		/// <summary>
		/// There are no comments for CatalogEntry in the schema.
		/// </summary>
		IImplGlobalCatalog CatalogEntry
		{
			get;
			set;
		}
	}
}
#pragma warning restore 1591
