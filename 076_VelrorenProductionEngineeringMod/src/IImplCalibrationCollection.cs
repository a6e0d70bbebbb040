#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	
	
	/// <summary>
	/// There are no comments for Velroren.Production.Engineering.Model.StandardDomain.IImplCalibrationCollection in the schema.
	/// </summary>
	public interface IImplCalibrationCollection : 
		global::Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem, 
		global::System.IEquatable<IImplCalibrationCollection>
	{
		
		/// <summary>
		/// There are no comments for Points in the schema.
		/// </summary>
		global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplCalibrationPoint> Points
		{
			// Get-only collection of points that link back through
			// IImplCalibrationPoint.Collection.
			get;
		}
		
		/// <summary>
		/// There are no comments for PointType in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointDataType), "GasSaturation")]
		global::Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointDataType PointType
		{
			// Default is the GasSaturation member of CalibrationPointDataType, named by string.
			get;
			set;
		}
	}
}
#pragma warning restore 1591
