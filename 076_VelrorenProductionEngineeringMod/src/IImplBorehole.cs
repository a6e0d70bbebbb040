#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	
	
	/// <summary>
	/// There are no comments for Velroren.Production.Engineering.Model.StandardDomain.IImplBorehole in the schema.
	/// </summary>
	public interface IImplBorehole : 
		global::Velroren.Production.Engineering.Model.StandardDomain.IImplNamedItem, 
		global::System.IEquatable<IImplBorehole>
	{
		
		/// <summary>
		/// There are no comments for EnterMDValue in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(false)]
		bool EnterMDValue
		{
			// EnterMDValue and EnterODValue both default to false.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for EnterODValue in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(false)]
		bool EnterODValue
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for GeoSurveys in the schema.
		/// </summary>
		global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplBoreholeGeothermalSurvey> GeoSurveys
		{
			// Get-only; surveys are added to and removed from this collection, which is never
			// replaced.
			get;
		}
		
		/// <summary>
		/// There are no comments for HeatTransferCoefficientStatus in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::Velroren.Production.Engineering.Model.StandardDomain.CalculateSpecifyTypes), "Calculate")]
		global::Velroren.Production.Engineering.Model.StandardDomain.CalculateSpecifyTypes HeatTransferCoefficientStatus
		{
			// Default is the Calculate member of CalculateSpecifyTypes, named by string.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for HeatTransferMethod in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::Velroren.Production.Engineering.Model.StandardDomain.HeatTransferOption), "InputSingleUValue")]
		global::Velroren.Production.Engineering.Model.StandardDomain.HeatTransferOption HeatTransferMethod
		{
			// Default is the InputSingleUValue member of HeatTransferOption. UCoeff has the
			// Heat_Transfer_Coefficient unit.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for IsGeoSurveyDepthTVD in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(false)]
		bool IsGeoSurveyDepthTVD
		{
			// Defaults to false.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for IsSidetrack in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(false)]
		bool IsSidetrack
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for IsSimple in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(false)]
		bool IsSimple
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for ProductionFluidMeasuredTemperature in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double ProductionFluidMeasuredTemperature
		{
			// Unit is Temperature; the short-tubing variant below has the same unit and NaN
			// default.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for ProductionInjectionTime in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Time")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double ProductionInjectionTime
		{
			// Unit is Time. Defaults to NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for ShortTubingProductionFluidMeasuredTemperature in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double ShortTubingProductionFluidMeasuredTemperature
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for ShowZones in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(false)]
		bool ShowZones
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for Sidetracks in the schema.
		/// </summary>
		global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplBorehole> Sidetracks
		{
			// Holds boreholes of this same interface, and Parent is also an IImplBorehole, so
			// boreholes can nest recursively.
			get;
		}
		
		/// <summary>
		/// There are no comments for UCoeff in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Heat_Transfer_Coefficient")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double UCoeff
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for UseWellHeadAmbientTemperature in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(false)]
		bool UseWellHeadAmbientTemperature
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for WellStrings in the schema.
		/// </summary>
		global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplWellString> WellStrings
		{
			// WellStrings and ZoneLinks are get-only collections.
			get;
		}
		
		/// <summary>
		/// There are no comments for ZoneLinks in the schema.
		/// </summary>
		global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplZoneLink> ZoneLinks
		{
			get;
		}
		
		/// <summary>
		/// There are no comments for Parent in the schema.
		/// </summary>
		IImplBorehole Parent
		{
			// Parent has the same type as the items in Sidetracks.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for Trajectory in the schema.
		/// </summary>
		IImplWellTrajectory Trajectory
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for WellHead in the schema.
		/// </summary>
		IImplWellHead WellHead
		{
			get;
			set;
		}
	}
}
#pragma warning restore 1591
