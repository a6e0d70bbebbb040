/*
 * Maps the property names of the GL design operation seabed accessor to the attribute names used
 * to read and write them. Each of 83 recognised names maps to no part name and a one-element
 * attribute list holding the same string, and the method returns true. Any other name, including
 * null, goes to the base class implementation, which then decides both the outputs and the result.
 * Because the override is protected and returns through out parameters, it is reached from the
 * ImplAccessor base machinery rather than called by other code.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class GLDesignOperationSeabedImplAccessor : ImplAccessor<IImplGLDesignOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// Resolves one property name by checking it against each literal in turn with string
		/// equality, which is ordinal and case-sensitive. The first match fills both out parameters
		/// and returns immediately. No literal appears twice, so the order of the checks changes
		/// only how many comparisons run, not the result. C# requires both out parameters to be
		/// assigned on every path, which is why each branch sets partName as well as
		/// attributeNames.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			
			// The literal sits on the left of ==, so a null propertyName compares unequal here and
			// in every later check instead of throwing, and falls through to the base call.
			// Matching is exact: "lname" or "LName " does not match this branch.
			if ("LName" == propertyName)
			{
				// A null part name is returned for every name this override handles, so none of
				// these properties is tied to a named part; what null means is left to the caller.
				partName = null;
				// A new single-element array is made on each matching call, so no two callers
				// share a list. An array seen as IList<string> is fixed-size: Add or Remove throws
				// NotSupportedException, while replacing element 0 changes only this call's array.
				attributeNames = new string[] { "LName" };
				// Returning true tells the caller the name was handled here, so the base lookup is
				// never consulted for it.
				return true;
			}

			if ("UName" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "UName" };
				return true;
			}

			// Every branch from here on has the same shape. For "GasFlowrateIn", for example,
			// partName is null, attributeNames has Count 1 with element "GasFlowrateIn", and the
			// result is true.
			if ("GasOutMolMass" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "GasOutMolMass" };
				return true;
			}

			if ("GasFlowrateOut" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "GasFlowrateOut" };
				return true;
			}

			if ("WaterGasRatio" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "WaterGasRatio" };
				return true;
			}

			if ("WaterOilRatio" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "WaterOilRatio" };
				return true;
			}

			if ("GasFlowrateIn" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "GasFlowrateIn" };
				return true;
			}

			if ("BSW" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "BSW" };
				return true;
			}

			if ("OilFlowrate" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "OilFlowrate" };
				return true;
			}

			// Each name matches only its own branch, so "OilFlowratePropertiesSpecified",
			// "OilFlowrate" and "OilFlowrateAmount" resolve to three separate attributes even
			// though they share a prefix.
			if ("OilFlowratePropertiesSpecified" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "OilFlowratePropertiesSpecified" };
				return true;
			}

			if ("OilFlowrateAmount" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "OilFlowrateAmount" };
				return true;
			}

			if ("WaterFlowrateOut" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "WaterFlowrateOut" };
				return true;
			}

			if ("WaterFlowratePropertiesSpecified" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "WaterFlowratePropertiesSpecified" };
				return true;
			}

			if ("WaterFlowrateAmount" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "WaterFlowrateAmount" };
				return true;
			}

			if ("TubingId" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "TubingId" };
				return true;
			}

			if ("TubingOd" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "TubingOd" };
				return true;
			}

			if ("SurfacePressure" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "SurfacePressure" };
				return true;
			}

			if ("PressureDropAcrossChoke" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "PressureDropAcrossChoke" };
				return true;
			}

			if ("TemperatureGradient" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "TemperatureGradient" };
				return true;
			}

			if ("SurfaceTemperature" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "SurfaceTemperature" };
				return true;
			}

			// The attribute list names the attribute only and carries no type, so this and the
			// table-valued names further down come back in exactly the same one-string form as the
			// scalar ones.
			if ("PressureTraverse" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "PressureTraverse" };
				return true;
			}

			if ("PipeSurfaceRoughness" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "PipeSurfaceRoughness" };
				return true;
			}

			if ("FlowCorrelation" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "FlowCorrelation" };
				return true;
			}

			if ("BubbleRiseCorrelation" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "BubbleRiseCorrelation" };
				return true;
			}

			if ("BubbleBuoyancyCoefficient" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "BubbleBuoyancyCoefficient" };
				return true;
			}

			if ("AssumedBubbleBoundaryMax" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "AssumedBubbleBoundaryMax" };
				return true;
			}

			if ("AssumedBubbleBoundaryMin" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "AssumedBubbleBoundaryMin" };
				return true;
			}

			if ("RateBasis" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "RateBasis" };
				return true;
			}

			if ("PrimaryRate" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "PrimaryRate" };
				return true;
			}

			if ("LiquidRate" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "LiquidRate" };
				return true;
			}

			if ("FromNode" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "FromNode" };
				return true;
			}

			if ("ToNode" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ToNode" };
				return true;
			}

			if ("Metallurgy" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "Metallurgy" };
				return true;
			}

			// Underscores and digits are matched literally, so "HeatTransferSpec_Overall" must be
			// passed with its underscore and exact casing.
			if ("HeatTransferSpec_Overall" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "HeatTransferSpec_Overall" };
				return true;
			}

			if ("RockSpecificHeat" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "RockSpecificHeat" };
				return true;
			}

			if ("HeatTransferSpecLocation" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "HeatTransferSpecLocation" };
				return true;
			}

			if ("OverallHeatCoefficient" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "OverallHeatCoefficient" };
				return true;
			}

			if ("OverallHeatCoefficientTable" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "OverallHeatCoefficientTable" };
				return true;
			}

			if ("EnergyEquation" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "EnergyEquation" };
				return true;
			}

			if ("DownholeTemperature" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "DownholeTemperature" };
				return true;
			}

			if ("ReferenceTemperature" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ReferenceTemperature" };
				return true;
			}

			if ("SimulationType" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "SimulationType" };
				return true;
			}

			if ("SimulationPriority" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "SimulationPriority" };
				return true;
			}

			// Casing must be reproduced exactly as written in each literal, so this name and
			// "ReServoirTemperature" below each match only their own spelling.
			if ("ReservoirPressure" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ReservoirPressure" };
				return true;
			}

			if ("FormationStructureASP" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "FormationStructureASP" };
				return true;
			}

			if ("SulphurCalculationFlag" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "SulphurCalculationFlag" };
				return true;
			}

			if ("CO2CalculationFlag" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "CO2CalculationFlag" };
				return true;
			}

			if ("PSPH_LiqComp" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "PSPH_LiqComp" };
				return true;
			}

			if ("PSPH_GasComp" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "PSPH_GasComp" };
				return true;
			}

			if ("FormationInOuterReservoir" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "FormationInOuterReservoir" };
				return true;
			}

			if ("GORFreeGasAboveBubblePoint" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "GORFreeGasAboveBubblePoint" };
				return true;
			}

			if ("GORPressureThreshold" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "GORPressureThreshold" };
				return true;
			}

			if ("FluidProperties" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "FluidProperties" };
				return true;
			}

			if ("FluidRheologyModel" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "FluidRheologyModel" };
				return true;
			}

			if ("FluidRheology" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "FluidRheology" };
				return true;
			}

			if ("CorrectionPressureGradient" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "CorrectionPressureGradient" };
				return true;
			}

			if ("SkinPressureDrop" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "SkinPressureDrop" };
				return true;
			}

			if ("ErosionModelUsed" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ErosionModelUsed" };
				return true;
			}

			if ("ProppantInjection" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ProppantInjection" };
				return true;
			}

			if ("ErosionWellSpecData" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ErosionWellSpecData" };
				return true;
			}

			if ("UseMDForInclination" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "UseMDForInclination" };
				return true;
			}

			if ("PerformErosion" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "PerformErosion" };
				return true;
			}

			// Lowercase and underscores are matched as written, so "K_Factor" would skip this
			// branch and, after finding no other match, reach the base call.
			if ("k_factor" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "k_factor" };
				return true;
			}

			// This check does not overlap with "k_factor" above: that equality test needs the
			// whole string to match, so "k_factor_updated" skips it and is caught here.
			if ("k_factor_updated" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "k_factor_updated" };
				return true;
			}

			if ("AlternateErosionRate" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "AlternateErosionRate" };
				return true;
			}

			if ("UseExpectedProductionVolumes" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "UseExpectedProductionVolumes" };
				return true;
			}

			if ("GravitationalHeadCorrection" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "GravitationalHeadCorrection" };
				return true;
			}

			if ("OperatingMode" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "OperatingMode" };
				return true;
			}

			if ("OperationRestriction" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "OperationRestriction" };
				return true;
			}

			if ("AnnulusFluidAverageT_Update" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "AnnulusFluidAverageT_Update" };
				return true;
			}

			// The internal capital S is part of the key: a caller passing "ReservoirTemperature"
			// finds no match here or elsewhere in this method and is resolved by the base class.
			if ("ReServoirTemperature" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ReServoirTemperature" };
				return true;
			}

			if ("AnnulusFluidMixConstituent" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "AnnulusFluidMixConstituent" };
				return true;
			}

			if ("ExtraCasingProps" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ExtraCasingProps" };
				return true;
			}

			if ("ExtraTubingProps" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ExtraTubingProps" };
				return true;
			}

			if ("OuterCasingDiameter" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "OuterCasingDiameter" };
				return true;
			}

			if ("ElevationMode" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ElevationMode" };
				return true;
			}

			if ("TubingConductorLength" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "TubingConductorLength" };
				return true;
			}

			if ("TubingOutsideHeatTransfer" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "TubingOutsideHeatTransfer" };
				return true;
			}

			if ("FlowReference" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "FlowReference" };
				return true;
			}

			if ("GCTable" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "GCTable" };
				return true;
			}

			if ("GCType" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "GCType" };
				return true;
			}

			if ("FreeGasFlowrateOut" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "FreeGasFlowrateOut" };
				return true;
			}

			// This is the last of the 83 checks, so a name matching it is found after 82 failed
			// comparisons. The cost of the chain grows with its length because it is a straight
			// sequence of tests rather than a lookup table.
			if ("RegularisationPressure" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "RegularisationPressure" };
				return true;
			}

			// This point is reached only after all 83 comparisons have failed, for example for
			// null, an empty string, a differently cased name, or a property this override does
			// not list. The base implementation then assigns both out parameters and supplies the
			// return value, so the result for such names depends wholly on it.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}
	}
}
