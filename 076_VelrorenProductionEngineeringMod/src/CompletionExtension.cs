/*
 * Removes the sensitivity variables that do not apply to a completion model's current settings and
 * returns the filtered result. The public entry checks the model's runtime type and hands off to
 * one private overload per model kind. Each overload copies the list and runs one RemoveAll
 * predicate keyed on each variable's PropertyName. The static name lists group properties by point
 * completion type. NotValidForWellCompletionType tests a name against the list for a chosen type
 * and is used by the Darcy and distributed filters. NotValidForRatioType is a separate check
 * against two lazily built lists. The distributed filter also rewrites units and labels on the
 * rate entries that survive.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System.Collections.Generic;
	using System.Linq;
	using Infrastructure;
	
	/// <summary>
	/// Filters the sensitivity variables that apply to a completion model.
	/// </summary>
	public class CompletionExtension
	{
		#region Private data
		/// <summary>
		/// List of properties which apply to an open hole completion.
		/// </summary>
		private static readonly List<string> OpenHolePropertyNames = new List<string>
		{
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.ObsoleteDamagedZoneDiameter),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.DamagedZoneThickness),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.DamagedZonePermeability),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.DamagedZonePermRatio),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionVerticalPermeability),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionVerticalPermRatio),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionInterval),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionIntervalRatio),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionDeviation)
		};

		/// <summary>
		/// List of properties which apply to an open hole gravel pack completion.
		/// </summary>
		private static readonly List<string> GravelPackCommonPropertyNames = new List<string>
		{
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.ObsoleteDamagedZoneDiameter),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.DamagedZoneThickness),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.DamagedZonePermeability),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.DamagedZonePermRatio),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionVerticalPermeability),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionVerticalPermRatio),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionInterval),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionIntervalRatio),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionDeviation),
			Expressions.GetPropertyName<GravelPack, double>(c => c.GravelPermeability),
			Expressions.GetPropertyName<GravelPack, double>(c => c.GravelScreenSize)
		};

		/// <summary>
		/// List of properties which apply to a perforated completion.
		/// </summary>
		private static readonly List<string> PerforatedPropertyNameList = new List<string>
		{
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.ObsoleteDamagedZoneDiameter),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.DamagedZoneThickness),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.DamagedZonePermeability),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.DamagedZonePermRatio),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.ObsoleteCompactedZoneDiameter),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompactedZoneThickness),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompactedZonePermeability),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompactedZonePermRatio),
			Expressions.GetPropertyName<Perforation, double>(c => c.Diameter),
			Expressions.GetPropertyName<Perforation, double>(c => c.ShotDensity),
			Expressions.GetPropertyName<Perforation, double>(c => c.PhaseAngle),
			Expressions.GetPropertyName<Perforation, double>(c => c.PenetrationDepth),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionVerticalPermeability),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionVerticalPermRatio),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionInterval),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionIntervalRatio),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionDeviation),
			PropertyNames.GravelTunnelLength,
			PropertyNames.GravelCasingId
		};

		/// <summary>
		/// List of properties which apply to a gravel packed and perforated completion.
		/// </summary>
		private static readonly List<string> PerforatedPSFModelPropertyNameList = new List<string>
		{
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.ObsoleteDamagedZoneDiameter),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.DamagedZoneThickness),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.DamagedZonePermeability),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.DamagedZonePermRatio),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.ObsoleteCompactedZoneDiameter),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompactedZoneThickness),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompactedZonePermeability),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompactedZonePermRatio),
			Expressions.GetPropertyName<Perforation, double>(c => c.Diameter),
			Expressions.GetPropertyName<Perforation, double>(c => c.ShotDensity),
			Expressions.GetPropertyName<Perforation, double>(c => c.PhaseAngle),
			Expressions.GetPropertyName<Perforation, double>(c => c.PenetrationDepth),
			Expressions.GetPropertyName<GravelPack, double>(c => c.GravelPermeability),
			Expressions.GetPropertyName<GravelPack, double>(c => c.GravelScreenSize),
			Expressions.GetPropertyName<GravelPack, double>(c => c.GravelTunnelLength),
			Expressions.GetPropertyName<GravelPack, double>(c => c.GravelCasingId),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionVerticalPermeability),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionVerticalPermRatio),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionInterval),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionIntervalRatio),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionDeviation),
			Expressions.GetPropertyName<Perforation, double>(c => c.Diameter),
			Expressions.GetPropertyName<Perforation, double>(c => c.ShotDensity),
			Expressions.GetPropertyName<Perforation, double>(c => c.PhaseAngle),
			Expressions.GetPropertyName<Perforation, double>(c => c.PenetrationDepth)
		};

		/// <summary>
		/// List of properties which apply to a frac pack completion.
		/// </summary>
		private static readonly List<string> FracPackModelPropertyNameList = new List<string>
		{
			Expressions.GetPropertyName<Perforation, double>(c => c.Diameter),
			Expressions.GetPropertyName<Perforation, double>(c => c.ShotDensity),
			Expressions.GetPropertyName<Perforation, double>(c => c.PhaseAngle),
			Expressions.GetPropertyName<GravelPack, double>(c => c.GravelPermeability),
			Expressions.GetPropertyName<GravelPack, double>(c => c.GravelScreenSize),
			Expressions.GetPropertyName<GravelPack, double>(c => c.GravelTunnelLength),
			Expressions.GetPropertyName<GravelPack, double>(c => c.GravelCasingId),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionVerticalPermeability),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionVerticalPermRatio),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionInterval),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionIntervalRatio),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionDeviation),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.ChokeLength),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.FractureChokePermeability),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.DamageDepth),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.FractureFaceDamagePermeability),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.FractureHalfLength),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.FractureProppantPermeability),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.FractureWidth),
			Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.FractureWidth),
			Expressions.GetPropertyName<GravelPack, double>(c => c.GravelPermeability),
			Expressions.GetPropertyName<Perforation, double>(c => c.Diameter),
			Expressions.GetPropertyName<Perforation, double>(c => c.ShotDensity),
			Expressions.GetPropertyName<Perforation, double>(c => c.PhaseAngle)
		};

		/// <summary>
		/// Lazily built list of darcy completion properties which don't apply when the Ratio Type is Absolute.
		/// </summary>
		private static List<string> DarcyRatioAbsoluteExcludedPropertyList;

		/// <summary>
		/// Lazily built list of darcy completion properties which don't apply when the Ratio Type is not Absolute.
		/// </summary>
		private static List<string> DarcyRatioNotAbsoluteExcludedPropertyList;
		#endregion Private data

		/// <summary>
		/// Validate sensitivity based on the Completion Point Type.
		/// </summary>
		/// <param name="completion"></param>
		/// <param name="list">List of sensitivity.</param>
		/// <returns></returns>
		public static IList<SensitivityVariableDisplay> ValidateDisplaySensitivities(CompletionModel completion, IList<SensitivityVariableDisplay> list)
		{
			// The first cast that succeeds picks the overload. If one of these types derives from
			// another, the earlier check wins, so reordering these blocks can change which filter
			// runs.
			var darcy = completion as DarcyCompletionModel;
			if (darcy != null)
			{
				return ValidateDisplaySensitivities(darcy, list);
			}

			var distributed = completion as DistributedCompletionModel;
			if (distributed != null)
			{
				return ValidateDisplaySensitivities(distributed, list);
			}

			var hydraulicFracture = completion as HydraulicFractureCompletionModel;
			if (hydraulicFracture != null)
			{
				return ValidateDisplaySensitivities(hydraulicFracture, list);
			}

			var jones = completion as JonesCompletionModel;
			if (jones != null)
			{
				return ValidateDisplaySensitivities(jones, list);
			}

			var pi = completion as PIModel;
			if (pi != null)
			{
				return ValidateDisplaySensitivities(pi, list);
			}

			// A null completion or any other model type gets back the caller's own list instance
			// unfiltered. Every overload above returns a new list instead.
			return list;
		}

		/// <summary>
		/// Validate hydraulic fracture sensitivities based on the transient option.
		/// </summary>
		/// <param name="compModel"></param>
		/// <param name="sensList"></param>
		/// <returns></returns>
		private static IList<SensitivityVariableDisplay> ValidateDisplaySensitivities(HydraulicFractureCompletionModel compModel, IList<SensitivityVariableDisplay> sensList)
		{
			// The copy keeps RemoveAll from shrinking the caller's list. The element objects are
			// still the same references as in the caller's list.
			var listCopy = new List<SensitivityVariableDisplay>(sensList);

			#region Filter list
			// Final filter
			listCopy.RemoveAll(sensVar =>
			{
				// Transient
				if (compModel.UseTransientModel == false)
				{
					// With the transient model off, these three transient-only names are dropped.
					// With it on, the predicate removes nothing and the result has the same
					// contents as the input.
					if (sensVar.PropertyName == PropertyNames.TransientSkinCalculationOption ||
					    sensVar.PropertyName == PropertyNames.GravelPackReservoirPenetration ||
					    sensVar.PropertyName == PropertyNames.CasingFracPackLength)
						return true;
				}

				// Any name not matched above is kept.
				return false;
			});
			#endregion

			return listCopy;
		}

		#region Internal methods
		/// <summary>
		/// Validate Jones sensitivities based on gas or oil model.
		/// </summary>
		/// <param name="compModel"></param>
		/// <param name="sensList"></param>
		/// <returns></returns>
		private static IList<SensitivityVariableDisplay> ValidateDisplaySensitivities(JonesCompletionModel compModel, IList<SensitivityVariableDisplay> sensList)
		{
			// Copy first so the caller's list is not modified by RemoveAll.
			var listCopy = new List<SensitivityVariableDisplay>(sensList);

			#region Filter list
			// final filter
			listCopy.RemoveAll(sensVar =>
			{
				// Gas vs Oil
				if (compModel.IsGasModel)
				{
					// Each call removes exactly one pair: Thickness and ReservoirPermeability for
					// a gas model, or CorrectedLiquidMassRate and HorizontalPermeability
					// otherwise. All other names pass through.
					if (sensVar.PropertyName == PropertyNames.Thickness ||
					    sensVar.PropertyName == PropertyNames.ReservoirPermeability)
						return true;
				}
				else
				{
					if (sensVar.PropertyName == PropertyNames.CorrectedLiquidMassRate ||
					    sensVar.PropertyName == PropertyNames.HorizontalPermeability)
						return true;			
				}

				return false;
			});
			#endregion

			return listCopy;
		}

		/// <summary>
		/// Remove darcy sensitivity properties based on its options and completion type.
		/// </summary>
		/// <param name="compModel"></param>
		/// <param name="sensList"></param>
		/// <returns></returns>
		private static IList<SensitivityVariableDisplay> ValidateDisplaySensitivities(DarcyCompletionModel compModel, IList<SensitivityVariableDisplay> sensList)
		{
			// The predicate below tests its groups in sequence and removes a variable as soon as
			// any group returns true. A variable is kept only if it reaches the final false.
			var listCopy = new List<SensitivityVariableDisplay>(sensList);

			#region Filter list
			// Final filter
			listCopy.RemoveAll(sensVar =>
			{
				// Drainage radius vs tangential permeability
				if (compModel.UseDrainageRadius)
				{
					// Exactly one alternative survives. Using drainage radius hides both
					// tangential permeability names, and not using it hides DrainageRadius
					// instead.
					if (sensVar.PropertyName == PropertyNames.TangentialPermeability ||
					    sensVar.PropertyName == PropertyNames.TangentialPermRatio)
						return true;
				}
				else if (sensVar.PropertyName == PropertyNames.DrainageRadius)
				{
					// Reached only when drainage radius is off, so the tangential names stay
					// visible.
					return true;
				}

				// Mechanical skin
				if (compModel.CalculateMechanicalSkin &&
				    sensVar.PropertyName == PropertyNames.MechanicalSkin)
					return true;

				// Relative permeability
				if (compModel.UseRelativePermeability &&
				    sensVar.PropertyName == PropertyNames.EffectivePermeability)
					return true;

				// Rate dependent skin
				if (compModel.CalculateRateDependentSkin)
				{
					// When rate-dependent skin is calculated, both entered skin values are
					// removed. Otherwise only the other phase's skin goes: a gas model keeps
					// GasRateDependentSkin and drops LiquidRateDependentSkin.
					if (sensVar.PropertyName == PropertyNames.GasRateDependentSkin ||
					    sensVar.PropertyName == PropertyNames.LiquidRateDependentSkin)
						return true;
				}
				else
				{
					// Gas model without calculated rate-dependent skin: the liquid value does not
					// apply.
					if (compModel.IsGasModel &&
					    sensVar.PropertyName == PropertyNames.LiquidRateDependentSkin)
						return true;

					// Liquid model without calculated rate-dependent skin: the gas value does not
					// apply.
					if (!compModel.IsGasModel &&
					    sensVar.PropertyName == PropertyNames.GasRateDependentSkin)
						return true;
				}

				// Completion type
				if (compModel.CalculateMechanicalSkin ||
				    compModel.CalculateRateDependentSkin)
				{
					// With either skin calculated, completion geometry matters. Names found in
					// none of the five type lists return false from this call and fall through to
					// the transient check.
					if (NotValidForWellCompletionType(compModel.WellCompletionType, sensVar.PropertyName))
						return true;

					// For FracPack, the two fracture face damage names are removed unless face
					// skin is used, and the two choke names unless choke skin is used. DamageDepth
					// is in the frac pack list, so this extra test is what hides it when face skin
					// is off.
					if (compModel.WellCompletionType == PointCompletionType.FracPack &&
					    ((!compModel.UseFractureFaceSkin &&
					      (sensVar.PropertyName == PropertyNames.DamageDepth ||
					       sensVar.PropertyName == PropertyNames.FractureFaceDamagePermeability)) ||
					     (!compModel.UseChokeFractureSkin &&
					      (sensVar.PropertyName == PropertyNames.FractureChokePermeability ||
					       sensVar.PropertyName == PropertyNames.ChokeLength))))
						return true;
				}
				else
				{
					// With no skin calculated, every completion-type name is removed. Every open
					// hole and open hole gravel pack name also appears in one of these three
					// lists, so nothing from the five lists survives.
					if (PerforatedPropertyNames.Contains(sensVar.PropertyName) || // Perforated Properties
					    PerforatedPSFModelPropertyNames.Contains(sensVar.PropertyName) || // GravelPacked & Perforated Properties
					    FracPackModelPropertyNames.Contains(sensVar.PropertyName)) // FracPack Properties
						return true;
				}

				// Transient
				if (compModel.IsTransient == false)
				{
					// A non-transient model drops these three names regardless of completion type,
					// including DamageDepth, which the FracPack rule above may have kept.
					if (sensVar.PropertyName == PropertyNames.CasingFracPackLength ||
					    sensVar.PropertyName == PropertyNames.DamageDepth ||
					    sensVar.PropertyName == PropertyNames.GravelPackReservoirPenetration)
						return true;
				}

				// Names untouched by every group above remain in the list.
				return false;
			});
			#endregion

			return listCopy;
		}

		/// <summary>
		/// Validate distributed darcy base on Completion Point Type.
		/// </summary>
		/// <param name="compModel"></param>
		/// <param name="sensList"></param>
		/// <returns></returns>
		private static IList<SensitivityVariableDisplay> ValidateDisplaySensitivities(DistributedCompletionModel compModel, IList<SensitivityVariableDisplay> sensList)
		{
			// Copy so the caller's list keeps its length. The second pass below still edits shared
			// element objects.
			var listCopy = new List<SensitivityVariableDisplay>(sensList);

			#region Filter list
			// Final filter
			listCopy.RemoveAll(sensVar =>
			{
				// Read again for every variable. The cast requires FluidLink to be a Perforation:
				// any other type throws InvalidCastException, and a null link throws when
				// FluidEntryType is read.
				var fluidEntryType = ((Perforation)compModel.FluidLink).FluidEntryType;

				// Inlet and outlet IDs are kept unconditionally because they are tested before any
				// other rule.
				if (sensVar.PropertyName == PropertyNames.FluidLinkInletId ||
					sensVar.PropertyName == PropertyNames.FluidLinkOutletId)
					return false;

				// Horizontal length is kept only when the fluid link reports that it can handle a
				// horizontal well length. No later rule sees this name.
				if (sensVar.PropertyName == PropertyNames.FluidLinkHorizontalLength)
					return compModel.FluidLink.CanHandleHorizontalWellLength() == false;

				// 1. Completion Model and fluid entry type
				if (fluidEntryType == FluidEntryType.Distributed && 
                    (compModel.CompletionModelType == DistributedCompletionType.HorizontalPI ||
                     compModel.CompletionModelType == DistributedCompletionType.VerticalPI) ||
				    (fluidEntryType == FluidEntryType.SinglePoint && 
                    (compModel.CompletionModelType == DistributedCompletionType.PSSBabuOdeh ||
                     compModel.CompletionModelType == DistributedCompletionType.SSBabuOdeh)))
				{
					// Case 1 is a distributed entry with a PI model, or a single-point entry with
					// a Babu-Odeh model. GasRate survives only for a gas completion.
					if (sensVar.PropertyName == PropertyNames.GasRate)
						return compModel.IsGasCompletion == false;

					// LiquidRate survives only when the completion is not gas, and every other
					// name is removed. For example, single-point SSBabuOdeh with a gas completion
					// keeps only GasRate plus the names kept earlier.
					return sensVar.PropertyName != PropertyNames.LiquidRate || compModel.IsGasCompletion;
				}

				// 2. Calculation Option: by Total Flowrate
				if (fluidEntryType == FluidEntryType.Distributed)
				{
					// Case 2: Babu-Odeh models with a distributed entry drop TotalFlowRate.
					// Distributed PI models never get here because case 1 already returned for
					// them.
					if (compModel.CompletionModelType == DistributedCompletionType.SSBabuOdeh ||
						compModel.CompletionModelType == DistributedCompletionType.PSSBabuOdeh)
					{
						if (sensVar.PropertyName == PropertyNames.TotalFlowRate)
						{
							return true;
						}
					}
				}

				// 3. Output: Gas/Liquid Volume/Molar/Mass, Differential Pressure
				if (sensVar.PropertyName == PropertyNames.GasRate || sensVar.PropertyName == PropertyNames.LiquidRate)
				{
					// Outside case 1, both plain rate names are always removed.
					return true;
				}

				// Volume fractions are kept only for the steady-state Babu-Odeh model.
				if (sensVar.PropertyName == PropertyNames.GasVolumeFraction ||
				sensVar.PropertyName == PropertyNames.LiquidVolumeFraction)
				{
					return (compModel.CompletionModelType != DistributedCompletionType.SSBabuOdeh);
				}

				// Mass and molar rates and differential pressure are kept only for the
				// pseudo-steady-state Babu-Odeh model.
				if (sensVar.PropertyName == PropertyNames.GasMassRate ||
				sensVar.PropertyName == PropertyNames.GasMolarRate ||
				sensVar.PropertyName == PropertyNames.LiquidMassRate ||
				sensVar.PropertyName == PropertyNames.LiquidMolarRate ||
				sensVar.PropertyName == PropertyNames.DifferentialPressure)
				{
					return (compModel.CompletionModelType != DistributedCompletionType.PSSBabuOdeh);
				}

				// Region Type
				if (compModel.CalculateSkin)
				{
					// With skin calculated, names invalid for the well completion type are
					// removed, and RegionType is hidden as well.
					if (NotValidForWellCompletionType(compModel.WellCompletionType,
						sensVar.PropertyName) ||
						sensVar.PropertyName == PropertyNames.RegionType)
					{
						return true;
					}
				}
				else
				{
					// Without skin calculation, all completion-type names are removed, as in the
					// Darcy filter.
					if (PerforatedPropertyNames.Contains(sensVar.PropertyName) || // Perforated Properties
						PerforatedPSFModelPropertyNames.Contains(sensVar.PropertyName) || // GravelPacked & Perforated Properties
						FracPackModelPropertyNames.Contains(sensVar.PropertyName)) // FracPack Properties
						return true;
				}
				// Remaining names, such as ones in none of the lists, are kept.
				return false;
			});
			#endregion

			// The second pass works on what survived. For single-point Babu-Odeh models, case 1
			// leaves at most the one rate name matching the completion's phase.
			var fluidEntryPointType = ((Perforation)compModel.FluidLink).FluidEntryType;
			// Update outputs.
			if (fluidEntryPointType == FluidEntryType.SinglePoint)
			{
				if (compModel.CompletionModelType == DistributedCompletionType.PSSBabuOdeh ||
					compModel.CompletionModelType == DistributedCompletionType.SSBabuOdeh)
				{
					// Only the first LiquidRate entry is relabelled. Because it is the same object
					// the caller holds, the new unit, display name and resource key show through
					// the caller's list as well.
					var property = listCopy.FirstOrDefault(x => x.PropertyName == PropertyNames.LiquidRate);
					if (property != null)
					{
						property.UnitMeasurementName = PropertyNames.MassRateUnit;
						property.DisplayName = ResourceNames.SensitivityDescTransientFlowRate;
						property.VariableResourceKey = ResourceNames.SensitivityDescTransientFlowRateMass;
					}

					// A gas completion keeps GasRate instead, and it is relabelled the same way
					// with its own unit and resource keys.
					property = listCopy.FirstOrDefault(x => x.PropertyName == PropertyNames.GasRate);
					if (property != null)
					{
						property.UnitMeasurementName = PropertyNames.LiquidMassRateUnit;
						property.DisplayName = ResourceNames.CompletionGasRate;
						property.VariableResourceKey = ResourceNames.SensitivityDescGasRateMass;
					}
				}
			}
			// Returns the filtered copy, not the caller's list.
			return listCopy;
		}

		/// <summary>
		/// Validate PI model sensitivities based on gas or liquid model.
		/// </summary>
		/// <param name="compModel"></param>
		/// <param name="sensList"></param>
		/// <returns></returns>
		private static IList<SensitivityVariableDisplay> ValidateDisplaySensitivities(PIModel compModel, IList<SensitivityVariableDisplay> sensList)
		{
			// Copy so the caller's list stays intact.
			var listCopy = new List<SensitivityVariableDisplay>(sensList);

			#region Filter list
			// Final filter
			listCopy.RemoveAll(sensVar =>
			{
				// GasRate is hidden for a liquid model.
				if (sensVar.PropertyName == PropertyNames.GasRate &&
					compModel.IsGasModel == false)
					return true;

				// LiquidRate is hidden for a gas model. Every other name is kept whatever the
				// model type.
				if (sensVar.PropertyName == PropertyNames.LiquidRate &&
					compModel.IsGasModel == true)
					return true;
				
				return false;
			});
			#endregion

			return listCopy;
		}

		/// <summary>
		/// Properties which apply to a perforated completion.
		/// </summary>
		internal static List<string> PerforatedPropertyNames
		{
			// Callers get the shared static instance, not a copy, so any change made through it
			// affects every later filter and type check.
			get { return PerforatedPropertyNameList; }
		}

		/// <summary>
		/// Properties which apply to a gravel packed and perforated completion.
		/// </summary>
		internal static List<string> PerforatedPSFModelPropertyNames
		{
			// Same shared instance used by NotValidForWellCompletionType for
			// GravelPackedAndPerforated.
			get { return PerforatedPSFModelPropertyNameList; }
		}

		/// <summary>
		/// Properties which apply to a frac pack completion.
		/// </summary>
		internal static List<string> FracPackModelPropertyNames
		{
			// Same shared instance used by NotValidForWellCompletionType for FracPack.
			get { return FracPackModelPropertyNameList; }
		}

		/// <summary>
		/// List of darcy completion properties which don't apply when the Ratio Type is Absolute.
		/// </summary>
		private static List<string> DarcyRatioAbsoluteExcludedProperties
		{
			get
			{
				// Built on the first read and cached in the static field. Later reads reuse the
				// same list.
				if (DarcyRatioAbsoluteExcludedPropertyList == null)
				{
					// Ratio-form names, hidden when values are entered as absolutes.
					DarcyRatioAbsoluteExcludedPropertyList = new List<string>
					{
						Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompactedZonePermRatio),
						Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionIntervalRatio),
						Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionVerticalPermRatio),
						Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.DamagedZonePermRatio)
					};
				}

				return DarcyRatioAbsoluteExcludedPropertyList;
			}
		}

		/// <summary>
		/// List of darcy completion properties which don't apply when the Ratio Type is not Absolute.
		/// </summary>
		private static List<string> DarcyRatioNotAbsoluteExcludedProperties
		{
			get
			{
				// Built once on the first read, then reused.
				if (DarcyRatioNotAbsoluteExcludedPropertyList == null)
				{
					// Absolute-form counterparts, hidden when a ratio type is used. Each name
					// pairs with one in the other list, so for any ratio type exactly one form of
					// each pair is hidden.
					DarcyRatioNotAbsoluteExcludedPropertyList = new List<string>
					{
						Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompactedZonePermeability),
						Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionInterval),
						Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.CompletionVerticalPermeability),
						Expressions.GetPropertyName<DarcyCompletionModel, double>(c => c.DamagedZonePermeability)
					};
				}

				return DarcyRatioNotAbsoluteExcludedPropertyList;
			}
		}
		#endregion Internal methods

		#region Public methods
		/// <summary>
		/// Filters the display variables based on Ratio Type selected
		/// </summary>
		/// <param name="optionPropertyName">Property Name of the option</param>
		/// <param name="ratioType"> Ratio Type being used</param>
		/// <returns>Visibility of options</returns>
		public static bool NotValidForRatioType(string optionPropertyName, CompletionRatioType ratioType)
		{
			// For example, the name of CompletionIntervalRatio returns true under Absolute and
			// false under any other ratio type. The name of CompletionInterval gives the opposite
			// results.
			if (ratioType == CompletionRatioType.Absolute)
			{
				// Ratio Type: Absolute

				// Hide Ratio Type: Multiplier sensitivities
				if (DarcyRatioAbsoluteExcludedProperties.Contains(optionPropertyName))
				{
					// Apply filter
					return true;
				}
			}
			else
			{
				// Hide Ratio Type: Absolute sensitivities
				if (DarcyRatioNotAbsoluteExcludedProperties.Contains(optionPropertyName))
				{
					// Apply filter
					return true;
				}
			}

			// Names in neither list are never hidden by ratio type.
			return false;
		}

		/// <summary>
		/// Filters the display variables based on Completion Point Type selected
		/// </summary>
		/// <param name="completionType">Point Completion type</param>
		/// <param name="optionPropertyName">Property Name of the sensitivity variable</param>
		/// <returns>Visibility of options</returns>
		public static bool NotValidForWellCompletionType(PointCompletionType completionType,
			string optionPropertyName)
		{
			// Check whether the property is available for any point completion type
			if (IsAvailableForAnyCompletionType(optionPropertyName) == false)
				return false;
			// Names in none of the five lists already returned false above. Only completion-type
			// names reach this switch, and a name missing from the chosen type's list is reported
			// as not valid.
			switch (completionType)
			{
				case PointCompletionType.OpenHole:
					// For example, the name of GravelPermeability is in no open hole list entry,
					// so it is hidden for OpenHole. It is kept for OpenHoleGravelPack.
					if (OpenHolePropertyNames.Contains(optionPropertyName) == false)
						return true;
					break;
				case PointCompletionType.OpenHoleGravelPack:
					if (GravelPackCommonPropertyNames.Contains(optionPropertyName) == false)
						return true;
					break;
				case PointCompletionType.Perforated:
					// Gravel-only names such as GravelScreenSize pass the availability test but
					// are absent here, so they are hidden for Perforated.
					if (PerforatedPropertyNames.Contains(optionPropertyName) == false)
						return true;
					break;
				case PointCompletionType.GravelPackedAndPerforated:
					// GravelCasingInnerDiameter is also rejected by name, separately from the list
					// lookup.
					if (PerforatedPSFModelPropertyNames.Contains(optionPropertyName) == false ||
					    optionPropertyName == PropertyNames.GravelCasingInnerDiameter)
						return true;
					break;
				case PointCompletionType.FracPack:
					// GravelCasingInnerDiameter is rejected here too, separately from the frac
					// pack list lookup.
					if (FracPackModelPropertyNames.Contains(optionPropertyName) == false ||
						(optionPropertyName == PropertyNames.GravelCasingInnerDiameter))
						return true;
					break;
			}
			// Any completion type without a case here hides nothing.
			return false;
		}
		#endregion

		/// <summary>
		/// Checks whether the property applies to any point completion type.
		/// </summary>
		/// <param name="propertyName">Property Name of the sensitivity variable</param>
		/// <returns>True when any completion type uses the property</returns>
		private static bool IsAvailableForAnyCompletionType(string propertyName)
		{
			// The lists are scanned in this order, stopping at the first one that contains the
			// name. The return is false only after all five lists miss.
			return OpenHolePropertyNames.Contains(propertyName) ||
			       GravelPackCommonPropertyNames.Contains(propertyName) ||
			       PerforatedPropertyNames.Contains(propertyName) ||
			       PerforatedPSFModelPropertyNames.Contains(propertyName) ||
			       FracPackModelPropertyNames.Contains(propertyName);
		}
	}
}
