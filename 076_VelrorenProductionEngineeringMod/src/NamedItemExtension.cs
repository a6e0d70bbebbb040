/*
 * Filters a candidate list of sensitivity variables down to those that make sense for one model
 * object in its current configuration and for the running operation. The entry extension method
 * picks a handler by casting the object to each supported equipment type in turn, and the first
 * cast that succeeds decides. Each handler copies the incoming list into a new List and removes
 * entries with RemoveAll. In every RemoveAll predicate a true result means the entry is removed.
 * Fluid-related names go through a shared pair of helpers that work out the active gas and water
 * ratio types. IsSensitivityVariableValid reuses the same path to check a single variable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public static class NamedItemExtension
	{
		/// <summary>
		/// The cast chain is ordered, so an object that matches several of these types is handled
		/// only by the earliest matching branch. Moving a branch changes which rules apply. An
		/// object matching none of them gets back the very list instance it was given, not a copy.
		/// The parent and type arguments are used only by the UserEquipment branch.
		/// </summary>
		public static IList<SensitivityVariableDisplay> ValidateDisplaySensitivities(
			this NamedItem item,
			NamedItem parent,
			SensitivityVariableType type,
			IList<SensitivityVariableDisplay> list,
			Model model,
			bool excludeFluidProperties,
			Operation operation)
		{
			var perf = item as Perforation;
			if (perf != null)
			{
				return ValidateCompletionDisplaySensitivities(perf, list, model, excludeFluidProperties, operation);
			}

			var multiPhaseBooster = item as MultiphaseBooster;
			if (multiPhaseBooster != null)
			{
				return ValidateMPBDisplaySensitivities(multiPhaseBooster, list);
			}

			var source = item as Source;
			if (source != null)
			{
				return ValidateSourceDisplaySensitivities(source, list, model, excludeFluidProperties, operation);
			}

			var multiplierAdder = item as MultiplierAdder;
			if (multiplierAdder != null)
			{
				return ValidateMultiplierAdderDisplaySensitivities(multiplierAdder, list);
			}

			var fcv = item as FlowControlValve;
			if (fcv != null)
			{
				return ValidateFlowControlValveDisplaySensitivities(fcv, list);
			}

			var specialSensObject = item as SpecialSensObject;
			if (specialSensObject != null)
			{
				return ValidateSpecialSensObjectDisplaySensitivities(specialSensObject, list, operation);
			}

			var heatExchanger = item as HeatExchanger;
			if (heatExchanger != null)
			{
				return ValidateHeatExchangerDisplaySensitivities(heatExchanger, list);
			}

			var genericEquipment = item as GenericEquipment;
			if (genericEquipment != null)
			{
				return ValidateGenericEquipmentDisplaySensitivities(genericEquipment, list);
			}

			var injector = item as Injector;
			if (injector != null)
			{
				return ValidateInjectorDisplaySensitivities(injector, list, model, excludeFluidProperties, operation);
			}

			var gasInject = item as GasLiftInjection;
			if (gasInject != null)
			{
				return ValidateGasLiftInjectionDisplaySensitivities(gasInject, list, operation);
			}

			var pump = item as Pump;
			if (pump != null)
			{
				return ValidatePumpDisplaySensitivities(pump, list);
			}

			var choke = item as Choke;
			if (choke != null)
			{
				return ValidateChokeDisplaySensitivities(list);
			}

			var pcp = item as PCP;
			if (pcp != null)
			{
				return ValidatePCPDisplaySensitivities(pcp, list);
			}

			var rdpump = item as RodPump;
			if (rdpump != null)
			{
				return ValidateRodPumpDisplaySensitivities(rdpump, list);
			}

			var tubing = item as TubingSection;
			if (tubing != null)
			{
				return ValidateTubingDisplaySensitivities(list);
			}

			var pipe = item as Pipe;
			if (pipe != null)
			{
				return ValidatePipeDisplaySensitivities(pipe, list);
			}

			var equipment = item as UserEquipment;
			if (equipment != null)
			{
				return ValidateUserEquipmentDisplaySensitivities(equipment, list, parent, type);
			}

			var wellString = item as WellString;
			if (wellString != null)
			{
				return ValidateWellStringDisplaySensitivities(wellString, list, operation);
			}
			return list;
		}

		public static bool IsSensitivityVariableValid(this SensitivityVariableDisplay sensitivityVariable, Operation operation)
		{
			if (sensitivityVariable == null || sensitivityVariable.BaseObject == null)
			{
				return false;
			}

			// The variable is checked against the object it belongs to, with a null parent and
			// excludeFluidProperties set to false. operation must be non-null, because
			// operation.Model is read here. It counts as valid when it survives the filter, so an
			// object type that no handler matches always yields true.
			var validatedList = sensitivityVariable.BaseObject.ValidateDisplaySensitivities(null, sensitivityVariable.VariableType, new List<SensitivityVariableDisplay> { sensitivityVariable }, operation.Model, false, operation);
			return validatedList.Count > 0;
		}

		private static IList<SensitivityVariableDisplay> ValidateGasLiftInjectionDisplaySensitivities(GasLiftInjection equipment, IList<SensitivityVariableDisplay> list, Operation operation)
		{
			var validatedList = new List<SensitivityVariableDisplay>(list);
			// Any entry whose owner is not a GasLiftInjection falls through to return true and is
			// dropped. Only gas-lift-owned entries that a branch below explicitly keeps survive.
			validatedList.RemoveAll(
				sensVar =>
				{
					var gi = sensVar.PropertyOwner as GasLiftInjection;
					if (gi != null)
					{
						// The wellhead setting is read from the equipment argument, not from the
						// owner of each entry. With a gas lift valve, NominalGaslift is the only
						// entry that can survive, and only under a SystemPerformanceOperation.
						if (equipment.ParentWellHead.UseGasliftValve)
						{
							if (operation is SystemPerformanceOperation && sensVar.PropertyName == SensitivityVariable.NominalGaslift.Name)
							{
								return false;
							}
						}
						else if (!GasLiftTypeCheck(equipment, operation, sensVar))
						{
							return false;
						}
					}
					return true;
				});
			return validatedList;
		}

		/// <summary>
		/// A false result means keep. It is returned only when the variable matches the active gas
		/// lift type, or when it is the Alhanati safety factor and the wellhead's Alhanati check is
		/// on. Every other name returns true and is removed.
		/// </summary>
		private static bool GasLiftTypeCheck(GasLiftInjection injection, Operation operation, SensitivityVariableDisplay sensVar)
		{
			if (injection.GasLiftType == GasLiftType.InjectionGasRate &&
				sensVar.PropertyName == SensitivityVariable.GasliftInjectionRate.Name &&
				sensVar.PropertyOwner is GasLiftInjection)
			{
				return false;
			}
			if (injection.GasLiftType == GasLiftType.GLRIncrease &&
				sensVar.PropertyName == SensitivityVariable.GLRIncrease.Name &&
				sensVar.PropertyOwner is GasLiftInjection)
			{
				return false;
			}
			// Example: with GasLiftType GLR, OilFlowRate is kept for a SystemPerformanceOperation.
			// It is dropped for a VFPTablesOperation or when operation is null, because then this
			// branch does not apply and the method returns true.
			if (injection.GasLiftType == GasLiftType.GLR &&
				sensVar.PropertyName == SensitivityVariable.OilFlowRate.Name &&
				sensVar.PropertyOwner is GasLiftInjection &&
				operation != null && !(operation is VFPTablesOperation))
			{
				return false;
			}
			if (sensVar.PropertyName == SensitivityVariable.AlhanatiSafetyFactor.Name && injection.ParentWellHead.AlhanatiCheck)
			{
				return false;
			}
			return true;
		}

		private static IList<SensitivityVariableDisplay> ValidatePCPDisplaySensitivities(PCP pcp, IList<SensitivityVariableDisplay> list)
		{
			var validatedList = new List<SensitivityVariableDisplay>(list);
			validatedList.RemoveAll(
				sensVar =>
				{
					// The casing outside diameter survives only for a top-drive PCP. Every other
					// name is kept.
					if (sensVar.PropertyName == Resources.CasingOutsideDiameter && !pcp.IsTopDrive)
					{
						return true;
					}
					return false;
				});
			return validatedList;
		}

		public static IList<SensitivityVariableDisplay> ValidateSourceDisplaySensitivities(Source source, IList<SensitivityVariableDisplay> list, Model model, bool excludeFluidProperties, Operation operation)
		{
			var validatedList = new List<SensitivityVariableDisplay>(list);
			// Only names in SensitivityVariable.FluidProperties can be removed here. Every other
			// name survives whatever the fluid state.
			validatedList.RemoveAll(
				sensVar => SensitivityVariable.FluidProperties.Contains(sensVar.PropertyName) &&
				InvalidFluidSensitivity(sensVar, model, source, excludeFluidProperties, operation));

			return validatedList;
		}

		private static IList<SensitivityVariableDisplay> ValidateCompletionDisplaySensitivities(Perforation perf, IList<SensitivityVariableDisplay> list, Model model, bool excludeFluidProperties, Operation operation)
		{
			var validatedList = new List<SensitivityVariableDisplay>(list);
			validatedList.RemoveAll(
				sensVar =>
				{
					// CompModel is read again for each entry. An entry is dropped by the first
					// rule that matches, and if none does it still has to pass the fluid check at
					// the end.
					var darcy = perf.CompModel as DarcyCompletionModel;
					if (darcy != null)
					{
						// With mechanical or rate-dependent skin calculation on, the rules come
						// from the ratio type, the completion type and the perforation skin
						// method.
						if (darcy.CalculateMechanicalSkin || darcy.CalculateRateDependentSkin)
						{
							if (CompletionExtension.NotValidForRatioType(sensVar.PropertyName, darcy.RatioType))
							{
								return true;
							}
							if (CompletionExtension.NotValidForWellCompletionType(darcy.WellCompletionType, sensVar.PropertyName))
							{
								return true;
							}
							// DistFromTopOfShot is kept for perforated completions only when the
							// Karakas–Tariq skin method is selected.
							if ((darcy.WellCompletionType == PointCompletionType.Perforated ||
								darcy.WellCompletionType == PointCompletionType.GravelPackedAndPerforated) &&
								darcy.PerfSkinMethod != PerforationSkinMethod.KarakasTariq &&
								sensVar.PropertyName == SensitivityVariable.DistFromTopOfShot.Name)
							{
								return true;
							}
						}
						else
						{
							// With no skin calculation, every perforation, PSF-model and frac-pack
							// property is dropped, because none of them feeds a result.
							if (CompletionExtension.PerforatedPropertyNames.Contains(sensVar.PropertyName) ||
								CompletionExtension.PerforatedPSFModelPropertyNames.Contains(sensVar.PropertyName) ||
								CompletionExtension.FracPackModelPropertyNames.Contains(sensVar.PropertyName))
							{
								return true;
							}
						}
					}
					else
					{
						// This branch also runs when CompModel is null or is some other model
						// type. In that case only the fixed name lists below apply.
						var dist = perf.CompModel as DistributedCompletionModel;
						if (dist != null && dist.CalculateSkin && CompletionExtension.NotValidForRatioType(sensVar.PropertyName, dist.RatioType))
						{
							return true;
						}

						// These eight names are dropped for every non-Darcy completion, whether or
						// not skin is calculated.
						if (sensVar.PropertyName == SensitivityVariable.BVSkin.Name || sensVar.PropertyName == SensitivityVariable.HawkinsSkin.Name || sensVar.PropertyName == SensitivityVariable.DistributedFrictionFactor.Name || sensVar.PropertyName == SensitivityVariable.VelocityStressFraction.Name)
						{
							return true;
						}

						if (sensVar.PropertyName == SensitivityVariable.WellboreRadius.Name || sensVar.PropertyName == SensitivityVariable.DistFromTopOfShot.Name || sensVar.PropertyName == SensitivityVariable.Porosity.Name || sensVar.PropertyName == SensitivityVariable.ShotDensity.Name)
						{
							return true;
						}
					}

					return SensitivityVariable.FluidProperties.Contains(sensVar.PropertyName) &&
							InvalidFluidSensitivity(sensVar, model, perf, excludeFluidProperties, operation);
				});

			return validatedList;
		}

		/// <summary>
		/// Returns true when the fluid variable must be hidden. In black-oil mode with a
		/// BlackOilFluid, the ratio types come from the first available source, in this order: the
		/// operation's boundary pair when phase ratios are used, then the source's own overrides,
		/// then the fluid itself.
		/// </summary>
		private static bool InvalidFluidSensitivity(SensitivityVariableDisplay sensitivityVariable, Model model, IOverrideFluidSource source, bool excludeFluidProperties, Operation operation)
		{
			var fluid = source.GetAssociatedFluid(model);

			if (model.FluidType == FluidMode.fluidBlackOil)
			{
				var blackOilFluid = fluid as BlackOilFluid;
				if (blackOilFluid != null)
				{
					var systemOperation = operation as SystemPerformanceOperation;
					if (systemOperation != null && systemOperation.UsePhaseRatio)
					{
						var boundary = systemOperation.GetBoundaryPair(source as NamedItem);
						if (boundary != null)
						{
							// The boundary pair wins over the source and fluid settings only when
							// the operation uses phase ratios and GetBoundaryPair finds an entry
							// for this source.
							return IsInvalidFluidSensitivity(sensitivityVariable, boundary.UseGasRatio, boundary.UseWaterRatio, excludeFluidProperties);
						}
					}
					if (source.UseFluidOverrides)
					{
						return IsInvalidFluidSensitivity(sensitivityVariable, source.UseGasRatio, source.UseWaterRatio, excludeFluidProperties);
					}
					return IsInvalidFluidSensitivity(sensitivityVariable, blackOilFluid.UseGasRatio, blackOilFluid.UseWaterRatio, excludeFluidProperties);
				}
			}

			// This path is reached outside black-oil mode, or when the associated fluid is not a
			// BlackOilFluid. When the source does not use fluid overrides, the exclude flag is
			// forced to true. IsInvalidFluidSensitivity then returns true for every name, so all
			// fluid variables are hidden.
			if (fluid == null || !model.AllowOverrideRatios() ||
				IsInvalidFluidSensitivity(sensitivityVariable, source.UseGasRatio, source.UseWaterRatio, @excludeFluidProperties || !source.UseFluidOverrides))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true for any name that is not tied to the active ratio types. For a name that is
		/// tied to them, it returns excludeFluidProperties. Example: with GOR and WGR and the flag
		/// false, GasOilRatio and WaterGasRatio are kept while OilFlowRate and GasWaterRatio are
		/// hidden. With the flag true, every name is hidden.
		/// </summary>
		private static bool IsInvalidFluidSensitivity(SensitivityVariableDisplay sensitivityVariable, GasOilRatioType gasOilRatioType, GasWaterRatioType gasWaterRatioType, bool excludeFluidProperties)
		{
			// Bubble point pressure, LGR and OGR do not depend on the ratio types, so only the
			// exclude flag decides them.
			if (sensitivityVariable.PropertyName == SensitivityVariable.BubblePointPressure.Name || sensitivityVariable.PropertyName == SensitivityVariable.LGR.Name || sensitivityVariable.PropertyName == SensitivityVariable.OGR.Name)
			{
				return excludeFluidProperties;
			}
			if (gasOilRatioType == GasOilRatioType.NoGOR && sensitivityVariable.PropertyName == SensitivityVariable.OilFlowRate.Name)
			{
				return excludeFluidProperties;
			}

			if (gasOilRatioType == GasOilRatioType.GOR && sensitivityVariable.PropertyName == SensitivityVariable.GasOilRatio.Name)
			{
				return excludeFluidProperties;
			}

			if (gasOilRatioType == GasOilRatioType.LGR && sensitivityVariable.PropertyName == SensitivityVariable.LiquidGasRatio.Name)
			{
				return excludeFluidProperties;
			}
			if (gasOilRatioType == GasOilRatioType.OGR && sensitivityVariable.PropertyName == SensitivityVariable.OilGasRatio.Name)
			{
				return excludeFluidProperties;
			}
			if (gasWaterRatioType == GasWaterRatioType.NoGWR && sensitivityVariable.PropertyName == SensitivityVariable.WaterFlowRate.Name)
			{
				return excludeFluidProperties;
			}
			if (gasWaterRatioType == GasWaterRatioType.GWR && sensitivityVariable.PropertyName == SensitivityVariable.GasWaterRatio.Name)
			{
				return excludeFluidProperties;
			}
			if (gasWaterRatioType == GasWaterRatioType.WGR && sensitivityVariable.PropertyName == SensitivityVariable.WaterGasRatio.Name)
			{
				return excludeFluidProperties;
			}

			return true;
		}

		private static IList<SensitivityVariableDisplay> ValidateMultiplierAdderDisplaySensitivities(MultiplierAdder equipment, IList<SensitivityVariableDisplay> list)
		{
			var validatedList = new List<SensitivityVariableDisplay>(list);
			// Exactly one kind of value survives. MultiplierAdderValue is kept in multiplier mode
			// or when a numeric Adder is set. When Adder is NaN, only the MAS rate matching
			// AdderRateType is kept. Every other name is removed.
			validatedList.RemoveAll(
				sensVar =>
				{
					if (equipment.UseAsMultiplier)
					{
						if (sensVar.PropertyName == SensitivityVariable.MultiplierAdderValue.Name)
						{
							return false;
						}
					}
					else
					{
						if (!double.IsNaN(equipment.Adder))
						{
							if (sensVar.PropertyName == SensitivityVariable.MultiplierAdderValue.Name)
							{
								return false;
							}
						}
						else
						{
							if (equipment.AdderRateType == FlowRateType.LiquidFlowRate && sensVar.PropertyName == SensitivityVariable.MASLiquidFlowRate.Name)
							{
								return false;
							}
							if (equipment.AdderRateType == FlowRateType.GasFlowRate && sensVar.PropertyName == SensitivityVariable.MASGasFlowRate.Name)
							{
								return false;
							}
							if (equipment.AdderRateType == FlowRateType.MassFlowRate && sensVar.PropertyName == SensitivityVariable.MASMassFlowRate.Name)
							{
								return false;
							}
						}
					}

					return true;
				});
			return validatedList;
		}

		private static IList<SensitivityVariableDisplay> ValidateFlowControlValveDisplaySensitivities(FlowControlValve equipment, IList<SensitivityVariableDisplay> list)
		{
			var validatedList = new List<SensitivityVariableDisplay>(list);
			validatedList.RemoveAll(
				sensVar =>
				{
					// Both name lists are rebuilt for every entry that RemoveAll visits. They are
					// local to the predicate.
					var minimumPressureValveProperties = new List<string>
					{
						SensitivityVariable.ValvePressureDrop.Name,
						SensitivityVariable.ValveCriticalPressureRatio.Name,
						SensitivityVariable.ValveNominalDiameter.Name,
						SensitivityVariable.ValveFlowCoefficient.Name,
						SensitivityVariable.ValvePressureLoss.Name
					};

					var maximumFlowValveProperties = new List<string>
					{
						SensitivityVariable.LiquidMassFlowRate.Name,
						SensitivityVariable.WaterMassFlowRate.Name,
						SensitivityVariable.GasMassFlowRate.Name,
						SensitivityVariable.OilMassFlowRate.Name
					};

					// Each of the four mass-rate names is dropped unless it is the one name paired
					// with MaxFlowRateType in this switch. Example: with GasFlowRate, only
					// LiquidMassFlowRate of the four survives. With an unlisted type, all four go.
					if (maximumFlowValveProperties.Contains(sensVar.PropertyName))
					{
						switch (equipment.MaxFlowRateType)
						{
							case MaximumFcvFlowRateType.LiquidFlowRate:
								return sensVar.PropertyName != SensitivityVariable.WaterMassFlowRate.Name;
							case MaximumFcvFlowRateType.WaterFlowRate:
								return sensVar.PropertyName != SensitivityVariable.OilMassFlowRate.Name;
							case MaximumFcvFlowRateType.GasFlowRate:
								return sensVar.PropertyName != SensitivityVariable.LiquidMassFlowRate.Name;
							case MaximumFcvFlowRateType.MassFlowRate:
								return sensVar.PropertyName != SensitivityVariable.GasMassFlowRate.Name;
							default:
								return true;
						}
					}

					// Generic valve rules: the critical pressure ratio survives only with the
					// PressureRatioBelowWhichGasFlowRateIsCapped option, and diameter and flow
					// coefficient survive only with PortDiameter. Pressure loss is always dropped,
					// while pressure drop falls through to the last rule.
					if (equipment.IsGeneric)
					{
						if (sensVar.PropertyName == SensitivityVariable.ValveCriticalPressureRatio.Name)
						{
							return equipment.GenericValveOption != GenericValveOptions.PressureRatioBelowWhichGasFlowRateIsCapped;
						}
						if (sensVar.PropertyName == SensitivityVariable.ValveNominalDiameter.Name ||
							sensVar.PropertyName == SensitivityVariable.ValveFlowCoefficient.Name)
						{
							return !(equipment.GenericValveOption == GenericValveOptions.PortDiameter);
						}
						if (sensVar.PropertyName == SensitivityVariable.ValvePressureLoss.Name)
						{
							return true;
						}
					}
					else if (minimumPressureValveProperties.Contains(sensVar.PropertyName))
					{
						return true;
					}

					// Any remaining name is kept, except ValveLiquidFlowRate, which is dropped
					// when the valve calculates its own critical pressure ratio.
					return sensVar.PropertyName == SensitivityVariable.ValveLiquidFlowRate.Name &&
						equipment.CalculateCriticalPressureRatio;
				});

			return validatedList;
		}

		private static IList<SensitivityVariableDisplay> ValidateSpecialSensObjectDisplaySensitivities(SpecialSensObject item, IList<SensitivityVariableDisplay> list, Operation operation)
		{
			var validatedList = new List<SensitivityVariableDisplay>(list);
			validatedList.RemoveAll(
				sensVar =>
				{
					// Works like an allow-list for each SensitivityType. Each case keeps only the
					// names it returns false for, and an unlisted type drops everything.
					switch (item.SensitivityType)
					{
						case SpecialSensObjectType.Fluid:
							if (sensVar.PropertyName == SensitivityVariable.WaterCut.Name ||
								sensVar.PropertyName == SensitivityVariable.InjectionCO2Fraction.Name ||
								sensVar.PropertyName == SensitivityVariable.InjectionGasSpecificGravity.Name ||
								sensVar.PropertyName == SensitivityVariable.PH.Name ||
								sensVar.PropertyName == SensitivityVariable.InjectionGasN2Fraction.Name)
							{
								return true;
							}

							// If the fluid is not a black-oil fluid, or DataHelper.IsNullObject
							// reports it as a null object, every remaining fluid entry is dropped.
							// Otherwise only bubble point pressure, LGR and OGR survive.
							var blackOilFluid = item.Fluid as BlackOilFluid;
							if (DataHelper.IsNullObject(blackOilFluid))
							{
								return true;
							}
							if (sensVar.PropertyName == SensitivityVariable.BubblePointPressure.Name ||
								sensVar.PropertyName == SensitivityVariable.LGR.Name ||
								sensVar.PropertyName == SensitivityVariable.OGR.Name)
							{
								return false;
							}
							return true;
						case SpecialSensObjectType.SystemData:
							var glDiagnosticsOperation = operation as GLDiagnosticsOperation;
							// Under GL diagnostics, only the target liquid and total rates
							// survive. In other operations, the injected gas fractions and the
							// inlet separator pressure are also kept.
							if (glDiagnosticsOperation != null)
							{
								if (sensVar.PropertyName == SensitivityVariable.TargetLiquidRate.Name ||
									sensVar.PropertyName == SensitivityVariable.TargetTotalRate.Name)
								{
									return false;
								}
								return true;
							}
							if (sensVar.PropertyName == SensitivityVariable.InjectedCO2Fraction.Name ||
								sensVar.PropertyName == SensitivityVariable.InletSeparatorP.Name ||
								sensVar.PropertyName == SensitivityVariable.InjectedN2Fraction.Name ||
								sensVar.PropertyName == SensitivityVariable.TargetLiquidRate.Name ||
								sensVar.PropertyName == SensitivityVariable.TargetTotalRate.Name)
							{
								return false;
							}
							return true;
						case SpecialSensObjectType.GasliftData:
							// A GLResponseOperation keeps only the maximum and imposed gas rates
							// and the injection WHP. Any other operation that is not a
							// SingleBranchOperation, or whose producer is not a WellHead, drops
							// every gas lift entry.
							if (operation is GLResponseOperation)
							{
								if (sensVar.PropertyName == SensitivityVariable.MaxInjectionGasRate.Name ||
									sensVar.PropertyName == SensitivityVariable.ImposedGasRate.Name ||
									sensVar.PropertyName == SensitivityVariable.InjectionWHP.Name)
								{
									return false;
								}
								return true;
							}
							var singleBranchOperation = operation as SingleBranchOperation;
							if (singleBranchOperation == null)
							{
								return true;
							}

							var glDiag = operation as GLDiagnosticsOperation;
							var wellHead = singleBranchOperation.Producer as WellHead;
							if (wellHead == null)
							{
								return true;
							}
							// A case that hits break, because the wellhead condition is false,
							// does not decide anything. The entry then goes on to the
							// GaslifRate/InjectionGLR check and the second switch below.
							switch (sensVar.PropertyName)
							{
								case Resources.TargetInjectionGasPressure:
									if (wellHead.CanSensetizeOnInjectionParams)
									{
										if (glDiag != null)
										{
											// Under GL diagnostics, the target injection gas
											// pressure is dropped when the diagnostics type is
											// FixedInjection and kept for any other type.
											return glDiag.DiagnosticsType == GLDiagnosticType.FixedInjection;
										}
										if (operation.VpcOrMultiPointing(wellHead))
										{
											return wellHead.DiagnosticsType == GLDiagnosticType.FixedInjection;
										}
										if (wellHead.VpcOrMultiPointing() && wellHead.DiagnosticsType == GLDiagnosticType.FixedInjection)
										{
											// Assigning these properties changes the shared
											// display object itself, not just its place in this
											// list. The List copy holds the same references, so
											// the caller's entry and any later use of it see the
											// new label.
											sensVar.DisplayName = CoreStrings.TargetInjectionGasPressure;
											sensVar.VariableResourceKey = CoreStrings.TargetInjectionGasPressure;
										}
										return false;
									}
									break;
								// The CO2 mole fraction is kept whenever the wellhead can
								// sensitise on injection parameters. Otherwise the entry falls
								// through to the later checks.
								case Resources.InjectionGasMoleFractionOfCO2:
									if (wellHead.CanSensetizeOnInjectionParams)
									{
										return false;
									}
									break;
								case Resources.InjectionRate:
									if (wellHead.UseGasliftValve)
									{
										if (glDiag != null)
										{
											// The relabel happens before the removal decision, so
											// under GL diagnostics the display object is
											// relabelled even when the entry is then dropped
											// because the type is FixedRate.
											sensVar.DisplayName = CoreStrings.TargetInjectionRate;
											sensVar.VariableResourceKey = CoreStrings.TargetInjectionRate;
											return glDiag.DiagnosticsType == GLDiagnosticType.FixedRate;
										}
										if (operation.VpcOrMultiPointing(wellHead))
										{
											return wellHead.DiagnosticsType == GLDiagnosticType.FixedRate;
										}
										if (wellHead.VpcOrMultiPointing() && wellHead.DiagnosticsType == GLDiagnosticType.FixedRate)
										{
											sensVar.DisplayName = CoreStrings.TargetInjectionRate;
											sensVar.VariableResourceKey = CoreStrings.TargetInjectionRate;
										}
										return false;
									}
									break;
							}

							if (sensVar.PropertyName == SensitivityVariable.GaslifRate.Name ||
								sensVar.PropertyName == SensitivityVariable.InjectionGLR.Name)
							{
								// With a gas lift valve, these rates are dropped under GL
								// diagnostics and in every case that is not VPC or multi-pointing.
								// When it is VPC or multi-pointing, they are dropped only for
								// FixedInjection or FixedBoth diagnostics.
								if (wellHead.UseGasliftValve)
								{
									if (glDiag != null)
									{
										return true;
									}
									if (operation.VpcOrMultiPointing(wellHead))
									{
										return wellHead.DiagnosticsType == GLDiagnosticType.FixedInjection ||
										                wellHead.DiagnosticsType == GLDiagnosticType.FixedBoth;
									}
									return true;
								}
							}

							switch (sensVar.PropertyName)
							{
								case Resources.InjectionGLR:
									if (wellHead.UseGasliftValve)
									{
										return glDiag != null || operation.VpcOrMultiPointing(wellHead);
									}
									break;
								case Resources.InjectionWHP:
									if (wellHead.CanSensetizeOnInjectionParams)
									{
										// Injection WHP is dropped when the gas lift input
										// associates an existing fluid, and kept for any other
										// input option.
										return wellHead.GasLiftInputOption == GasLiftInputOption.AssociateExistingFluid;
									}
									break;
							}
							return true;

						default:
							return true;
					}
				});
			return validatedList;
		}

		private static IList<SensitivityVariableDisplay> ValidateHeatExchangerDisplaySensitivities(HeatExchanger equipment, IList<SensitivityVariableDisplay> list)
		{
			var validatedList = new List<SensitivityVariableDisplay>(list);
			validatedList.RemoveAll(
				sensVar =>
				{
					// Only the variable that belongs to each active spec survives. EqPressureDrop
					// survives only with the dischargePressure spec and EqDischargePressure only
					// with pressureDrop. Each temperature variable survives only with its matching
					// temperature spec, and all other names are removed.
					if (sensVar.PropertyName == SensitivityVariable.EqPressureDrop.Name &&
					    equipment.PressureSpec == HeatExchangerPressureSpec.dischargePressure)
					{
						return false;
					}
					if (sensVar.PropertyName == SensitivityVariable.EqDischargePressure.Name &&
					    equipment.PressureSpec == HeatExchangerPressureSpec.pressureDrop)
					{
						return false;
					}

					if (sensVar.PropertyName == SensitivityVariable.EqDischargeTemperature.Name &&
					    equipment.TemperatureSpec == EquipmentTemperatureSpec.dischargeTemperature)
					{
						return false;
					}
					if (sensVar.PropertyName == SensitivityVariable.EqDuty.Name &&
					    equipment.TemperatureSpec == EquipmentTemperatureSpec.duty)
					{
						return false;
					}
					if (sensVar.PropertyName == SensitivityVariable.EqDeltaTemperature.Name &&
					    equipment.TemperatureSpec == EquipmentTemperatureSpec.deltaTemperature)
					{
						return false;
					}
					return true;
				});
			return validatedList;
		}

		private static IList<SensitivityVariableDisplay> ValidateGenericEquipmentDisplaySensitivities(GenericEquipment equipment, IList<SensitivityVariableDisplay> list)
		{
			var validatedList = new List<SensitivityVariableDisplay>(list);
			validatedList.RemoveAll(
				sensVar =>
				{
					// Follows the same allow-list pattern as the heat exchanger, with an added
					// pressure-ratio spec. EqPressureDrop is tied to dischargePressure,
					// EqDischargePressure to deltaPressure, and EqProcessPressureRatio to
					// pressureRatio.
					if (sensVar.PropertyName == SensitivityVariable.EqPressureDrop.Name &&
					    equipment.PressureSpec == EquipmentPressureSpec.dischargePressure)
					{
						return false;
					}
					if (sensVar.PropertyName == SensitivityVariable.EqDischargePressure.Name &&
					    equipment.PressureSpec == EquipmentPressureSpec.deltaPressure)
					{
						return false;
					}
					if (sensVar.PropertyName == SensitivityVariable.EqProcessPressureRatio.Name &&
					    equipment.PressureSpec == EquipmentPressureSpec.pressureRatio)
					{
						return false;
					}
					if (sensVar.PropertyName == SensitivityVariable.EqDischargeTemperature.Name &&
					    equipment.TemperatureSpec == EquipmentTemperatureSpec.dischargeTemperature)
					{
						return false;
					}
					if (sensVar.PropertyName == SensitivityVariable.EqDuty.Name &&
					    equipment.TemperatureSpec == EquipmentTemperatureSpec.duty)
					{
						return false;
					}
					if (sensVar.PropertyName == SensitivityVariable.EqDeltaTemperature.Name &&
					    equipment.TemperatureSpec == EquipmentTemperatureSpec.deltaTemperature)
					{
						return false;
					}
					return true;
				});
			return validatedList;
		}

		private static IList<SensitivityVariableDisplay> ValidateInjectorDisplaySensitivities(Injector equipment, IList<SensitivityVariableDisplay> list, Model model, bool excludeFluidProperties, Operation operation)
		{
			var validatedList = new List<SensitivityVariableDisplay>(list);

			validatedList.RemoveAll(
				sensVar =>
				{
					// The flow rate that matches FlowrateType is kept, and LiquidMassRate is
					// always kept.
					if (equipment.FlowrateType == FlowRateType.LiquidFlowRate && sensVar.PropertyName == SensitivityVariable.ValveLiquidFlowRate.Name)
					{
						return false;
					}
					if (equipment.FlowrateType == FlowRateType.GasFlowRate && sensVar.PropertyName == SensitivityVariable.GasVolumetricFlowRate.Name)
					{
						return false;
					}
					if (equipment.FlowrateType == FlowRateType.MassFlowRate && sensVar.PropertyName == SensitivityVariable.LiquidMassFlowRate.Name)
					{
						return false;
					}
					if (sensVar.PropertyName == SensitivityVariable.LiquidMassRate.Name)
					{
						return false;
					}
					// Unlike the Source handler, this removes every other non-fluid name. Fluid
					// properties survive only when InvalidFluidSensitivity returns false.
					return !SensitivityVariable.FluidProperties.Contains(sensVar.PropertyName) ||
						InvalidFluidSensitivity(sensVar, model, equipment, excludeFluidProperties, operation);
				});
			return validatedList;
		}

		private static IList<SensitivityVariableDisplay> ValidateChokeDisplaySensitivities(IList<SensitivityVariableDisplay> list)
		{
			var validatedList = new List<SensitivityVariableDisplay>(list);
			validatedList.RemoveAll(
				sensVar =>
				{
					// The critical pressure ratio is the only name a choke drops. The choke's own
					// settings are never read.
					if (sensVar.PropertyName == SensitivityVariable.ValveCriticalPressureRatio.Name)
					{
						return true;
					}
					return false;
				});
			return validatedList;
		}

		private static IList<SensitivityVariableDisplay> ValidatePumpDisplaySensitivities(Pump equipment, IList<SensitivityVariableDisplay> list)
		{
			var validatedList = new List<SensitivityVariableDisplay>(list);
			validatedList.RemoveAll(
				sensVar =>
				{
					// A reciprocating compressor drops EqEfficiency. Any compressor or expander
					// also drops polytropic efficiency.
					var comp = equipment as Compressor;
					if (comp != null && comp.IsReciprocating && sensVar.PropertyName == SensitivityVariable.EqEfficiency.Name)
					{
						return true;
					}
					if (equipment is Compressor || equipment is Expander)
					{
						if (sensVar.PropertyName == SensitivityVariable.EqPolytropicEfficiency.Name)
						{
							return true;
						}
					}
					if (sensVar.PropertyName == SensitivityVariable.EqSpecificSpeed.Name ||
						sensVar.PropertyName == SensitivityVariable.EqPolytropicEfficiency.Name)
					{
						// Specific speed and polytropic efficiency survive only when curves are
						// used and catalog data exists. The condition reduces to !UseCurves ||
						// CatalogData == null.
						if (!equipment.UseCurves || (equipment.UseCurves && equipment.CatalogData == null))
						{
							return true;
						}
					}

					return false;
				});
			return validatedList;
		}

		private static IList<SensitivityVariableDisplay> ValidateRodPumpDisplaySensitivities(RodPump pump, IList<SensitivityVariableDisplay> list)
		{
			// The invalid-name array depends only on the pump, so it is built once, before the
			// per-entry predicate runs.
			var invalidList = GetRodPumpInvalidPropertyNames(pump);

			var validatedList = new List<SensitivityVariableDisplay>(list);
			validatedList.RemoveAll(
				sensVar =>
				{
					return invalidList.Contains(sensVar.PropertyName);
				});
			return validatedList;
		}

		private static IList<SensitivityVariableDisplay> ValidateTubingDisplaySensitivities(IList<SensitivityVariableDisplay> list)
		{
			var validatedList = new List<SensitivityVariableDisplay>(list);
			validatedList.RemoveAll(
				sensVar =>
				{
					// These three tubing names are always dropped for a tubing section, whatever
					// its settings.
					if (sensVar.PropertyName == SensitivityVariable.TubingInnerDiameter.Name ||
						sensVar.PropertyName == SensitivityVariable.TubingOuterDiameter.Name ||
						sensVar.PropertyName == SensitivityVariable.TubingRoughness.Name)
					{
						return true;
					}

					return false;
				});
			return validatedList;
		}

		private static IList<SensitivityVariableDisplay> ValidatePipeDisplaySensitivities(Pipe pipe, IList<SensitivityVariableDisplay> list)
		{
			var validatedList = new List<SensitivityVariableDisplay>(list);
			validatedList.RemoveAll(
				sensVar =>
				{
					// Which name set is dropped depends on AnnulusFlow. With annulus flow, the
					// annulus diameter and area go. Without it, the pipe inner and outer diameters
					// and the roughness go.
					if (pipe.AnnulusFlow)
					{
						if (sensVar.PropertyName == SensitivityVariable.AnnulusDiameter.Name ||
							sensVar.PropertyName == SensitivityVariable.AnnulusArea.Name)
						{
							return true;
						}
					}
					else if (sensVar.PropertyName == SensitivityVariable.PipeInnerDiameter.Name ||
						sensVar.PropertyName == SensitivityVariable.PipeOuterDiameter.Name ||
						sensVar.PropertyName == SensitivityVariable.PipeRoughness.Name)
					{
						return true;
					}
					return false;
				});
			return validatedList;
		}

		private static string[] GetRodPumpInvalidPropertyNames(RodPump pump)
		{
			// With a NominalRate basis, diameter, maximum reciprocation rate and taper length are
			// dropped. Any other basis drops only RodPumpSpeed.
			if (pump.BasisType == RodPumpPerformanceDataBasisType.NominalRate)
			{
				return new[] { SensitivityVariable.RodPumpDiameter.Name, SensitivityVariable.MaxReciprocationRate.Name, SensitivityVariable.TaperLength.Name };
			}
			return new[] { SensitivityVariable.RodPumpSpeed.Name };
		}

		/// <summary>
		/// Nothing is removed here. Instead, one new display entry is appended for each
		/// RangeParameter in the equipment's Parameters, and other parameter kinds are skipped.
		/// Nothing checks for duplicates, so a parameter already in the list appears twice. Each
		/// new entry's BaseObject is the parent argument, which is null when the call comes from
		/// IsSensitivityVariableValid.
		/// </summary>
		private static IList<SensitivityVariableDisplay> ValidateUserEquipmentDisplaySensitivities(UserEquipment equipment, IList<SensitivityVariableDisplay> list, NamedItem parent, SensitivityVariableType type)
		{
			var validatedList = new List<SensitivityVariableDisplay>(list);
			var parameters = equipment.Parameters;
			if (parameters != null)
			{
				// ToList takes a snapshot of the parameter values before the loop.
				foreach (var param in parameters.Values.ToList())
				{
					if (param is RangeParameter)
					{
						var sens = new SensitivityVariableDisplay();
						sens.DisplayName = param.DisplayName;
						sens.BaseObject = parent;
						sens.UnitMeasurementName = param.Measurement;
						sens.VariableType = type;
						sens.PropertyOwner = equipment;
						sens.PropertyName = param.Name;
						sens.VariableResourceKey = string.Empty;
						validatedList.Add(sens);
					}
				}
			}
			return validatedList;
		}

		public static IList<SensitivityVariableDisplay> ValidateWellStringDisplaySensitivities(WellString wellString, IList<SensitivityVariableDisplay> list, Operation operation)
		{
			var validatedList = new List<SensitivityVariableDisplay>(list);
			validatedList.RemoveAll(
				sensVar =>
				{
					// An entry survives only when it is owned by a Source, the operation is a
					// SystemPerformanceOperation, and that operation has a boundary pair for this
					// well string.
					var source = sensVar.PropertyOwner as Source;
					var systemOperation = operation as SystemPerformanceOperation;
					if (source == null || systemOperation == null)
					{
						return true;
					}
					var boundaryPair = systemOperation.GetBoundaryPairForWellStream(wellString);
					if (boundaryPair == null)
					{
						return true;
					}
					switch (sensVar.PropertyName)
					{
						// Pressure is kept only when DataHelper.IsNaN returns false for the
						// boundary pressure. Bubble point pressure is kept only for injection
						// strings. Both are decided before the flow-rate check.
						case Resources.Pressure:
							return DataHelper.IsNaN(boundaryPair.Pressure);
						case Resources.BubblePointPressure:
							return wellString.FlowDirectionType != FlowDirectionType.Injection;
					}

					// With no boundary flow rate, every other name is dropped. With a rate, only
					// the variable matching its FlowRateType survives, and an unlisted type drops
					// them all.
					if (DataHelper.IsNaN(boundaryPair.FlowRate))
					{
						return true;
					}
					switch (boundaryPair.FlowRateType)
					{
						case FlowRateType.LiquidFlowRate:
							return sensVar.PropertyName != SensitivityVariable.ValveLiquidFlowRate.Name;
						case FlowRateType.GasFlowRate:
							return sensVar.PropertyName != SensitivityVariable.GasVolumetricFlowRate.Name;
						case FlowRateType.MassFlowRate:
							return sensVar.PropertyName != SensitivityVariable.LiquidMassFlowRate.Name;
						default:
							return true;
					}
				});
			return validatedList;
		}

        private static IList<SensitivityVariableDisplay> ValidateMPBDisplaySensitivities(MultiphaseBooster equipment, IList<SensitivityVariableDisplay> list)
        {
            var validatedList = new List<SensitivityVariableDisplay>(list);
            // When the selected parameter bag is not a MelteToWetGasCompressorParameterBag, the
            // original list instance is returned and the copy is discarded.
            var bag = equipment.SelectedParameterBag as MelteToWetGasCompressorParameterBag;
            if (bag == null)
            {
                return list;
            }

            // The downstream cooler section is dropped unless the bag marks that cooler as
            // user-specified, and the upstream section is handled the same way. Every other name
            // is kept. A null PropertyName throws a NullReferenceException here, because Equals is
            // called on it.
            validatedList.RemoveAll(sensVar => !sensVar.PropertyName.Equals(Resources.SectionDownstreamCooler) ?
                sensVar.PropertyName.Equals(Resources.SectionUpstreamCooler) && !bag.IsUpstreamCoolerUserSpecified : !bag.IsDownstreamCoolerUserSpecified);
            return validatedList;
        }
	}
}
