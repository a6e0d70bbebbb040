/*
 * Exposes a production model's settings as a facade over an IImplModel implementation, and keeps
 * the equation of state and viscosity correlation in step when the fluid package changes. Getters
 * read straight from the implementation; setters first call Util.WriteAccess(this) and then write
 * through. Object-valued properties are converted with the host admin's ToFacade and ToImpl.
 * SetFluidPackage records the old package, assigns the new one and invalidates correlations. It
 * then either invalidates EoS and viscosity outright or translates them through the Symmetry
 * transition dictionaries. The corrosion and MAOP interface members are fixed: they report the
 * default models, and their setters throw.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Collections;
using System.ComponentModel;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
public partial class Model: ModelItem, ICorrosionModel, IDeWaardCorrosionModelOverridable, ITpaCorrosionModelOverridable, IMAOPModelSupport, Specification.IModel
{
		/// <summary>
		/// Maps five FluidMode values to their fluid classes; any other FluidMode value has no
		/// entry, so an indexer lookup for it would throw KeyNotFoundException.
		/// </summary>
		private readonly Dictionary<FluidMode, System.Type> typeMapping = new Dictionary<FluidMode, System.Type>
		{
			{FluidMode.fluidBlackOil, typeof(BlackOilFluid)},
			{FluidMode.fluidCompositional, typeof(CompositionalFluid)},
			{FluidMode.fluidMFL, typeof(MFLFluid)},
			{FluidMode.fluidPVT, typeof(PVTFluid)},
			{FluidMode.fluidSteam, typeof(SteamFluid)},

		};

		#region Added codes

		private bool alwaysRaiseAssetUpdateEvent = true;

		#endregion

		#region Construction

		internal Model(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
			: base(accessor, domainObjectImpl)
		{
		}

		/// <summary>
		/// Passes null as the facade accessor to the base, unlike the two-argument constructor,
		/// which forwards a caller-supplied accessor.
		/// </summary>
		internal Model(IDomainObjectImpl domainObjectImpl)
			: base(null, domainObjectImpl)
		{
		}

		/// <summary>
		/// Explicit cast of the base Implementation, so an implementation object that does not
		/// implement IImplModel raises InvalidCastException on the first property access.
		/// </summary>
		private IImplModel ModelImpl
		{
			get
			{
				return (IImplModel)Implementation;
			}
		}

		/// <summary>
		/// Gives the implementation interface type this facade expects, matching the cast in
		/// ModelImpl.
		/// </summary>
		public static System.Type InterfaceType
		{
			get
			{
				return typeof(IImplModel);
			}
		}

		#endregion

		#region Member handlers

		/// <summary>
		/// Reacts to a batch of changed property names by adjusting dependent settings; each name
		/// in e.PropertyNames is handled in order, so several cases can fire in one call.
		/// </summary>
		private void TheChanging(object sender, DomainObjectChangeEventArgs e)
		{
			Changing -= TheChanging;

			foreach (var pn in e.PropertyNames)
			{
				switch (pn)
				{
				case "AirTemperature":
					// Any air temperature change overwrites the seawater surface temperature with
					// the same value, discarding a value set separately.
					SeawaterSurfaceTemperature = AirTemperature;
					break;
				case "EoS":
					// Changing the EoS resets both EoS and viscosity to the package's state
					// through the invalidation helpers; the follow-up check can then invalidate
					// viscosity once more.
					InvalidateEoSForFluidPackage();
					InvalidateViscosityModelForFluidPackage();
					if (!FluidPackageSupportsCurrentViscosityMethod() && FluidPackageSupportsCurrentEoSMethod())
					{
						InvalidateViscosityModelForFluidPackage();
					}
					break;
				// A viscosity correlation change goes through the same two invalidations as an EoS
				// change, EoS first.
				case "ViscosityCorrelation":
					InvalidateEoSForFluidPackage();
					InvalidateViscosityModelForFluidPackage();
					break;
				// WellGroup and FluidPackage fall through to the same case and only invalidate the
				// viscosity model, leaving EoS as it is.
				case "WellGroup":
				case "FluidPackage":
					InvalidateViscosityModelForFluidPackage();
					break;
				case "PROPERTY_NAME_PLACEHOLDER":
					// For this name, viscosity is invalidated only when the fluid package supports
					// the current EoS method; otherwise nothing changes.
					if (FluidPackageSupportsCurrentEoSMethod())
					{
						InvalidateViscosityModelForFluidPackage();
					}
					break;
				}
			}
			
			Changing += TheChanging;
		}
		#endregion

		/// <summary>
		/// NOT TO BE USED
		/// This API is not official and may be removed at any time.
		/// Sets the Fluid package and changes the viscosity and EOS correlations accordingly.
		/// </summary>
		/// <param name="fluidPackage">New Fluid Package to be used</param>
		public void SetFluidPackage(FluidPackageType fluidPackage)
		{
			// The old package must be captured before assignment, because the mapping below
			// depends on the direction of the switch.
			var previousFluidPackage = FluidPackage;

			FluidPackage = fluidPackage;

			// Runs before EoS and ViscosityCorrelation are read, so the values passed on the next
			// line are the ones present after this invalidation.
			InvalidateCorrelationsForFluidPackage();
			
			UpdateEoSandViscosityCorrelation(previousFluidPackage, EoS, ViscosityCorrelation);

		}

		/// <summary>
		/// Chooses among three outcomes. If either package is GERG, or neither is SYMMETRY, both
		/// settings are invalidated. Otherwise, if the old package was SYMMETRY, values are
		/// translated away from Symmetry; else they are translated into Symmetry. For example,
		/// SYMMETRY to MULTIFLASH takes the second branch, and MULTIFLASH to SYMMETRY the third.
		/// SYMMETRY to SYMMETRY also takes the second branch, using the Peng-Robinson maps.
		/// </summary>
		private void UpdateEoSandViscosityCorrelation(FluidPackageType previousFluidPackage, EoS eos, ViscosityMethod viscosityMethod)
		{
			if (IsPreviousOrCurrentFluidPackage(previousFluidPackage, FluidPackage, FluidPackageType.GERG) ||
			    !IsPreviousOrCurrentFluidPackage(previousFluidPackage, FluidPackage, FluidPackageType.SYMMETRY))
			{
				InvalidateEoSForFluidPackage();
				InvalidateViscosityModelForFluidPackage();
			}
			else if (previousFluidPackage.Equals(FluidPackageType.SYMMETRY))
			{
				UpdateToMultiflashOrOneOfPengRobinsonPackages(eos, viscosityMethod);
			}
			else
			{
				UpdateToSymmetryOrOneOfPengRobinsonPackages(previousFluidPackage, eos, viscosityMethod);
			}
		}

		/// <summary>
		/// True when either the old or the new package equals the given one, compared with Equals.
		/// </summary>
		private bool IsPreviousOrCurrentFluidPackage(FluidPackageType previousFluidPackage, FluidPackageType currentFluidPackage, FluidPackageType fluidPackage)
		{
			return previousFluidPackage.Equals(fluidPackage) || currentFluidPackage.Equals(fluidPackage);
		}

		private void UpdateToMultiflashOrOneOfPengRobinsonPackages(EoS eos, ViscosityMethod viscosityMethod)
		{
			// Only a new package of MULTIFLASH selects the Multiflash maps; every other target,
			// including SYMMETRY itself, uses the Peng-Robinson maps. For example, with viscosity
			// TRAPP and a MULTIFLASH target, TRAPP becomes SuperTRAPP. The Peng-Robinson viscosity
			// map has no TRAPP key, so the viscosity is invalidated instead.
			var multiflashMapEos = FluidPackage.Equals(FluidPackageType.MULTIFLASH) ? EoSForMultiflashDictionaryFromSymmetry : EoSForPengRobinsonDictionaryFromSymmetry;
			var multiflashMapViscosity = FluidPackage.Equals(FluidPackageType.MULTIFLASH) ? ViscosityCorrelationForMultiflashDictionaryFromSymmetry : ViscosityCorrelationForPengRobinsonDictionaryFromSymmetry;

			UpdateEosAndViscosityCorrelationBasedOnExistingPackage(multiflashMapEos, multiflashMapViscosity, eos, viscosityMethod);
		}

		private void UpdateToSymmetryOrOneOfPengRobinsonPackages(FluidPackageType previousFluidPackage, EoS eos, ViscosityMethod viscosityMethod)
		{
			// Direction is decided by the old package here: MULTIFLASH uses the
			// Multiflash-to-Symmetry maps, and any other previous package uses the Peng-Robinson
			// ones. For example, PengRobinson3Parameter coming from MULTIFLASH becomes
			// VMGAdvancedPengRobinson.
			var multiflashMapEos = previousFluidPackage.Equals(FluidPackageType.MULTIFLASH)
				? EoSForMultiflashDictionaryToSymmetry
				: EoSForPengRobinsonDictionaryToSymmetry;

		var multiflashMapViscosity = previousFluidPackage.Equals(FluidPackageType.MULTIFLASH)
				? ViscosityCorrelationForMultiflashDictionaryToSymmetry
				: ViscosityCorrelationForPengRobinsonDictionaryToSymmetry;

			UpdateEosAndViscosityCorrelationBasedOnExistingPackage(multiflashMapEos, multiflashMapViscosity, eos, viscosityMethod);
		}

		/// <summary>
		/// Treats EoS and viscosity independently, so one can be translated while the other is
		/// invalidated. A value with no key in its map is reset through the invalidation helper
		/// rather than kept.
		/// </summary>
		private void UpdateEosAndViscosityCorrelationBasedOnExistingPackage(IDictionary<EoS, EoS> eosMap, IDictionary<ViscosityMethod, ViscosityMethod> vcMap, EoS eos, ViscosityMethod viscosityCorrelation)
		{
			if (eosMap.ContainsKey(eos))
			{
				// Assigns through the public EoS setter, so the write goes through
				// Util.WriteAccess like any other caller's.
				EoS = eosMap[eos];
			}
			else
			{
				InvalidateEoSForFluidPackage();
			}

			if (vcMap.ContainsKey(viscosityCorrelation))
			{
				ViscosityCorrelation = vcMap[viscosityCorrelation];
			}
			else
			{
				InvalidateViscosityModelForFluidPackage();
			}
		}

		#region Symmetry and Multiflash transition dictionaries
		/// <summary>
		/// Hash map used for translation of the equation of state
		/// when going from a symmetry grid to a multiflash grid
		/// </summary>
		private readonly IDictionary<EoS, EoS> EoSForMultiflashDictionaryFromSymmetry = new Dictionary<EoS, EoS>
		{
			{ EoS.VMGAdvancedPengRobinson, EoS.PengRobinson3Parameter },
			{ EoS.VMGAdvancedPengRobinsonforNaturalGas2, EoS.PengRobinson3Parameter },
			{ EoS.VMGPengRobinson, EoS.PengRobinson3Parameter },
			{ EoS.VMGSoaveRedlichKwong, EoS.SoaveRedlichKwong3Parameter }
		};
		/// <summary>
		/// Hash map used for translation of the viscosity correlation
		/// when going from a symmetry grid to a multiflash grid
		/// </summary>
		private readonly IDictionary<ViscosityMethod, ViscosityMethod> ViscosityCorrelationForMultiflashDictionaryFromSymmetry = new Dictionary<ViscosityMethod, ViscosityMethod>
		{
			{ ViscosityMethod.TRAPP, ViscosityMethod.SuperTRAPP },
			{ ViscosityMethod.Lohrenz, ViscosityMethod.LohrenzBrayClark },
			{ ViscosityMethod.PedersenVMG, ViscosityMethod.Pedersen },
			{ ViscosityMethod.PedersenHeavyOil, ViscosityMethod.Pedersen }
		};
		/// <summary>
		/// Hash map used for translation of the equation of state
		/// when going from a symmetry grid to a PR grid
		/// </summary>
		private readonly IDictionary<EoS, EoS> EoSForPengRobinsonDictionaryFromSymmetry = new Dictionary<EoS, EoS>
		{
			{ EoS.VMGAdvancedPengRobinson, EoS.PengRobinson3ParameterCorrected },
			{ EoS.VMGAdvancedPengRobinsonforNaturalGas2, EoS.PengRobinson3ParameterCorrected },
			{ EoS.VMGPengRobinson, EoS.PengRobinson3ParameterCorrected },
			{ EoS.VMGSoaveRedlichKwong, EoS.SoaveRedlichKwong3Parameter }
		};
		/// <summary>
		/// Hash map used for translation of the viscosity correlation
		/// when going from a symmetry grid to a PR grid
		/// </summary>
		private readonly IDictionary<ViscosityMethod, ViscosityMethod> ViscosityCorrelationForPengRobinsonDictionaryFromSymmetry = new Dictionary<ViscosityMethod, ViscosityMethod>
		{
			{ ViscosityMethod.Lohrenz, ViscosityMethod.LohrenzBrayClark },
			{ ViscosityMethod.PedersenVMG, ViscosityMethod.Pedersen },
			{ ViscosityMethod.PedersenHeavyOil, ViscosityMethod.Pedersen }
		};
		/// <summary>
		/// Hash map used for translation of the equation of state
		/// when going from a multiflash grid to a symmetry grid
		/// </summary>
		private readonly IDictionary<EoS, EoS> EoSForMultiflashDictionaryToSymmetry = new Dictionary<EoS, EoS>
		{
			{ EoS.PengRobinson3Parameter, EoS.VMGAdvancedPengRobinson },
			{ EoS.BenedictWebbRubinStarling, EoS.VMGAdvancedPengRobinson },
			{ EoS.SoaveRedlichKwong3Parameter, EoS.VMGSoaveRedlichKwong },

		};
		/// <summary>
		/// Hash map used for translation of the viscosity correlation
		/// when going from a multiflash grid to a symmetry grid
		/// </summary>
		private readonly IDictionary<ViscosityMethod, ViscosityMethod> ViscosityCorrelationForMultiflashDictionaryToSymmetry = new Dictionary<ViscosityMethod, ViscosityMethod>
		{
			{ ViscosityMethod.LohrenzBrayClark, ViscosityMethod.Lohrenz },
			{ ViscosityMethod.Pedersen, ViscosityMethod.PedersenVMG },
			{ ViscosityMethod.PedersenTwu, ViscosityMethod.PedersenVMG },
			{ ViscosityMethod.SuperTRAPP, ViscosityMethod.TRAPP }
		};

		/// <summary>
		/// Hash map to translate equation of state from a PR grid to
		/// a symmetry grid
		/// </summary>
		private readonly IDictionary<EoS, EoS> EoSForPengRobinsonDictionaryToSymmetry = new Dictionary<EoS, EoS>
		{
			{ EoS.PengRobinson3Parameter, EoS.VMGAdvancedPengRobinson },
			{ EoS.SoaveRedlichKwong3Parameter, EoS.VMGSoaveRedlichKwong },
		};
		/// <summary>
		/// Hash map to translate viscosity correlation from a PR grid
		/// to a symmetry grid
		/// </summary>
		private readonly IDictionary<ViscosityMethod, ViscosityMethod> ViscosityCorrelationForPengRobinsonDictionaryToSymmetry = new Dictionary<ViscosityMethod, ViscosityMethod>
		{
			{ ViscosityMethod.LohrenzBrayClark, ViscosityMethod.Lohrenz },
			{ ViscosityMethod.Pedersen, ViscosityMethod.PedersenVMG },
			{ ViscosityMethod.AasbergPetersen, ViscosityMethod.PedersenVMG }
		};

		#endregion

		#region ICorrosionModel Members

		///<inheritdoc/>
		public bool UseDefaultCorrosionModel
		{
			// Fixed at true; the setter below throws, so the default corrosion model cannot be
			// switched off through this interface.
			get
			{
				return true;
			}
			set
			{
				throw new NotImplementedException(@"Property is readonly");
			}
		}

		///<inheritdoc/>
		public bool OverrideCorrosion
		{
			get
			{
				return false;
			}
			set
			{
				throw new NotImplementedException(@"Property is readonly");
			}
		}

		#endregion

		#region DeWaardCorrosionModel Overridable Members

		///<inheritdoc/>
		public DeWaardCorrosionModel OverrideDeWaardCorrosionModel
		{
			// The override and active DeWaard models are both the default model, each read
			// converted to a facade through ToFacade.
			get
			{
				return DefaultDeWaardCorrosionModel;
			}
			set
			{
				throw new NotImplementedException(@"Property is readonly");
			}
		}

		///<inheritdoc/>
		public DeWaardCorrosionModel ActiveDeWaardCorrosionModel
		{
			get
			{
				return DefaultDeWaardCorrosionModel;
			}
		}

		#endregion

		#region TpaCorrosionModel Members

		///<inheritdoc/>
		public TpaCorrosionModel OverrideTpaCorrosionModel
		{
			// Same pattern for TPA: override and active both resolve to DefaultTpaCorrosionModel,
			// and assigning an override throws.
			get
			{
				return DefaultTpaCorrosionModel;
			}
			set
			{
				throw new NotImplementedException(@"Property is readonly");
			}
		}

		///<inheritdoc/>
		public TpaCorrosionModel ActiveTpaCorrosionModel
		{
			get
			{
				return DefaultTpaCorrosionModel;
			}
		}

		///<inheritdoc/>
		public bool CanWriteCorrosionKeyword
		{
			// Always true and has no setter.
			get
			{
				return true;
			}
		}
		#endregion

		#region MAOPModelSupport members

		/// <summary>
		/// Property used to indicate if default MAOP model should be used as active MAOP model
		/// </summary>
		///<inheritdoc/>
		public bool UseDefaultMAOPModel
		{
			// Fixed at true with a throwing setter, mirroring UseDefaultCorrosionModel for the
			// MAOP model.
			get
			{
				return true;
			}
			set
			{
				throw new NotImplementedException(@"Property is readonly");
			}
		}

		///<inheritdoc/>
		public bool OverrideMAOP
		{
			get
			{
				return false;
			}
			set
			{
				throw new NotImplementedException(@"Property is readonly");
			}
		}

		///<inheritdoc/>
		public MAOPModel OverrideMAOPModel
		{
			// Override and active MAOP models both return DefaultMAOPModel, so setting an override
			// is rejected with NotImplementedException.
			get
			{
				return DefaultMAOPModel;
			}
			set
			{
				throw new NotImplementedException(@"Property is readonly");
			}
		}

		///<inheritdoc/>
		public MAOPModel ActiveMAOPModel
		{
			get
			{
				return DefaultMAOPModel;
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Must be strictly positive; the default is given in the Corrosion_Rate unit.
		/// </summary>
		[UnitMeasurement("Corrosion_Rate")]
		[Description("Acceptable Erosion Rate")]
		[Validator(GreaterThan = 0d)]
		[DefaultValue(3.1688088e-12)]
		public double AcceptableErosionRate
		{
			get
			{
				return ModelImpl.AcceptableErosionRate;
			}
			set
			{
				// Every setter in this region calls Util.WriteAccess(this) before storing to the
				// implementation; new setters should keep that order.
				Util.WriteAccess(this);
				ModelImpl.AcceptableErosionRate = value;
			}
		}

		[Description("")]
		public AcentricPropMethod AcfCorrelation
		{
			get
			{
				return ModelImpl.AcfCorrelation;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.AcfCorrelation = value;
			}
		}

		/// <summary>
		/// Percent tolerance in the half-open range greater than 0 and up to 100.
		/// </summary>
		[UnitMeasurement("Percent")]
		[Description("The tolerance to converge the advanced well solution to")]
		[Validator(GreaterThan = 0d, LessThanOrEqualTo = 100d)]
		public double AdvancedWellTolerance
		{
			get
			{
				return ModelImpl.AdvancedWellTolerance;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.AdvancedWellTolerance = value;
			}
		}

		/// <summary>
		/// Validated between 200 and 340 in the Temperature unit; the Changing handler above copies
		/// each change into SeawaterSurfaceTemperature.
		/// </summary>
		[UnitMeasurement("Temperature")]
		[Description("Air Temperature")]
		[Validator(GreaterThanOrEqualTo = 200d, LessThanOrEqualTo = 340d)]
		public double AirTemperature
		{
			get
			{
				return ModelImpl.AirTemperature;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.AirTemperature = value;
			}
		}

		[UnitMeasurement("Pressure")]
		[Description("Atmospheric pressure")]
		public double AtmosphericPressure
		{
			get
			{
				return ModelImpl.AtmosphericPressure;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.AtmosphericPressure = value;
			}
		}

		[Description("")]
		public BICsCorrelationType BICsCorrelation
		{
			get
			{
				return ModelImpl.BICsCorrelation;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.BICsCorrelation = value;
			}
		}

		[Description("")]
		public CharacterizationSystem CharacterizationSystem
		{
			get
			{
				return ModelImpl.CharacterizationSystem;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.CharacterizationSystem = value;
			}
		}

		[Description("")]
		public RiskIndexLimits CorrosionLimits
		{
			get
			{
				// Converts the implementation object to its facade type on every read rather than
				// holding a facade.
				return FacadeAccessor.Host.Admin.ToFacade<RiskIndexLimits>(ModelImpl.CorrosionLimits);
			}
			set
			{
				Util.WriteAccess(this);
				// ToImpl's result is cast to IImplRiskIndexLimits, so a facade whose
				// implementation is of another type raises InvalidCastException here.
				ModelImpl.CorrosionLimits = (IImplRiskIndexLimits)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		[Description("")]
		public CorrosionModel CorrosionModel
		{
			get
			{
				return ModelImpl.CorrosionModel;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.CorrosionModel = value;
			}
		}

		[Description("")]
		public CritPropMethod CriticalPropCorrelation
		{
			get
			{
				return ModelImpl.CriticalPropCorrelation;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.CriticalPropCorrelation = value;
			}
		}

		[Description("Composition PP Method")]
		public CompositionPPMethod DefaultCompositionPPMethod
		{
			get
			{
				return ModelImpl.DefaultCompositionPPMethod;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.DefaultCompositionPPMethod = value;
			}
		}

		[Description("Composition Single Component")]
		public CompositionSingleComponent DefaultCompositionSingle
		{
			get
			{
				return ModelImpl.DefaultCompositionSingle;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.DefaultCompositionSingle = value;
			}
		}

		[Description("Composition TH Method")]
		public CompositionTHMethod DefaultCompositionTHMethod
		{
			get
			{
				return ModelImpl.DefaultCompositionTHMethod;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.DefaultCompositionTHMethod = value;
			}
		}

		[Description("")]
		public DeWaardCorrosionModel DefaultDeWaardCorrosionModel
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<DeWaardCorrosionModel>(ModelImpl.DefaultDeWaardCorrosionModel);
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.DefaultDeWaardCorrosionModel = (IImplDeWaardCorrosionModel)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		/// <summary>
		/// The exclusive lower bound is one tenth of the default and the inclusive upper bound ten
		/// times it. For example, 121.99032535652498 / 10 is about 12.199, and × 10 is about
		/// 1219.9.
		/// </summary>
		[UnitMeasurement("Erosional_Velocity_K")]
		[Description("Erosional Velocity K")]
		[Validator(GreaterThan = 12.199032535652497, LessThanOrEqualTo = 1219.9032535652498)]
		[DefaultValue(121.99032535652498)]
		public double DefaultErosionalVelocityConstant
		{
			get
			{
				return ModelImpl.DefaultErosionalVelocityConstant;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.DefaultErosionalVelocityConstant = value;
			}
		}

		[Description("")]
		public ErosionModel DefaultErosionModel
		{
			get
			{
				return ModelImpl.DefaultErosionModel;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.DefaultErosionModel = value;
			}
		}

		[Description("")]
		public FlowCorrelation DefaultFlowCorrelation
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<FlowCorrelation>(ModelImpl.DefaultFlowCorrelation);
			}
			set
			{
				Util.WriteAccess(this);
				// As with the other object-valued defaults, the facade is unwrapped with ToImpl
				// and cast to the implementation interface before storing.
				ModelImpl.DefaultFlowCorrelation = (IImplFlowCorrelation)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		[Description("")]
		public HeatTransferOptions DefaultHeatTransferOptions
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<HeatTransferOptions>(ModelImpl.DefaultHeatTransferOptions);
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.DefaultHeatTransferOptions = (IImplHeatTransferOptions)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		[Description("")]
		public MAOPModel DefaultMAOPModel
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<MAOPModel>(ModelImpl.DefaultMAOPModel);
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.DefaultMAOPModel = (IImplMAOPModel)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		[Description("")]
		public TpaCorrosionModel DefaultTpaCorrosionModel
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<TpaCorrosionModel>(ModelImpl.DefaultTpaCorrosionModel);
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.DefaultTpaCorrosionModel = (IImplTpaCorrosionModel)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		[Description("")]
		public bool DisableWellChangeTracking
		{
			get
			{
				return ModelImpl.DisableWellChangeTracking;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.DisableWellChangeTracking = value;
			}
		}

		/// <summary>
		/// SetFluidPackage's dictionary mapping writes the new value through this setter.
		/// </summary>
		[Description("")]
		public EoS EoS
		{
			get
			{
				return ModelImpl.EoS;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.EoS = value;
			}
		}

		/// <summary>
		/// Strictly positive dimensionless factor with a default of 1.
		/// </summary>
		[UnitMeasurement("Dimensionless")]
		[Description("Erosion Efficiency")]
		[Validator(GreaterThan = 0d)]
		[DefaultValue(1)]
		public double ErosionEfficiency
		{
			get
			{
				return ModelImpl.ErosionEfficiency;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.ErosionEfficiency = value;
			}
		}

		/// <summary>
		/// Strictly positive dimensionless constant with a default of 5.5.
		/// </summary>
		[UnitMeasurement("Dimensionless")]
		[Description("Geometry Constant")]
		[Validator(GreaterThan = 0d)]
		[DefaultValue(5.5)]
		public double ErosionGeometryConstant
		{
			get
			{
				return ModelImpl.ErosionGeometryConstant;
			}
			set
			{
				Util.WriteAccess(this);
				ModelImpl.ErosionGeometryConstant = value;
			}
		}

		#endregion
	}
}
