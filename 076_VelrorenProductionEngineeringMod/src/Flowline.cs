/*
 * Persisted Flowline attributes, exposed as a facade over the IImplFlowline implementation. Each
 * getter reads Impl, and each setter calls Util.WriteAccess before writing. Reference properties
 * convert between facade and implementation objects through FacadeAccessor.Host.Admin. Name-keyed
 * getter and setter dictionaries expose the same attributes under their property names, the names
 * HandleFlowlineChangingEvent switches on. Equality goes through OperatorEqualEqualHelper, hashing
 * uses DurableId, and OnUncache clears the cached survey collection fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Serializable]
	[Description("")]
	[ExcludeFromCodeCoverage]
	public partial class Flowline : Equipment, IHeatTransferAndFlowCorrelations, IHeatTransferOptionsOverridable, IFlowCorrelationOverridable, ICorrosionModel, IDeWaardCorrosionModelOverridable, ITpaCorrosionModelOverridable, IMAOPModelSupport, IFlowline
	{
		/// <summary>
		/// Creation arguments for Flowline
		/// </summary>
		[ExcludeFromCodeCoverage]
		public class FlowlineCreateArgs : ICreateArgs
		{
			private string m_Name;

			public string name
			{
				get
				{
					return m_Name;
				}
				set
				{
					m_Name = value;
				}
			}
		}

		/// <summary>
		/// These four cached collection fields are cleared together in OnUncache.
		/// </summary>
		private IDomainObjectCollection<DetailedGeographicSurvey> DetailedGeographicSurveysField;

		private IDomainObjectCollection<BasicDeviationSurvey> DeviationSurveysField;

		private IDomainObjectCollection<FlowlineGeothermalSurvey> GeoSurveysField;

		private IDomainObjectCollection<SimpleGeographicSurvey> SimpleGeographicSurveysField;

		internal Flowline(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
			: base(accessor, domainObjectImpl)
		{
		}

		/// <summary>
		/// Passes a null accessor to the base, unlike the constructor above.
		/// </summary>
		internal Flowline(IDomainObjectImpl domainObjectImpl)
			: base((IFacadeAccessor)null, domainObjectImpl)
		{
		}

		/// <summary>
		/// Every property below reads and writes through this cast of Implementation.
		/// </summary>
		private IImplFlowline Impl
		{
			get
			{
				return (IImplFlowline)Implementation;
			}
		}

		public static Type InterfaceType
		{
			get
			{
				return typeof(IImplFlowline);
			}
		}

		#region Readonly properties

		/// <summary>
		/// Gets the ambient air temperature.
		/// </summary>
		/// <value>The ambient air temperature.</value>
		[UnitMeasurement("Temperature")]
		[Description("Ambient Air Temperature")]
		[Validator(GreaterThanOrEqualTo = 173.15)]
		[System.ComponentModel.DefaultValue(288.7055556)]
		public double AmbientAirTemperature
		{
			// Validator lower bound 173.15 and default 288.7055556. The same default applies to
			// the water and general ambient temperatures.
			get
			{
				return Impl.AmbientAirTemperature;
			}

			set
			{
				// Every setter here calls Util.WriteAccess before writing to Impl; its return
				// value is not used.
				Util.WriteAccess(this);
				Impl.AmbientAirTemperature = value;
			}
		}

		/// <summary>
		/// Gets the type of the ambient fluid.
		/// </summary>
		/// <value>The type of the ambient fluid.</value>
		[Description("Ambient Fluid Type for calculating UValue")]
		public AmbientFluidType AmbientFluidType
		{
			// A change of this value makes the change handler run ConvertFlowlineType and rebuild
			// both simple-model surveys.
			get
			{
				return Impl.AmbientFluidType;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.AmbientFluidType = value;
			}
		}

		/// <summary>
		/// Gets the ambient temperature.
		/// </summary>
		/// <value>The ambient temperature.</value>
		[UnitMeasurement("Temperature")]
		[Description("Ambient Temperature")]
		[Validator(GreaterThanOrEqualTo = 173.15)]
		[System.ComponentModel.DefaultValue(288.7055556)]
		public double AmbientTemperature
		{
			get
			{
				return Impl.AmbientTemperature;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.AmbientTemperature = value;
			}
		}

		/// <summary>
		/// Gets or sets the ambient temperature input options.
		/// </summary>
		/// <value>The ambient temperature input options.</value>
		[Description("Ambient Temperature Input Options")]
		public AmbientTemperatureOptions AmbientTemperatureOptions
		{
			get
			{
				return Impl.AmbientTemperatureOptions;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.AmbientTemperatureOptions = value;
			}
		}

		/// <summary>
		/// Gets the ambient water temperature.
		/// </summary>
		/// <value>The ambient water temperature.</value>
		[UnitMeasurement("Temperature")]
		[Description("Ambient Water Temperature")]
		[Validator(GreaterThanOrEqualTo = 263.15, LessThanOrEqualTo = 1273.15)]
		[System.ComponentModel.DefaultValue(288.7055556)]
		public double AmbientWaterTemperature
		{
			// Validated between 263.15 and 1273.15. In the simple model it is overwritten by
			// seawater-gradient averages and by temperature copies in ConvertFlowlineType.
			get
			{
				return Impl.AmbientWaterTemperature;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.AmbientWaterTemperature = value;
			}
		}

		/// <summary>
		/// Gets or sets the depth at start.
		/// </summary>
		/// <value>The depth at start.</value>
		[UnitMeasurement("Elevation")]
		[Description("Depth offset for subsea flowline")]
		public double DepthAtStart
		{
			// GetDepthAtStart treats NaN as 0. Water geothermal depths and SetDepth's re-basing of
			// other points both depend on this value.
			get
			{
				return Impl.DepthAtStart;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.DepthAtStart = value;
			}
		}

		/// <summary>
		/// Gets or sets the detailed model description
		/// </summary>
		[Description("Detailed Description")]
		public bool DetailedModel
		{
			// Switching to false makes the change handler derive the simple inputs from the
			// current survey points.
			get
			{
				return Impl.DetailedModel;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.DetailedModel = value;
			}
		}

		[Description("Calculated field for deviation survey")]
		public DistanceType DeviationSurveyCalc
		{
			get
			{
				// UpdateDistanceSimpleInput sets this to measuredDistance.
				return Impl.DeviationSurveyCalc;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.DeviationSurveyCalc = value;
			}
		}

		/// <summary>
		/// Gets or sets the elevation difference.
		/// </summary>
		/// <value>The elevation difference.</value>
		[UnitMeasurement("Elevation")]
		[Description("Elevation Difference")]
		[Validator(GreaterThanOrEqualTo = -6000.0, LessThanOrEqualTo = 6000.0)]
		public double ElevationDifference
		{
			get
			{
				// For a riser, the change handler overwrites this with SeabedDepth plus
				// PlatformHeight. The validator allows -6000 to 6000.
				return Impl.ElevationDifference;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.ElevationDifference = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [enter survey length].
		/// </summary>
		/// <value><c>true</c> if [enter survey length]; otherwise, <c>false</c>.</value>
		[Description("Input and display basic survey segments by length instead of distance")]
		public bool EnterSurveyLength
		{
			get
			{
				// Decides which distance UpdateDependentDistance solves: true solves
				// HorizontalDistance from MeasuredDistance, false the reverse.
				return Impl.EnterSurveyLength;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.EnterSurveyLength = value;
			}
		}

		/// <summary>
		/// Gets the distance index for deviation survey. Its values can be only measured/horizontal distance.
		/// </summary>
		/// <value>The deviation survey index.</value>
		[Description("Distance index for deviation survey")]
		public DistanceType GeothermalSurveyIndex
		{
			get
			{
				// Set to horizontalDistance in Initialize, in the constant air survey and in
				// UpdateDistanceSimpleInput.
				return Impl.GeothermalSurveyIndex;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.GeothermalSurveyIndex = value;
			}
		}

		/// <summary>
		/// Gets or sets the horizontal distance.
		/// </summary>
		/// <value>The horizontal distance.</value>
		[UnitMeasurement("Distance")]
		[Description("Horizontal Distance")]
		[Validator(GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 1000000.0)]
		public double HorizontalDistance
		{
			get
			{
				// Validated from 0 to 1000000.
				return Impl.HorizontalDistance;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.HorizontalDistance = value;
			}
		}

		[Description("Is a downcomer")]
		public bool IsDowncomer
		{
			get
			{
				// Read only for risers, where it decides whether a rising or falling elevation
				// counts as reversed.
				return Impl.IsDowncomer;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.IsDowncomer = value;
			}
		}

		/// <summary>
		/// Gets or sets the flip. Only for flowline
		/// </summary>
		/// <value>The flip.</value>
		[Description("Surveys are input in reverse order")]
		public bool IsFlipped
		{
			get
			{
				// Toggled by FlipGeometry. It swaps ProfileStartItem with ProfileEndItem and
				// reverses GIS directional profiles.
				return Impl.IsFlipped;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.IsFlipped = value;
			}
		}

		/// <summary>
		/// Gets or sets the measured distance.
		/// </summary>
		/// <value>The measured distance.</value>
		[UnitMeasurement("Distance")]
		[Description("Measured Distance")]
		[Validator(GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 1000000.0)]
		public double MeasuredDistance
		{
			get
			{
				// Same range as HorizontalDistance. GenerateDeviationSurvey writes the profile
				// length to Section.Length, not to this property.
				return Impl.MeasuredDistance;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.MeasuredDistance = value;
			}
		}

		/// <summary>
		/// Gets the Null instance of Flowline
		/// </summary>
		public virtual Flowline NullObject
		{
			get
			{
				// Converting a null implementation gives the null facade, which ProfileStartItem
				// and ProfileEndItem return when no end is found.
				return FacadeAccessor.Host.Admin.ToFacade<Flowline>(null);
			}
		}

		/// <summary>
		/// Gets or sets the overriding Flow Correlation.
		/// </summary>
		/// <value>The overriding Flow Correlation.</value>
		[Description("")]
		public FlowCorrelation OverrideCorrelation
		{
			get
			{
				// Converted from the implementation reference on every read.
				return FacadeAccessor.Host.Admin.ToFacade<FlowCorrelation>(Impl.OverrideCorrelation);
			}

			set
			{
				Util.WriteAccess(this);
				Impl.OverrideCorrelation = (IImplFlowCorrelation)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		/// <summary>
		/// Gets or sets the overriding corrosion model input option.
		/// </summary>
		/// <value>The overriding corrosion model input option.</value>
		[Description("")]
		public bool OverrideCorrosion
		{
			get
			{
				// The corrosion override is used only when this is set and the model exists;
				// UseDefaultCorrosionModel is its inverse.
				return Impl.OverrideCorrosion;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.OverrideCorrosion = value;
			}
		}

		/// <summary>
		/// Gets or sets the overriding DeWaard Corrosion Model.
		/// </summary>
		/// <value>The overriding DeWaard Corrosion Model.</value>
		[Description("")]
		public DeWaardCorrosionModel OverrideDeWaardCorrosionModel
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<DeWaardCorrosionModel>(Impl.OverrideDeWaardCorrosionModel);
			}

			set
			{
				Util.WriteAccess(this);
				Impl.OverrideDeWaardCorrosionModel = (IImplDeWaardCorrosionModel)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		/// <summary>
		/// Gets or sets the overriding MAOP input option.
		/// </summary>
		/// <value>The overriding MAOP input option.</value>
		[Description("")]
		public bool OverrideMAOP
		{
			get
			{
				// CopyMAOPOverrideModelFromModel resets this to false after creating the override
				// copy.
				return Impl.OverrideMAOP;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.OverrideMAOP = value;
			}
		}

		/// <summary>
		/// Gets or sets the overriding MAOP model.
		/// </summary>
		/// <value>The overriding MAOP model.</value>
		[Description("")]
		public MAOPModel OverrideMAOPModel
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<MAOPModel>(Impl.OverrideMAOPModel);
			}

			set
			{
				Util.WriteAccess(this);
				Impl.OverrideMAOPModel = (IImplMAOPModel)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		/// <summary>
		/// Gets or sets the overriding TPA Corrosion Model.
		/// </summary>
		/// <value>The overriding TPA Corrosion Model.</value>
		[Description("")]
		public TpaCorrosionModel OverrideTpaCorrosionModel
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<TpaCorrosionModel>(Impl.OverrideTpaCorrosionModel);
			}

			set
			{
				Util.WriteAccess(this);
				Impl.OverrideTpaCorrosionModel = (IImplTpaCorrosionModel)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		/// <summary>
		/// Gets or sets the overriding Heat Transfer Option.
		/// </summary>
		/// <value>The overriding Heat Transfer Option.</value>
		[Description("")]
		public HeatTransferOptions OverrideTransferOptions
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<HeatTransferOptions>(Impl.OverrideTransferOptions);
			}

			set
			{
				Util.WriteAccess(this);
				Impl.OverrideTransferOptions = (IImplHeatTransferOptions)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		/// <summary>
		/// Gets or sets the platform height.
		/// </summary>
		/// <value>The platform height.</value>
		[UnitMeasurement("Elevation")]
		[Description("Platform Height")]
		[Validator(GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 500.0)]
		public double PlatformHeight
		{
			get
			{
				// Riser input, validated from 0 to 500, and added to SeabedDepth to give
				// ElevationDifference.
				return Impl.PlatformHeight;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.PlatformHeight = value;
			}
		}

		/// <summary>
		/// Gets or sets the seabed depth.
		/// </summary>
		/// <value>The seabed depth.</value>
		[UnitMeasurement("Elevation")]
		[Description("Seabed Depth")]
		[Validator(GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 10000.0)]
		public double SeabedDepth
		{
			get
			{
				// Riser input, validated from 0 to 10000. It is the vertical extent of the
				// generated riser profile.
				return Impl.SeabedDepth;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.SeabedDepth = value;
			}
		}

		/// <summary>
		/// Gets or sets the section/pipe section.
		/// </summary>
		/// <value>The section.</value>
		[Description("")]
		public Pipe Section
		{
			get
			{
				// Initialize creates the Pipe and sets its ParentFlowline. The pipe's length and
				// heat transfer values are written from the survey code.
				return FacadeAccessor.Host.Admin.ToFacade<Pipe>(Impl.Section);
			}

			set
			{
				Util.WriteAccess(this);
				Impl.Section = (IImplPipe)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		[Description("Show As Riser")]
		public bool ShowAsRiser
		{
			get
			{
				// Chooses between the riser and the flowline paths for surveys, distances and
				// temperatures.
				return Impl.ShowAsRiser;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.ShowAsRiser = value;
			}
		}

		/// <summary>
		/// Gets the surface temperature
		/// </summary>
		[Description("Temperature at water surface")]
		public bool SurfaceTemperature
		{
			get
			{
				return Impl.SurfaceTemperature;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.SurfaceTemperature = value;
			}
		}

		/// <summary>
		/// Gets or sets the undulation rate.
		/// </summary>
		/// <value>The undulation rate.</value>
		[Description("Undulation Rate (/1000)")]
		[Validator(GreaterThanOrEqualTo = 0.0, LessThan = 1000.0)]
		[System.ComponentModel.DefaultValue(10)]
		public double UndulationRate
		{
			// Validator allows 0 up to but not including 1000; the default 10 matches Initialize.
			// The profile raises each odd point by this rate per 1000 of segment length.
			get
			{
				return Impl.UndulationRate;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.UndulationRate = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [use depth].
		/// </summary>
		/// <value><c>true</c> if [use depth]; otherwise, <c>false</c>.</value>
		[Description("Indicates that survey vertical distance represents depth")]
		public bool UseDepth
		{
			get
			{
				// Set for subsea flowlines by ConvertFlowlineType and by the DetailedModel change.
				return Impl.UseDepth;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.UseDepth = value;
			}
		}

		/// <summary>
		/// Gets or sets the use environment data
		/// </summary>
		/// <value>If set to <c>true</c> [use use environment data].</value>
		[Description("Use environmental data")]
		public bool UseEnvironmentalData
		{
			get
			{
				return Impl.UseEnvironmentalData;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.UseEnvironmentalData = value;
			}
		}

		/// <summary>
		/// Gets or sets the using GIS data.
		/// </summary>
		/// <value><c>true</c> if using GIS data; otherwise, <c>false</c>.</value>
		[Description("Use GIS Data")]
		public bool UseGISData
		{
			get
			{
				// Replaces DeviationSurveys with SimpleGeographicSurveys for non-risers.
				// UpdateDistanceSimpleInput clears it.
				return Impl.UseGISData;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.UseGISData = value;
			}
		}

		/// <summary>
		/// Gets or sets the use global settings data
		/// </summary>
		/// <value>If set to <c>true</c> [use global settings data].</value>
		[Description("Use global settings data")]
		public bool UseGlobalSettings
		{
			get
			{
				return Impl.UseGlobalSettings;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.UseGlobalSettings = value;
			}
		}

		/// <summary>
		/// Gets or sets the water interpolation method.
		/// </summary>
		/// <value>The water interpolation method.</value>
		[Description("Water Temperature/Velocity Interpolation Method")]
		public WaterInterpolationMethod WaterInterpolationMethod
		{
			get
			{
				return Impl.WaterInterpolationMethod;
			}

			set
			{
				Util.WriteAccess(this);
				Impl.WaterInterpolationMethod = value;
			}
		}

		#endregion

		#region Operator overloading

		public static bool operator !=(Flowline flowline1, Flowline flowline2)
		{
			// Defined through == so the two operators always agree.
			return !(flowline1 == flowline2);
		}

		public static bool operator ==(Flowline flowline1, Flowline flowline2)
		{
			return OperatorEqualEqualHelper(flowline1, flowline2);
		}

		#endregion

		#region ODT generated code

		/// <summary>
		/// Maps each attribute name to a getter. The empty-string key for DurableId is added only
		/// when absent, since Add throws on a duplicate key; the base class adds its own entries
		/// afterwards.
		/// </summary>
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			dict.Add("ShowAsRiser", (me) => ((Flowline)me).ShowAsRiser);
			dict.Add("DetailedModel", (me) => ((Flowline)me).DetailedModel);
			dict.Add("UseGISData", (me) => ((Flowline)me).UseGISData);
			dict.Add("UndulationRate", (me) => ((Flowline)me).UndulationRate);
			dict.Add("EnterSurveyLength", (me) => ((Flowline)me).EnterSurveyLength);
			dict.Add("MeasuredDistance", (me) => ((Flowline)me).MeasuredDistance);
			dict.Add("HorizontalDistance", (me) => ((Flowline)me).HorizontalDistance);
			dict.Add("ElevationDifference", (me) => ((Flowline)me).ElevationDifference);
			dict.Add("SeabedDepth", (me) => ((Flowline)me).SeabedDepth);
			dict.Add("PlatformHeight", (me) => ((Flowline)me).PlatformHeight);
			dict.Add("AmbientTemperature", (me) => ((Flowline)me).AmbientTemperature);
			dict.Add("AmbientAirTemperature", (me) => ((Flowline)me).AmbientAirTemperature);
			dict.Add("AmbientWaterTemperature", (me) => ((Flowline)me).AmbientWaterTemperature);
			dict.Add("AmbientTemperatureOptions", (me) => ((Flowline)me).AmbientTemperatureOptions);
			dict.Add("AmbientFluidType", (me) => ((Flowline)me).AmbientFluidType);
			dict.Add("WaterInterpolationMethod", (me) => ((Flowline)me).WaterInterpolationMethod);
			dict.Add("DeviationSurveyCalc", (me) => ((Flowline)me).DeviationSurveyCalc);
			dict.Add("IsFlipped", (me) => ((Flowline)me).IsFlipped);
			dict.Add("GeothermalSurveyIndex", (me) => ((Flowline)me).GeothermalSurveyIndex);
			dict.Add("UseGlobalSettings", (me) => ((Flowline)me).UseGlobalSettings);
			dict.Add("IsDowncomer", (me) => ((Flowline)me).IsDowncomer);
			dict.Add("UseEnvironmentalData", (me) => ((Flowline)me).UseEnvironmentalData);
			dict.Add("SurfaceTemperature", (me) => ((Flowline)me).SurfaceTemperature);
			dict.Add("DepthAtStart", (me) => ((Flowline)me).DepthAtStart);
			dict.Add("UseDepth", (me) => ((Flowline)me).UseDepth);
			dict.Add("OverrideCorrosion", (me) => ((Flowline)me).OverrideCorrosion);
			dict.Add("OverrideMAOP", (me) => ((Flowline)me).OverrideMAOP);
			dict.Add("Section", (me) => ((Flowline)me).Section);
			dict.Add("OverrideCorrelation", (me) => ((Flowline)me).OverrideCorrelation);
			dict.Add("OverrideTransferOptions", (me) => ((Flowline)me).OverrideTransferOptions);
			dict.Add("OverrideTpaCorrosionModel", (me) => ((Flowline)me).OverrideTpaCorrosionModel);
			dict.Add("OverrideDeWaardCorrosionModel", (me) => ((Flowline)me).OverrideDeWaardCorrosionModel);
			dict.Add("OverrideMAOPModel", (me) => ((Flowline)me).OverrideMAOPModel);
			dict.Add("DeviationSurveys", (me) => ((Flowline)me).DeviationSurveys);
			dict.Add("SimpleGeographicSurveys", (me) => ((Flowline)me).SimpleGeographicSurveys);
			dict.Add("DetailedGeographicSurveys", (me) => ((Flowline)me).DetailedGeographicSurveys);
			dict.Add("GeoSurveys", (me) => ((Flowline)me).GeoSurveys);
			if(!dict.ContainsKey(string.Empty))
			{
				dict.Add(string.Empty, (me) => (((OdtDomainObjectBase)me).DurableId));
			}
			base.GetAttributeValue(dict);
		}

		/// <summary>
		/// Drops the cached collection fields after the base class uncaches.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
            DeviationSurveysField = null;
            SimpleGeographicSurveysField = null;
            DetailedGeographicSurveysField = null;
            GeoSurveysField = null;
        }

		/// <summary>
		/// Uses the indexer, so existing entries are overwritten rather than rejected. Each cast
		/// unboxes the value to the property's type, so a value of the wrong type throws. The four
		/// survey collections have getters but no setters here.
		/// </summary>
		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			dict["ShowAsRiser"] = (me, value) => ((Flowline)me).ShowAsRiser = (bool)value;
			dict["DetailedModel"] = (me, value) => ((Flowline)me).DetailedModel = (bool)value;
			dict["UseGISData"] = (me, value) => ((Flowline)me).UseGISData = (bool)value;
			dict["UndulationRate"] = (me, value) => ((Flowline)me).UndulationRate = (double)value;
			dict["EnterSurveyLength"] = (me, value) => ((Flowline)me).EnterSurveyLength = (bool)value;
			dict["MeasuredDistance"] = (me, value) => ((Flowline)me).MeasuredDistance = (double)value;
			dict["HorizontalDistance"] = (me, value) => ((Flowline)me).HorizontalDistance = (double)value;
			dict["ElevationDifference"] = (me, value) => ((Flowline)me).ElevationDifference = (double)value;
			dict["SeabedDepth"] = (me, value) => ((Flowline)me).SeabedDepth = (double)value;
			dict["PlatformHeight"] = (me, value) => ((Flowline)me).PlatformHeight = (double)value;
			dict["AmbientTemperature"] = (me, value) => ((Flowline)me).AmbientTemperature = (double)value;
			dict["AmbientAirTemperature"] = (me, value) => ((Flowline)me).AmbientAirTemperature = (double)value;
			dict["AmbientWaterTemperature"] = (me, value) => ((Flowline)me).AmbientWaterTemperature = (double)value;
			dict["AmbientTemperatureOptions"] = (me, value) => ((Flowline)me).AmbientTemperatureOptions = (AmbientTemperatureOptions)value;
			dict["AmbientFluidType"] = (me, value) => ((Flowline)me).AmbientFluidType = (AmbientFluidType)value;
			dict["WaterInterpolationMethod"] = (me, value) => ((Flowline)me).WaterInterpolationMethod = (WaterInterpolationMethod)value;
			dict["DeviationSurveyCalc"] = (me, value) => ((Flowline)me).DeviationSurveyCalc = (DistanceType)value;
			dict["IsFlipped"] = (me, value) => ((Flowline)me).IsFlipped = (bool)value;
			dict["GeothermalSurveyIndex"] = (me, value) => ((Flowline)me).GeothermalSurveyIndex = (DistanceType)value;
			dict["UseGlobalSettings"] = (me, value) => ((Flowline)me).UseGlobalSettings = (bool)value;
			dict["IsDowncomer"] = (me, value) => ((Flowline)me).IsDowncomer = (bool)value;
			dict["UseEnvironmentalData"] = (me, value) => ((Flowline)me).UseEnvironmentalData = (bool)value;
			dict["SurfaceTemperature"] = (me, value) => ((Flowline)me).SurfaceTemperature = (bool)value;
			dict["DepthAtStart"] = (me, value) => ((Flowline)me).DepthAtStart = (double)value;
			dict["UseDepth"] = (me, value) => ((Flowline)me).UseDepth = (bool)value;
			dict["OverrideCorrosion"] = (me, value) => ((Flowline)me).OverrideCorrosion = (bool)value;
			dict["OverrideMAOP"] = (me, value) => ((Flowline)me).OverrideMAOP = (bool)value;
			dict["Section"] = (me, value) => ((Flowline)me).Section = (Pipe)value;
			dict["OverrideCorrelation"] = (me, value) => ((Flowline)me).OverrideCorrelation = (FlowCorrelation)value;
			dict["OverrideTransferOptions"] = (me, value) => ((Flowline)me).OverrideTransferOptions = (HeatTransferOptions)value;
			dict["OverrideTpaCorrosionModel"] = (me, value) => ((Flowline)me).OverrideTpaCorrosionModel = (TpaCorrosionModel)value;
			dict["OverrideDeWaardCorrosionModel"] = (me, value) => ((Flowline)me).OverrideDeWaardCorrosionModel = (DeWaardCorrosionModel)value;
			dict["OverrideMAOPModel"] = (me, value) => ((Flowline)me).OverrideMAOPModel = (MAOPModel)value;
			base.SetAttributeValue(dict);
		}

		/// <summary>
		/// A non-null object of another type is unequal; null and Flowline values go through the ==
		/// operator.
		/// </summary>
		public override bool Equals(object o)
		{
			Flowline x = o as Flowline;
			if (o != null && x == null) return false;
			return (this == x);
		}

		public override int GetHashCode()
		{
			// Hashes on DurableId.
			return DurableId.GetHashCode();
		}

		private IDomainObjectCollection<IImplDetailedGeographicSurvey> GetDetailedGeographicSurveysImpl()
		{
			return Impl.DetailedGeographicSurveys;
		}

		private IDomainObjectCollection<IImplBasicDeviationSurvey> GetDeviationSurveysImpl()
		{
			return Impl.DeviationSurveys;
		}

		private IDomainObjectCollection<IImplFlowlineGeothermalSurvey> GetGeoSurveysImpl()
		{
			return Impl.GeoSurveys;
		}

		private IDomainObjectCollection<IImplSimpleGeographicSurvey> GetSimpleGeographicSurveysImpl()
		{
			return Impl.SimpleGeographicSurveys;
		}
		#endregion
	}
}
