/*
 * Wraps a stored boundary condition, meaning pressure, temperature, flow rates, fluid ratios and
 * equipment settings tied to one node of an operation, and reads and writes every value through an
 * implementation object that every property getter and setter uses. Setters call Util.WriteAccess
 * before storing, and reference properties convert between facade and implementation objects
 * through FacadeAccessor.Host.Admin. Initialize subscribes ValidityReset to Changed, so later
 * edits to a perforation's pair in a well optimizer run can stamp LastChanged on the pair of that
 * perforation's well head. Derived members classify the node, pick the active flow rate, choose
 * the boundary specification and copy values onto a Source. String-keyed getter and setter tables
 * expose the same attributes by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region HANDWRITTEN CODE SECTION (imports) **DO NOT DIRECTLY EDIT THIS COMMENT!**

	using System;
	using System.Collections.Generic;
	using JetBrains.Annotations;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	#endregion HANDWRITTEN CODE SECTION

	[Serializable()]
	[Description("")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class BoundaryPair : NamedItem, IBoundaryPairExtension, IBoundaryPair, IFluidRatios
	{
		#region HANDWRITTEN CODE SECTION (Initialize) **DO NOT DIRECTLY EDIT THIS COMMENT!**

		/// <inheritdoc />
		public override void Initialize(bool isCreate, bool isClone)
		{
			// The base runs first, before the handler is attached and defaults are set.
			base.Initialize(isCreate, isClone);
			// Attached on every Initialize call, creates and clones alike, so every instance
			// reacts to its own Changed events.
			Changed += ValidityReset;
			// Only new objects get the Production default; a clone keeps whatever direction it was
			// given.
			if (isCreate)
			{
				FlowDirectionType = FlowDirectionType.Production;
			}
		}

		// This change function handles the corner case where participation changes the activity status of boundary pairs because of wells in a surface network. Participation changes may not set LastChanged for ALL boundary pair operations. this means the WO operation may not be marked out of date. This change handler intercepts changes to boundary pair that change LastChanged. PaP Participation changes WILL set LastChanged.
		// This change function is managed by the PwiAsNeeded feature flag.
		private void ValidityReset(object sender, DomainObjectChangeEventArgs c)
		{
			// With the PwiAsNeeded flag off, the handler does nothing at all.
			if (!Model.PwiAsNeededFeature)
			{
				// This code exists purely to enable PWI bypass optimization. If this is enabled, then don't run this onChanged behavior.
				return;
			}

			// A BP change is never triggered uniquely by a LastChanged change. If only LastChanged is changed, this indicates that its an internal PaP update for participation and doesn't require any change to this BP. Otherwise, this BP hasn't been successfully labeled as up to date.
			if (c.PropertyNames.Contains(nameof(LastChanged)))
			{
				// Any change that reports LastChanged among its properties stops here; this also
				// covers the write made below to the well's pair, so that write cannot trigger the
				// same chain again.
				return;
			}

			// Only several operations get impacted by this scenario.
			if (!(this.Operation is WellOptimizerOperation))
				return;

			// Test if this boundary pair is attached to a perforation object
			if (!(this.BoundaryNode is Perforation perforation))
				return;

			// An unset flow path doesn't need well group participation, so likely doesn't need factored into the pwi-as-needed optimization.
			if (perforation.WellString == null || perforation.WellString.Borehole == null || perforation.WellString.Borehole.WellHead == null)
				return;

			// Find the well. the LastChanged for the BP to be set is for that well's BP.
			WellHead well = perforation.WellString.Borehole.WellHead;
			// Finds the well head's pair by DurableId rather than by reference; if several match,
			// only the first is stamped, and if none matches nothing happens.
			BoundaryPair wellBc = Operation.BoundaryConditions.FirstOrDefault(bc => bc.BoundaryNode.DurableId == well.DurableId);
			if (wellBc == null)
				return;

			// Perform the change.
			wellBc.InsideTransaction(t =>
			{
				// Stamps the current UTC time; the write runs inside InsideTransaction on the
				// well's pair, not on this one.
				wellBc.LastChanged = DateTime.UtcNow;
			});
		}

		#endregion HANDWRITTEN CODE SECTION
		#region HANDWRITTEN CODE SECTION (own definitions) **DO NOT DIRECTLY EDIT THIS COMMENT!**

		/// <summary>
		/// Boundary condition type
		/// </summary>
		public enum BoundaryNodeType
		{
			/// <summary>None of the valid boundary types</summary>
			None = 0,
			/// <summary>Perforation</summary>
			Perforation,
			/// <summary>Well stream</summary>
			WellStream,
			/// <summary>Well head</summary>
			WellHead,
			/// <summary>Zone</summary>
			Zone,
			/// <summary>Source</summary>
			Source,
			/// <summary>Sink</summary>
			Sink,
			/// <summary>Injector</summary>
			Injector
		}

		/// <summary>
		/// Boundary condition type
		/// </summary>
		public BoundaryNodeType BoundaryType
		{
			// Classifies the pair by the runtime type of BoundaryNode; the first matching case
			// wins, so the case order decides when a node matches more than one type.
			get
			{
				switch (BoundaryNode)
				{
					// The discard pattern checks only the type; a null BoundaryNode matches none
					// of these cases and falls to default.
					case Perforation _:
						return BoundaryNodeType.Perforation;
					case Sink _:
						return BoundaryNodeType.Sink;
					case Source _:
						return BoundaryNodeType.Source;
					case Injector _:
						return BoundaryNodeType.Injector;
					case Zone _:
						return BoundaryNodeType.Zone;
					// Reached for a null node or any other node type. This getter never returns
					// WellHead; a well head node gives WellStream or None, depending on
					// WellStreamNode.
					default:
						// WellStream needs a WellStreamNode that belongs to a network; otherwise
						// the result is None.
						if (WellStreamNode != null && WellStreamNode.Network != null)
						{
							return BoundaryNodeType.WellStream;
						}
						return BoundaryNodeType.None;
				}
			}
		}

		/// <summary>
		/// Indicates if boundary pair is well stream node
		/// </summary>
		public bool IsWellStreamNode
		{
			// True only when WellStreamNode is set and has no Network. This is the opposite
			// Network test from the WellStream case in BoundaryType, so the two never agree on the
			// same pair.
			get
			{
				if (WellStreamNode == null)
				{
					return false;
				}

				if (WellStreamNode.Network != null)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Gets flowrate based on the flowrate type
		/// </summary>
		public double FlowRate
		{
			// Returns the rate that FlowRateType selects; any value other than the three listed
			// throws ArgumentOutOfRangeException. GetBoundaryCondition handles the same case by
			// treating the rate as NaN instead.
			get
			{
				switch (FlowRateType)
				{
					case FlowRateType.LiquidFlowRate:
						return LiquidFlowRate;
					case FlowRateType.GasFlowRate:
						return GasFlowRate;
					case FlowRateType.MassFlowRate:
						return MassFlowRate;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// Determines if this boundary pair is a completion node
		/// </summary>
		public bool IsCompletionNode => BoundaryNode is Perforation;

		/// <summary>
		/// Determines if this boundary pair is a distributed completion node
		/// </summary>
		public bool IsDistributedCompletionNode
		{
			// Null-safe: anything other than a Perforation, including null, gives false before
			// IsDistributedCompletion is called.
			get
			{
				var perforation = BoundaryNode as Perforation;

				return perforation != null && perforation.IsDistributedCompletion();
			}
		}

		/// <inheritdoc />
		public override ChasingTechnique GetChasingTechnique(string propertyName, object cloningContext)
		{
			// Uses the static rule table at the bottom of the class; only Operation and
			// BoundaryNode have entries, and the final argument is passed as null.
			return GetChasingTechniqueFromRules(propertyName, cloningContext, _chasingTechniqueRelatedTransferRules, null);
		}

		/// <summary>
		/// Specifies whether all fluid ratios are <see cref="Double.NaN"/>
		/// </summary>
		public bool IsEmpty()
		{
			// NaN marks an unset value. Pressure and temperature are tested along with GOR, GLR,
			// GWR, WGR and water cut, and all seven must be NaN. OGR and LGR are not checked.
			return double.IsNaN(Pressure) &&
				   double.IsNaN(Temperature) &&
				   double.IsNaN(GOR) &&
				   double.IsNaN(GLR) &&
				   double.IsNaN(GWR) &&
				   double.IsNaN(WGR) &&
				   double.IsNaN(WaterCut);
		}

		/// <summary>
		/// If BC that is configured at location is Downhole, returns associated zone
		/// </summary>
		public Zone LinkedZone
		{
			// Returns a zone only for a FluidLink whose Location is a DownholeLocation; every
			// other node, including null, gives null.
			get
			{
				if (BoundaryNode is FluidLink fluidLink)
				{
					//decouple location check from zone check
					if (fluidLink.Location != null && fluidLink.Location is DownholeLocation)
					{
						return fluidLink.GetAssociatedZone();
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Returns boundary condition
		/// </summary>
		public BoundarySpec GetBoundaryCondition()
		{
			// A PQ curve overrides everything, so pressure and rates are not consulted.
			if (UsePQCurve)
			{
				return BoundarySpec.conditionCurve;
			}

			// Starts as NaN so that a FlowRateType outside the three cases counts as no rate
			// specified, without throwing.
			double flowRate = double.NaN;
			switch (FlowRateType)
			{
				case FlowRateType.GasFlowRate:
					flowRate = GasFlowRate;
					break;
				case FlowRateType.LiquidFlowRate:
					flowRate = LiquidFlowRate;
					break;
				case FlowRateType.MassFlowRate:
					flowRate = MassFlowRate;
					break;
			}
			// For example, with FlowRateType GasFlowRate, GasFlowRate 500 and Pressure NaN, the
			// result is conditionFlowrate. With Pressure 200 and GasFlowRate NaN, it is
			// conditionPressure. With both set, it is conditionPressureFlowrate. With neither set,
			// it is conditionNone.
			bool flowratespecified = !double.IsNaN(flowRate);
			// Pressure is checked first, so a pressure together with a rate gives the combined
			// spec rather than either one alone.
			if (!double.IsNaN(Pressure))
			{
				if (!flowratespecified)
				{
					return BoundarySpec.conditionPressure;//conditionPressure
				}
				return BoundarySpec.conditionPressureFlowrate;//conditionPressureFlowrate
			}
			if (!flowratespecified)
				return BoundarySpec.conditionNone;
			return BoundarySpec.conditionFlowrate;
		}

		/// <summary>
		/// Update given source with values from boundary condition
		/// </summary>
		public void UpdateSourceFromBoundaryCondition(Source source)
		{
			// Copies all three rates regardless of type; SelectedRateType tells the source which
			// one applies.
			source.IsActive = IsActive;
			source.UsePQCurve = UsePQCurve;
			source.Pressure = Pressure;
			source.Temperature = Temperature;
			source.GasFlowRate = GasFlowRate;
			source.LiquidFlowRate = LiquidFlowRate;
			source.MassFlowRate = MassFlowRate;
			source.SelectedRateType = FlowRateType;

			// The fluid override runs after the plain values are copied and can return without
			// changes; see UpdateModelFluid for when that happens.
			UpdateModelFluid(source);
		}

		/// <summary>
		/// Update a source in a fine grained fashion unlike <see cref="UpdateSourceFromBoundaryCondition(Source)"/>
		/// sets only the fluid
		/// used by web models
		/// </summary>
		public void   UpdateModelFluid(IOverrideFluidSource overrideFluidSource)
		{
			// The write lock is taken before any early return, so the source is locked even when
			// no ratios are set. The explicit cast throws InvalidCastException if the argument is
			// not an IDomainObject.
			DataHelper.LockForWrite((IDomainObject)overrideFluidSource);
			var operation = Operation;
			// Without an operation, or without a model on that operation below, there is no way to
			// look up a fluid, so the source is left as it is.
			if (operation == null)
				return;
			var model = operation.Model;
			if (model == null)
				return;
			// The source resolves its own fluid against the model; a null result means no override
			// is made.
			var fluid = overrideFluidSource.GetAssociatedFluid(model);

			// Phase ratios are overridden only when the operation uses them and a fluid exists.
			var createFluidPhaseRatios = operation.UsePhaseRatio && fluid != null;
			if (!createFluidPhaseRatios)
				return;
			// The ratio object is built from this pair, which provides the fluid ratio values.
			var phaseRatios = new FluidPhaseRatios(this);
			overrideFluidSource.SetOverridePhaseRatios(phaseRatios);
		}
		#endregion HANDWRITTEN CODE SECTION
		#region GENERATED CODE SECTION (class implementation) **DO NOT DIRECTLY EDIT THIS COMMENT!**

		/// <summary>
		/// Passes a null accessor to the base; the second constructor supplies one explicitly.
		/// </summary>
		internal BoundaryPair(IDomainObjectImpl domainObjectImpl)
				: base(null, domainObjectImpl)
		{
		}

		internal BoundaryPair(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
				: base(accessor, domainObjectImpl)
		{
		}

		/// <summary>
		/// Every attribute getter and setter goes through this cast of Implementation. If the
		/// implementation does not support IImplBoundaryPair, any access throws
		/// InvalidCastException.
		/// </summary>
		private IImplBoundaryPair Me
		{
			get { return (IImplBoundaryPair) Implementation; }
		}

		/// <summary>
		/// Exposes the implementation interface type statically, so callers can resolve it without
		/// an instance.
		/// </summary>
		public static Type InterfaceType
		{
			get
			{
				return typeof(IImplBoundaryPair);
			}
		}


		#region Attributes


		[UnitMeasurement("Choke_Size")]
		[Description("Bean Size")]
		public double BeanSize
		{
			get { return Me.BeanSize;}
			set
			{
				// Every setter in this region calls WriteAccess before it stores the value.
				Util.WriteAccess(this);
				Me.BeanSize = value; 
			}
		}

		[Description("")]
		public NamedItem BoundaryNode
		{
			// Reference properties store implementation objects and wrap them back into facades on
			// each read.
			get { return FacadeAccessor.Host.Admin.ToFacade<NamedItem>(Me.BoundaryNode);}
			set
			{
				Util.WriteAccess(this);
				// The facade is converted to its implementation, and the result is cast, before it
				// is stored.
				Me.BoundaryNode = (IImplNamedItem) FacadeAccessor.Host.Admin.ToImpl(value); 
			}
		}

		[UnitMeasurement("Pressure")]
		[Description("")]
		public double CasingHeadPressure
		{
			get { return Me.CasingHeadPressure;}
			set
			{
				Util.WriteAccess(this);
				Me.CasingHeadPressure = value; 
			}
		}

		[Description("Completion name if boundary node is a perforation")]
		public string CompletionName
		{
			get { return Me.CompletionName;}
			set
			{
				Util.WriteAccess(this);
				Me.CompletionName = value; 
			}
		}

		[UnitMeasurement("Frequency")]
		[Description("Operating Frequency")]
		public double ESPOperatingFrequency
		{
			get { return Me.ESPOperatingFrequency;}
			set
			{
				Util.WriteAccess(this);
				Me.ESPOperatingFrequency = value; 
			}
		}

		[Description("")]
		public FlowDirectionType FlowDirectionType
		{
			get { return Me.FlowDirectionType;}
			set
			{
				Util.WriteAccess(this);
				Me.FlowDirectionType = value; 
			}
		}

		[Description("Flowrate type")]
		public FlowRateType FlowRateType
		{
			get { return Me.FlowRateType;}
			set
			{
				Util.WriteAccess(this);
				Me.FlowRateType = value; 
			}
		}

		[UnitMeasurement("Gas_Flowrate")]
		[Description("")]
		public double GasFlowRate
		{
			get { return Me.GasFlowRate;}
			set
			{
				Util.WriteAccess(this);
				Me.GasFlowRate = value; 
			}
		}

		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		[Description("")]
		public double GLR
		{
			get { return Me.GLR;}
			set
			{
				Util.WriteAccess(this);
				Me.GLR = value; 
			}
		}

		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		[Description("")]
		public double GOR
		{
			get { return Me.GOR;}
			set
			{
				Util.WriteAccess(this);
				Me.GOR = value; 
			}
		}

		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		[Description("")]
		public double GWR
		{
			get { return Me.GWR;}
			set
			{
				Util.WriteAccess(this);
				Me.GWR = value; 
			}
		}

		[UnitMeasurement("Gas_Flowrate")]
		[Description("")]
		public double InjectionRate
		{
			get { return Me.InjectionRate;}
			set
			{
				Util.WriteAccess(this);
				Me.InjectionRate = value; 
			}
		}

		[Description("is it the bottom perforation")]
		public bool IsBottomCompletion
		{
			get { return Me.IsBottomCompletion;}
			set
			{
				Util.WriteAccess(this);
				Me.IsBottomCompletion = value; 
			}
		}

		[Description("")]
		public bool IsSurfaceCondition
		{
			get { return Me.IsSurfaceCondition;}
			set
			{
				Util.WriteAccess(this);
				Me.IsSurfaceCondition = value; 
			}
		}

		[Description("")]
		public DateTime LastChanged
		{
			// Read by ValidityReset on the well head's pair and stamped there with
			// DateTime.UtcNow.
			get { return Me.LastChanged;}
			set
			{
				Util.WriteAccess(this);
				Me.LastChanged = value; 
			}
		}

		[UnitMeasurement("Liquid_To_Gas_Ratio")]
		[Description("")]
		public double LGR
		{
			get { return Me.LGR;}
			set
			{
				Util.WriteAccess(this);
				Me.LGR = value; 
			}
		}

		[UnitMeasurement("Liquid_Flowrate")]
		[Description("")]
		public double LiquidFlowRate
		{
			get { return Me.LiquidFlowRate;}
			set
			{
				Util.WriteAccess(this);
				Me.LiquidFlowRate = value; 
			}
		}

		[UnitMeasurement("True_Vertical_Depth")]
		[Description("")]
		public double LiquidLevel
		{
			get { return Me.LiquidLevel;}
			set
			{
				Util.WriteAccess(this);
				Me.LiquidLevel = value; 
			}
		}

		[UnitMeasurement("Mass_Flowrate")]
		[Description("")]
		public double MassFlowRate
		{
			get { return Me.MassFlowRate;}
			set
			{
				Util.WriteAccess(this);
				Me.MassFlowRate = value; 
			}
		}

		public virtual BoundaryPair NullObject
		{
			// Asks the host for the facade that stands for a null implementation.
			get { return FacadeAccessor.Host.Admin.ToFacade<BoundaryPair>(null);}
		}

		[UnitMeasurement("Liquid_To_Gas_Ratio")]
		[Description("")]
		public double OGR
		{
			get { return Me.OGR;}
			set
			{
				Util.WriteAccess(this);
				Me.OGR = value; 
			}
		}

		[Description("")]
		public Operation Operation
		{
			get { return FacadeAccessor.Host.Admin.ToFacade<Operation>(Me.Operation);}
			set
			{
				Util.WriteAccess(this);
				Me.Operation = (IImplOperation) FacadeAccessor.Host.Admin.ToImpl(value); 
			}
		}

		[UnitMeasurement("Motor_Speed")]
		[Description("Operating Speed")]
		public double PCPOperatingSpeed
		{
			get { return Me.PCPOperatingSpeed;}
			set
			{
				Util.WriteAccess(this);
				Me.PCPOperatingSpeed = value; 
			}
		}

		[UnitMeasurement("Pressure")]
		[Description("")]
		public double Pressure
		{
			get { return Me.Pressure;}
			set
			{
				Util.WriteAccess(this);
				Me.Pressure = value; 
			}
		}

		[UnitMeasurement("Temperature")]
		[Description("")]
		public double Temperature
		{
			get { return Me.Temperature;}
			set
			{
				Util.WriteAccess(this);
				Me.Temperature = value; 
			}
		}

		[Description("")]
		public GasOilRatioType UseGasRatio
		{
			get { return Me.UseGasRatio;}
			set
			{
				Util.WriteAccess(this);
				Me.UseGasRatio = value; 
			}
		}

		[Description("Use PQ Curve")]
		public bool UsePQCurve
		{
			get { return Me.UsePQCurve;}
			set
			{
				Util.WriteAccess(this);
				Me.UsePQCurve = value; 
			}
		}

		[Description("")]
		public GasWaterRatioType UseWaterRatio
		{
			get { return Me.UseWaterRatio;}
			set
			{
				Util.WriteAccess(this);
				Me.UseWaterRatio = value; 
			}
		}

		[UnitMeasurement("Water_Cut")]
		[Description("")]
		public double WaterCut
		{
			get { return Me.WaterCut;}
			set
			{
				Util.WriteAccess(this);
				Me.WaterCut = value; 
			}
		}

		[Description("")]
		public Source WellStreamNode
		{
			get { return FacadeAccessor.Host.Admin.ToFacade<Source>(Me.WellStreamNode);}
			set
			{
				Util.WriteAccess(this);
				Me.WellStreamNode = (IImplSource) FacadeAccessor.Host.Admin.ToImpl(value); 
			}
		}

		[UnitMeasurement("Liquid_To_Gas_Ratio")]
		[Description("")]
		public double WGR
		{
			get { return Me.WGR;}
			set
			{
				Util.WriteAccess(this);
				Me.WGR = value; 
			}
		}

		#endregion

		#region Operators

		public static bool operator !=(BoundaryPair boundaryPair1, BoundaryPair boundaryPair2)
		{
			// Defined as the negation of ==, so both operators always agree.
			return !(boundaryPair1 == boundaryPair2);
		}

		public static bool operator ==(BoundaryPair boundaryPair1, BoundaryPair boundaryPair2)
		{
			// Equality comes from the shared helper; Equals below relies on this operator.
			return OperatorEqualEqualHelper<BoundaryPair>(boundaryPair1, boundaryPair2);
		}

		#endregion

		#region Abstract class implementations

		/// <summary>
		/// Maps external attribute names, some different from the property names, to getters.
		/// Dictionary.Add throws on a duplicate key, so each name may appear only once across this
		/// class and its base.
		/// </summary>
		protected override void GetAttributeValue(IDictionary<string, Getter> dict)
		{
			dict.Add("Use_P_Q_Curve",  me => (me as BoundaryPair).UsePQCurve);
			dict.Add("Use_Gas_Ratio",  me => (me as BoundaryPair).UseGasRatio);
			dict.Add("Use_Water_Ratio",  me => (me as BoundaryPair).UseWaterRatio);
			dict.Add("Is_Surface_Condition",  me => (me as BoundaryPair).IsSurfaceCondition);
			dict.Add("Temperature",  me => (me as BoundaryPair).Temperature);
			dict.Add("Pressure",  me => (me as BoundaryPair).Pressure);
			dict.Add("Gas_Flowrate",  me => (me as BoundaryPair).GasFlowRate);
			dict.Add("Liquid_Flowrate",  me => (me as BoundaryPair).LiquidFlowRate);
			dict.Add("Mass_Flowrate",  me => (me as BoundaryPair).MassFlowRate);
			dict.Add("GOR",  me => (me as BoundaryPair).GOR);
			dict.Add("OGR",  me => (me as BoundaryPair).OGR);
			dict.Add("GLR",  me => (me as BoundaryPair).GLR);
			dict.Add("LGR",  me => (me as BoundaryPair).LGR);
			dict.Add("Water_Cut",  me => (me as BoundaryPair).WaterCut);
			dict.Add("GWR",  me => (me as BoundaryPair).GWR);
			dict.Add("WGR",  me => (me as BoundaryPair).WGR);
			dict.Add("Flowrate_Type",  me => (me as BoundaryPair).FlowRateType);
			dict.Add("Completion_Name",  me => (me as BoundaryPair).CompletionName);
			dict.Add("IsBottomCompletion",  me => (me as BoundaryPair).IsBottomCompletion);
			dict.Add("Casing_Head_Pressure",  me => (me as BoundaryPair).CasingHeadPressure);
			dict.Add("Liquid_Level",  me => (me as BoundaryPair).LiquidLevel);
			dict.Add("Injection_Rate",  me => (me as BoundaryPair).InjectionRate);
			dict.Add("ESP_Operating_Frequency",  me => (me as BoundaryPair).ESPOperatingFrequency);
			dict.Add("PCP_Operating_Speed",  me => (me as BoundaryPair).PCPOperatingSpeed);
			dict.Add("Bean_Size",  me => (me as BoundaryPair).BeanSize);
			dict.Add("LastChanged",  me => (me as BoundaryPair).LastChanged);
			dict.Add("FlowDirectionType",  me => (me as BoundaryPair).FlowDirectionType);
			dict.Add("Operation",  me => (me as BoundaryPair).Operation);
			dict.Add("BoundaryNode",  me => (me as BoundaryPair).BoundaryNode);
			dict.Add("WellStreamNode",  me => (me as BoundaryPair).WellStreamNode);
			// DurableId is added only when it is not already present, so a second Add cannot
			// throw.
			if (!dict.ContainsKey(nameof(DurableId)))
			{
				dict.Add(nameof(DurableId), me => (me as BoundaryPair).DurableId);
			}
			// The base adds its entries after this class's entries.
			base.GetAttributeValue(dict);
		}

		protected override void OnUncache()
		{
			
			base.OnUncache();
		}

		/// <summary>
		/// Uses the indexer, so assigning a key that is already present overwrites it instead of
		/// throwing. Each cast is an unboxing or reference cast, so a value of the wrong runtime
		/// type, such as a boxed int for a double, throws InvalidCastException.
		/// </summary>
		protected override void SetAttributeValue(IDictionary<string, Setter> dict)
		{
			dict["Use_P_Q_Curve"] = (me, value) => (me as BoundaryPair).UsePQCurve = (bool)value;
			dict["Use_Gas_Ratio"] = (me, value) => (me as BoundaryPair).UseGasRatio = (GasOilRatioType)value;
			dict["Use_Water_Ratio"] = (me, value) => (me as BoundaryPair).UseWaterRatio = (GasWaterRatioType)value;
			dict["Is_Surface_Condition"] = (me, value) => (me as BoundaryPair).IsSurfaceCondition = (bool)value;
			dict["Temperature"] = (me, value) => (me as BoundaryPair).Temperature = (double)value;
			dict["Pressure"] = (me, value) => (me as BoundaryPair).Pressure = (double)value;
			dict["Gas_Flowrate"] = (me, value) => (me as BoundaryPair).GasFlowRate = (double)value;
			dict["Liquid_Flowrate"] = (me, value) => (me as BoundaryPair).LiquidFlowRate = (double)value;
			dict["Mass_Flowrate"] = (me, value) => (me as BoundaryPair).MassFlowRate = (double)value;
			dict["GOR"] = (me, value) => (me as BoundaryPair).GOR = (double)value;
			dict["OGR"] = (me, value) => (me as BoundaryPair).OGR = (double)value;
			dict["GLR"] = (me, value) => (me as BoundaryPair).GLR = (double)value;
			dict["LGR"] = (me, value) => (me as BoundaryPair).LGR = (double)value;
			dict["Water_Cut"] = (me, value) => (me as BoundaryPair).WaterCut = (double)value;
			dict["GWR"] = (me, value) => (me as BoundaryPair).GWR = (double)value;
			dict["WGR"] = (me, value) => (me as BoundaryPair).WGR = (double)value;
			dict["Flowrate_Type"] = (me, value) => (me as BoundaryPair).FlowRateType = (FlowRateType)value;
			dict["Completion_Name"] = (me, value) => (me as BoundaryPair).CompletionName = (string)value;
			dict["IsBottomCompletion"] = (me, value) => (me as BoundaryPair).IsBottomCompletion = (bool)value;
			dict["Casing_Head_Pressure"] = (me, value) => (me as BoundaryPair).CasingHeadPressure = (double)value;
			dict["Liquid_Level"] = (me, value) => (me as BoundaryPair).LiquidLevel = (double)value;
			dict["Injection_Rate"] = (me, value) => (me as BoundaryPair).InjectionRate = (double)value;
			dict["ESP_Operating_Frequency"] = (me, value) => (me as BoundaryPair).ESPOperatingFrequency = (double)value;
			dict["PCP_Operating_Speed"] = (me, value) => (me as BoundaryPair).PCPOperatingSpeed = (double)value;
			dict["Bean_Size"] = (me, value) => (me as BoundaryPair).BeanSize = (double)value;
			dict["LastChanged"] = (me, value) => (me as BoundaryPair).LastChanged = (DateTime)value;
			dict["FlowDirectionType"] = (me, value) => (me as BoundaryPair).FlowDirectionType = (FlowDirectionType)value;
			dict["Operation"] = (me, value) => (me as BoundaryPair).Operation = (Operation) value;
			dict["BoundaryNode"] = (me, value) => (me as BoundaryPair).BoundaryNode = (NamedItem) value;
			dict["WellStreamNode"] = (me, value) => (me as BoundaryPair).WellStreamNode = (Source) value;
			// The base runs last, so it can overwrite any of these keys.
			base.SetAttributeValue(dict);
		}

		/// <summary>
		/// A non-null object of another type gives false. A null argument still reaches ==, so the
		/// helper decides how this pair compares with null.
		/// </summary>
		public override bool Equals(Object o)
		{
			var other = o as BoundaryPair;
			if (o != null && other == null) 
			{
				return false;
			}

			return (this == other);
		}

		public override int GetHashCode()
		{
			// The hash comes from DurableId alone, so it is stable across edits to any other
			// attribute.
			return DurableId.GetHashCode();
		}

		#endregion

		#endregion
		#region HANDWRITTEN CODE SECTION (bottom of file) **DO NOT DIRECTLY EDIT THIS COMMENT!**

		#region chasing rules
		/// <summary>
		/// Maps a property name to the owner types that GetChasingTechniqueFromRules takes into
		/// account for that property. Properties without an entry get no related types.
		/// </summary>
		private static readonly Dictionary<string, ICollection<Type>> _chasingTechniqueRelatedTransferRules = new Dictionary<string, ICollection<Type>>
		{
			{ nameof(Operation), new HashSet<Type> { typeof(WorkspaceDataRoot), typeof(Model), typeof(Network), typeof(NetworkSimOperation) } },
			{ nameof(BoundaryNode), new HashSet<Type> { typeof(WorkspaceDataRoot), typeof(Model), typeof(Network) } }
		};
		#endregion

		#region Nested type: BoundaryPairCreateArgs

		/// <summary>Class BoundaryPairCreateArgs</summary>
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public class BoundaryPairCreateArgs : ICreateArgs
		{
			/// <summary>
			/// Holds only a name, which is read and written through the lower-case name property.
			/// </summary>
			private string m_Name;

			public string name
			{
				get { return m_Name; }
				set { m_Name = value; }
			}

			public BoundaryPairCreateArgs()
			{
			}
		}
		#endregion
		#endregion
	}
}
