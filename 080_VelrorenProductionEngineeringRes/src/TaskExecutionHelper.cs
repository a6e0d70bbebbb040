/*
 * Fills equipment result objects from a flat list of scalar simulation items and chooses which
 * details template a results grid row shows for each one. SetDetails takes the scalar items from a
 * node result and passes them to GetTagObject, then stores the filled result and the template name
 * on the row. GetTagObject branches on the runtime type of the result and reads each field through
 * the typed FindValue lookups. Each lookup is keyed by value name, equipment name and case or
 * branch name, and a few values such as drawdown, adder differences and multiplier factors are
 * derived from what was read. The remaining members map results back to model items in the current
 * workspace, collect the distinct equipment data types behind a set of results, and turn a task
 * execution's type into display text. Shared state is limited to two static readonly collections
 * of equipment data types.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.UI.Converters;
using Velroren.Production.Engineering.UI.Primitives;

namespace Velroren.Production.Engineering.Results
{
    /// <summary>
    /// Every member is static and keeps no per-call state. The only objects changed are the result
    /// instances passed in: GetTagObject writes into the caller's result and hands back that same
    /// instance as the tag.
    /// </summary>
    internal static class TaskExecutionHelper
    {
        /// <summary>
        /// Text that ChangeFramoPumpName looks for in booster pump names, where each occurrence
        /// becomes the value of melteTo. The match is case-sensitive because string.Replace with
        /// two string arguments compares ordinally.
        /// </summary>
        private const string framo = "FRAMO";
        private const string melteTo = "MelteTo";

        /// <summary>
        /// Sets the tag object and the details template of a grid row.
        /// </summary>
        /// <param name="result">The equipment result.</param>
        /// <param name="nodeResult">The node result.</param>
        /// <param name="row">The grid row.</param>
        /// <param name="equipment">The equipment.</param>
        /// <param name="caseorBranchName">The case or branch name.</param>
        public static void SetDetails(EquipmentResult result, Result nodeResult, GridDataRow row, NamedItem equipment, string caseorBranchName)
        {
            // A null row is ignored before anything else runs, so in that case no scalar items are
            // read and no result object is filled.
            if (row == null)
            {
                return;
            }

            object tagObject;
            string detailsTemplateResourceName;
            // GetTagObject fills the result in place and reports both outputs. When the result
            // type matches none of its branches, both outputs come back null, and the row ends up
            // with a null tag and a null template name.
            GetTagObject(result, nodeResult.GetScalarItems(), equipment, caseorBranchName, out tagObject, out detailsTemplateResourceName);

            // Both row properties are overwritten on every call, so a row reused for another
            // result loses its earlier tag and template.
            row.Tag = tagObject;
            row.DetailsTemplateResourceName = detailsTemplateResourceName;            
        }

        /// <summary>
        /// Linear search that returns the selector's value for the first item whose Name equals
        /// valueName and whose ItemType and Description match itemType and itemName. Callers pass
        /// the equipment name as itemType and the case or branch name as itemName. A match needs
        /// exact, case-sensitive equality, except that null, empty and whitespace-only strings all
        /// count as equal to one another. Later duplicates are never seen, because the first hit
        /// returns.
        /// </summary>
        private static T FindValue<T>(IEnumerable<ScalarDataItem> resultItems, string valueName, string itemType, string itemName, Func<ScalarDataItem, T> selector, T defaultValue)
        {
            foreach (var resultNode in resultItems)
            {
                if (resultNode.Name == valueName)
                {
                    // Example: an item with ItemType " " matches a call with itemType null through
                    // the second clause, while "Pump1" and "pump1" do not match at all.
                    bool itemTypeFlag = (resultNode.ItemType == itemType) || (string.IsNullOrWhiteSpace(resultNode.ItemType) && string.IsNullOrWhiteSpace(itemType));
                    bool itemNameFlag = (resultNode.Description == itemName) || (string.IsNullOrWhiteSpace(resultNode.Description) && string.IsNullOrWhiteSpace(itemName));
                    if (itemTypeFlag && itemNameFlag)
                    {
                        return selector(resultNode);
                    }
                }
            }

            // Reached on an empty list or when no item matches all three keys.
            return defaultValue;
        }
        
        private static double FindValue(IEnumerable<ScalarDataItem> resultItems, string valueName, string itemType, string itemName)
        {
            // A missing double becomes NaN rather than zero. Absent values therefore stay
            // distinguishable from real zeros, and NaN carries through any arithmetic GetTagObject
            // does on them.
            return FindValue(resultItems, valueName, itemType, itemName, x => x.DoubleValue, double.NaN);
        }

        private static string FindStringValue(IEnumerable<ScalarDataItem> resultItems, string valueName, string itemType, string itemName)
        {
            // Missing strings come back empty, not null, which lets callers such as
            // ChangeFramoPumpName call string methods on the result. A matched item whose
            // StringValue is null still yields null.
            return FindValue(resultItems, valueName, itemType, itemName, x => x.StringValue, string.Empty);
        }

        private static bool FindBooleanValue(IEnumerable<ScalarDataItem> resultItems, string valueName, string itemType, string itemName)
        {
            // Missing flags read as false, so an absent IsCriticalFlow or IsSuperCriticalFlow
            // makes a choke or valve report subcritical flow.
            return FindValue(resultItems, valueName, itemType, itemName, x => x.BooleanValue, false);
        }

        private static int FindIntegerValue(IEnumerable<ScalarDataItem> resultItems, string valueName, string itemType, string itemName)
        {
            // Missing integers read as 0, which for a flow control valve's Position produces the
            // text "0" rather than an empty string.
            return FindValue(resultItems, valueName, itemType, itemName, x => x.IntegerValue, 0);
        }

        /// <summary>
        /// Writes each item's name and double value to the trace listeners, one line per item (for
        /// example NAME:Power, VALUE:12.5), and returns true in every case.
        /// </summary>
        private static bool PrintResult(ICollection<ScalarDataItem> nodeResults)
        {
            foreach (var item in nodeResults)
            {
                Trace.WriteLine(string.Format("NAME:{0}, VALUE:{1}", item.Name, item.DoubleValue));
            }

            return true;
        }

        /// <summary>
        /// Maps the injection type text read from the results to a details template name. The text
        /// must match a WellInjectionType member name exactly, or its numeric value, because this
        /// TryParse overload does not ignore case.
        /// </summary>
        private static string GetInjectorDetailedTemplateResourceName(string injectionType)
        {
            WellInjectionType type;
            // When the parse fails, type keeps the enum's zero value, and the switch picks
            // whichever case that member falls into. This includes the empty string
            // FindStringValue returns for a missing item.
            Enum.TryParse(injectionType, out type);
            switch (type)
            {
                // Diluent and automatic chemicals injection share the plain injector template with
                // every type not listed here.
                case WellInjectionType.Diluent:
                case WellInjectionType.AutomaticChemicalsInjection:
                    return "InjectorDetails";
                case WellInjectionType.GasLiftDynamic:
                    return "GasLiftInjectionDetails";
                case WellInjectionType.GasLiftStatic:
                    return "GasLiftValveDetails";
                default:
                    return "InjectorDetails";
            }
        }

        /// <summary>
        /// Picks one branch by the runtime type of result, fills that result's properties from
        /// nodeResults and sets the template name. equipment supplies the name used as the item
        /// type key and, in some branches, extra settings read directly from the model item. The
        /// first type test that passes wins, so the order of the branches decides which template a
        /// result gets. equipment must be non-null whenever a branch is taken, since every branch
        /// reads equipment.Name.
        /// </summary>
        public static void GetTagObject(EquipmentResult result,
                                ICollection<ScalarDataItem> nodeResults,
                                NamedItem equipment,
                                string caseorBranchName,
                                out object tagObject,
                                out string detailsTemplateResourceName)
        {
            // Both outputs start as null, so a result type that matches no branch leaves the
            // caller with null for each.
            tagObject = null;
            detailsTemplateResourceName = null;
            if (result is FMDResult)
            {
                var fmdResult = (FMDResult)result;
                // FMDDetails is the fallback template for FMD results whose equipment is none of
                // the five types checked below. For the others, the first matching equipment type
                // replaces it.
                detailsTemplateResourceName = "FMDDetails";

                if (equipment is Compressor)
                {
                    detailsTemplateResourceName = "CompressorDetails";
                }
                else if (equipment is Expander)
                {
                    detailsTemplateResourceName = "ExpanderDetails";
                }
                else if (equipment is GenericPump)
                {
                    detailsTemplateResourceName = "GenericPumpDetails";
                }
                else if (equipment is RodPump)
                {
                    detailsTemplateResourceName = "RodPumpDetails";
                }
                else if (equipment is ESP)
                {
                    detailsTemplateResourceName = "EspDetails";

                    List<string> itemsList = nodeResults.Where(n => n != null && !string.IsNullOrEmpty(n.Name)).Select(n=>n.Name).ToList();
                }
                // From here on, every FMD result gets the same set of reads whatever its equipment
                // type. Values a given machine does not report therefore stay NaN, empty, false or
                // 0.
                fmdResult.TotalPressureDifference = FindValue(nodeResults, "TotalPressureDifference", equipment.Name, caseorBranchName);                
                fmdResult.Power = FindValue(nodeResults, "Power", equipment.Name, caseorBranchName);
                fmdResult.SurfacePower = FindValue(nodeResults, "SurfacePower", equipment.Name, caseorBranchName);
                fmdResult.EfficiencyPercent = FindValue(nodeResults, "EfficiencyPercent", equipment.Name, caseorBranchName);

                // For a rod pump, the efficiency read just above is replaced by the pump's own
                // PumpEfficiency setting. The order of these two steps matters: swapping them
                // would let the scalar value win.
                if (equipment is RodPump)
                {
                    fmdResult.EfficiencyPercent = (equipment as RodPump).PumpEfficiency;
                }

                fmdResult.OutletPressure = FindValue(nodeResults, "OutletPressure", equipment.Name, caseorBranchName);

                fmdResult.DifferentialTemperature = FindValue(nodeResults, "DifferentialTemperature", equipment.Name, caseorBranchName);
                fmdResult.Route = FindStringValue(nodeResults, "Route", equipment.Name, caseorBranchName); 
                fmdResult.LimitedBy = FindStringValue(nodeResults, "LimitedBy", equipment.Name, caseorBranchName);
                fmdResult.CurveName = FindStringValue(nodeResults, "CurveName", equipment.Name, caseorBranchName);
                // Gas and total rates are read separately for inlet and outlet; no rate is derived
                // from another.
                fmdResult.InletFlowingGasRate = FindValue(nodeResults, "InletFlowingGasRate", equipment.Name, caseorBranchName);
                fmdResult.OutletFlowingGasRate = FindValue(nodeResults, "OutletFlowingGasRate", equipment.Name, caseorBranchName);
                fmdResult.InletTotalFlowingRate = FindValue(nodeResults, "InletTotalFlowingRate", equipment.Name, caseorBranchName);
                // The liquid rate is read from its own "InletFlowingLiquidRate" key.
                fmdResult.InletFlowingLiquidRate = FindValue(nodeResults, "InletFlowingLiquidRate", equipment.Name, caseorBranchName);
                fmdResult.OutletTotalFlowingRate = FindValue(nodeResults, "OutletTotalFlowingRate", equipment.Name, caseorBranchName);
                fmdResult.Stages = FindIntegerValue(nodeResults, "Stages", equipment.Name, caseorBranchName);
                fmdResult.Speed = FindValue(nodeResults, "Speed", equipment.Name, caseorBranchName);
                fmdResult.Head = FindValue(nodeResults, "Head", equipment.Name, caseorBranchName);
                fmdResult.CompressorHead = FindValue(nodeResults, "CompressorHead", equipment.Name, caseorBranchName);
                fmdResult.IsUsingCurve = FindBooleanValue(nodeResults, "IsUsingCurve", equipment.Name, caseorBranchName);
                fmdResult.SuctionInletGasVolumePercent = FindValue(nodeResults, "SuctionInletGasVolumePercent", equipment.Name, caseorBranchName);
                #region vsdResult details
                // The values in this region are read for every FMD result, not only for one kind
                // of equipment.
                fmdResult.TotalVolumeRate = FindValue(nodeResults, "TotalVolumeRate", equipment.Name, caseorBranchName);
                fmdResult.MotorLoad = FindValue(nodeResults, "MotorLoad", equipment.Name, caseorBranchName);
                fmdResult.MotorEfficiency = FindValue(nodeResults, "MotorEfficiency", equipment.Name, caseorBranchName);
                fmdResult.MotorCurrent = FindValue(nodeResults, "MotorCurrent", equipment.Name, caseorBranchName);
                fmdResult.MotorVoltage = FindValue(nodeResults, "MotorVoltage", equipment.Name, caseorBranchName);
                fmdResult.MotorPowerFactor = FindValue(nodeResults, "MotorPowerFactor", equipment.Name, caseorBranchName);
                fmdResult.CableVoltageDrop = FindValue(nodeResults, "CableVoltageDrop", equipment.Name, caseorBranchName);
                #endregion
               
                tagObject = fmdResult;
            }
            else if (result is RecipResult)
            {
                var recipResult = (RecipResult)result;
                // Recip results read a fixed list of twelve values, with no equipment-specific
                // handling and no derived fields.
                detailsTemplateResourceName = "RecipDetails";

                recipResult.LimitedBy = FindStringValue(nodeResults, "LimitedBy", equipment.Name, caseorBranchName);
                recipResult.Power = FindValue(nodeResults, "Power", equipment.Name, caseorBranchName);
                recipResult.OutletPressure = FindValue(nodeResults, "OutletPressure", equipment.Name, caseorBranchName);
                recipResult.DifferentialPressure = FindValue(nodeResults, "DifferentialPressure", equipment.Name, caseorBranchName);
                recipResult.DifferentialTemperature = FindValue(nodeResults, "DifferentialTemperature", equipment.Name, caseorBranchName);
                recipResult.Efficiency = FindValue(nodeResults, "Efficiency", equipment.Name, caseorBranchName);
                recipResult.Route = FindStringValue(nodeResults, "Route", equipment.Name, caseorBranchName);
                recipResult.CurveName = FindStringValue(nodeResults, "CurveName", equipment.Name, caseorBranchName);
                recipResult.Speed = FindValue(nodeResults, "Speed", equipment.Name, caseorBranchName);
                recipResult.Flowrate = FindValue(nodeResults, "Flowrate", equipment.Name, caseorBranchName);
                recipResult.SuctionPressure = FindValue(nodeResults, "SuctionPressure", equipment.Name, caseorBranchName);
                recipResult.DischargePressure = FindValue(nodeResults, "DischargePressure", equipment.Name, caseorBranchName);
  
                tagObject = recipResult;
            }
            else if (result is SeparatorResult)
            {
                var separatorResult = (SeparatorResult)result;
                detailsTemplateResourceName = "SeparatorDetails";

                // A null DiscardedStream defaults to gas. Any other text must be a
                // SeparatorFluidType member name or number; Enum.Parse here is case-sensitive and
                // throws ArgumentException for anything else, including an empty string.
                var type = separatorResult.DiscardedStream == null ? SeparatorFluidType.Gas : (SeparatorFluidType)Enum.Parse(typeof(SeparatorFluidType), separatorResult.DiscardedStream);
                // The mass rate removed is read no matter which fluid is discarded.
                separatorResult.MassRateRemoved = FindValue(nodeResults, "MassRateRemoved", equipment.Name, caseorBranchName);

                // Only the rate for the discarded fluid is read, and the other two rate properties
                // keep whatever values the result already had. Example: DiscardedStream "Oil"
                // fills DiscardedLiquidRate only. A fluid type with no case here sets none of the
                // three.
                switch (type)
                {
                    case SeparatorFluidType.Gas:
                        separatorResult.DiscardedGasRate = FindValue(nodeResults, "DiscardedGasRate", equipment.Name, caseorBranchName);
                        break;
                    case SeparatorFluidType.Oil:
                        separatorResult.DiscardedLiquidRate = FindValue(nodeResults, "DiscardedLiquidRate", equipment.Name, caseorBranchName);
                        break;
                    case SeparatorFluidType.Water:
                        separatorResult.DiscardedWaterRate = FindValue(nodeResults, "DiscardedWaterRate", equipment.Name, caseorBranchName);
                        break;
                }
                tagObject = separatorResult;
            }
            else if (result is ChokeResult)
            {
                var chokeResult = (ChokeResult)result;
                detailsTemplateResourceName = "ChokeDetails";

                chokeResult.BeanSize = FindValue(nodeResults, "BeanSize", equipment.Name, caseorBranchName);

                chokeResult.PressureDifference = FindValue(nodeResults, "PressureDifference", equipment.Name, caseorBranchName);
                chokeResult.PressureRatio = FindValue(nodeResults, "PressureRatio", equipment.Name, caseorBranchName);
                chokeResult.DownstreamMachNumber = FindValue(nodeResults, "DownstreamMachNumber", equipment.Name, caseorBranchName);

                chokeResult.MassRateCritical = FindValue(nodeResults, "MassRateCritical", equipment.Name, caseorBranchName);
                chokeResult.MassRate = FindValue(nodeResults, "MassRate", equipment.Name, caseorBranchName);
                chokeResult.LiquidRateCritical = FindValue(nodeResults, "LiquidRateCritical", equipment.Name, caseorBranchName);
                chokeResult.LiquidRate = FindValue(nodeResults, "LiquidRate", equipment.Name, caseorBranchName);

                chokeResult.IsCriticalFlow = FindBooleanValue(nodeResults, "IsCriticalFlow", equipment.Name, caseorBranchName);
                chokeResult.IsSuperCriticalFlow = FindBooleanValue(nodeResults, "IsSuperCriticalFlow", equipment.Name, caseorBranchName);
                chokeResult.Correlation = FindStringValue(nodeResults, "Correlation", equipment.Name, caseorBranchName);
                chokeResult.ConstraintType = FindStringValue(nodeResults, "ConstraintType", equipment.Name, caseorBranchName);

                // An empty or missing constraint type is shown as the text None.
                if (string.IsNullOrEmpty(chokeResult.ConstraintType))
                {
                    chokeResult.ConstraintType = "None";
                }
                
                // A Choke supplies its configured critical and subcritical correlation names. Any
                // other equipment reaching this branch reuses the single Correlation string read
                // from the results for both.
                if (equipment is Choke)
                {
                    var eq = (Choke)equipment;
                    chokeResult.CritCorrelation = eq.CriticalCorrelation.ToString();
                    chokeResult.SubCritCorrelation = eq.SubCriticalCorrelation.ToString();
                }
                else
                {
                    chokeResult.CritCorrelation = chokeResult.Correlation;
                    chokeResult.SubCritCorrelation = chokeResult.Correlation;
                }

                // Supercritical takes precedence over critical. If both flags are true the flow is
                // labelled supercritical, and the flow is subcritical only when both are false.
                if (chokeResult.IsSuperCriticalFlow)
                {
                    chokeResult.FlowType = CoreStrings.Supercritical;
                }
                else if (chokeResult.IsCriticalFlow)
                {
                    chokeResult.FlowType = CoreStrings.Critical;
                }
                else
                {
                    chokeResult.FlowType = CoreStrings.SubCritical;
                }

                tagObject = chokeResult;
            }
            else if (result is FlowControlValveResult)
            {
                var valveResult = (FlowControlValveResult)result;
                detailsTemplateResourceName = "FlowControlValveDetails";

                valveResult.OpeningArea = FindValue(nodeResults, "OpeningArea", equipment.Name, caseorBranchName);
                // Position is read as an integer; PositionString below decides how negative and
                // missing values are shown.
                valveResult.Position = FindIntegerValue(nodeResults, "Position", equipment.Name, caseorBranchName);

                valveResult.PressureDifference = FindValue(nodeResults, "PressureDifference", equipment.Name, caseorBranchName);
                valveResult.PressureRatio = FindValue(nodeResults, "PressureRatio", equipment.Name, caseorBranchName);
                valveResult.DownstreamMachNumber = FindValue(nodeResults, "DownstreamMachNumber", equipment.Name, caseorBranchName);

                valveResult.LiquidRateCritical = FindValue(nodeResults, "LiquidRateCritical", equipment.Name, caseorBranchName);
                valveResult.LiquidRate = FindValue(nodeResults, "LiquidRate", equipment.Name, caseorBranchName);

                valveResult.IsCriticalFlow = FindBooleanValue(nodeResults, "IsCriticalFlow", equipment.Name, caseorBranchName);
                valveResult.IsSuperCriticalFlow = FindBooleanValue(nodeResults, "IsSuperCriticalFlow", equipment.Name, caseorBranchName);

                valveResult.ConstraintType = FindStringValue(nodeResults, "ConstraintType", equipment.Name, caseorBranchName);
                valveResult.Correlation = FindStringValue(nodeResults, "Correlation", equipment.Name, caseorBranchName);

                if (string.IsNullOrEmpty(valveResult.ConstraintType))
                {
                    valveResult.ConstraintType = "None";
                }

                // This cast requires the equipment of a FlowControlValveResult to be a
                // FlowControlValve. Other equipment throws InvalidCastException here, after the
                // fields above have already been written.
                var fcv = (FlowControlValve)equipment;
                // The subcritical correlation text comes from the valve's SubCriticalEquation
                // setting, not from the results.
                valveResult.SubCritCorrelation = fcv.SubCriticalEquation.ToString();

                // Same precedence as for chokes: supercritical, then critical, then subcritical.
                if (valveResult.IsSuperCriticalFlow)
                {
                    valveResult.FlowType = CoreStrings.Supercritical;
                }
                else if (valveResult.IsCriticalFlow)
                {
                    valveResult.FlowType = CoreStrings.Critical;
                }
                else
                {
                    valveResult.FlowType = CoreStrings.SubCritical;
                }
                // Negative positions show as empty text, and zero or above as the number. Example:
                // -1 gives "", 35 gives "35", and a missing Position, read as 0, gives "0".
                valveResult.PositionString = valveResult.Position >= 0 ? valveResult.Position.ToString() : string.Empty;
                tagObject = valveResult;
            }
            else if (result is InjectorResult)
            {
                var injectorResult = (InjectorResult)result;

                // The injection type is read first because it decides the details template.
                injectorResult.InjectionType = FindStringValue(nodeResults, "InjectionType", equipment.Name, caseorBranchName);
                detailsTemplateResourceName = GetInjectorDetailedTemplateResourceName(injectorResult.InjectionType);

                injectorResult.FluidName = FindStringValue(nodeResults, "InjectionFluidName", equipment.Name, caseorBranchName);
                injectorResult.InjectionFluidStockTankLiquidRate = FindValue(nodeResults, "InjectionFluidStockTankLiquidRate", equipment.Name, caseorBranchName);
                injectorResult.InjectionFluidTemperature = FindValue(nodeResults, "InjectionFluidTemperature", equipment.Name, caseorBranchName);
                injectorResult.FluidHandleString = FindStringValue(nodeResults, "FluidHandleString", equipment.Name, caseorBranchName);
                injectorResult.InjectionFluidStockTankGasRate = FindValue(nodeResults, "InjectionFluidStockTankGasRate", equipment.Name, caseorBranchName);

                // The gas and valve values below are read whatever the injection type. Types that
                // do not report them are left with NaN or empty text.
                injectorResult.InjectionGasTemperatureAtCasingHead = FindValue(nodeResults, "InjectionGasTemperatureAtCasingHead", equipment.Name, caseorBranchName);
                injectorResult.InjectionGasTemperatureAtInjectionPoint = FindValue(nodeResults, "InjectionGasTemperatureAtInjectionPoint", equipment.Name, caseorBranchName);
                injectorResult.ValveDomeTemperature = FindValue(nodeResults, "ValveDomeTemperature", equipment.Name, caseorBranchName);
                injectorResult.PressureDifferenceAcrossInjectionPort = FindValue(nodeResults, "PressureDifferenceAcrossInjectionPort", equipment.Name, caseorBranchName);
                injectorResult.TemperatureDifferenceAcrossInjectionPort = FindValue(nodeResults, "TemperatureDifferenceAcrossInjectionPort", equipment.Name, caseorBranchName);
                injectorResult.InjectionGasPressureAtInjectionPoint = FindValue(nodeResults, "InjectionGasPressureAtInjectionPoint", equipment.Name, caseorBranchName);
                injectorResult.TubingPressure = FindValue(nodeResults, "TubingPressure", equipment.Name, caseorBranchName);
                injectorResult.InjectionPortDepth = FindValue(nodeResults, "InjectionPortDepth", equipment.Name, caseorBranchName);                
                injectorResult.InjectionFluidStockTankMassRate = FindValue(nodeResults, "InjectionFluidStockTankMassRate", equipment.Name, caseorBranchName);


                injectorResult.ValvePortDiameter = FindValue(nodeResults, "ValvePortDiameter", equipment.Name, caseorBranchName);
                injectorResult.ValveType = FindStringValue(nodeResults, "ValveType", equipment.Name, caseorBranchName);
                injectorResult.ValveOperationMode = FindStringValue(nodeResults, "ValveOperationMode", equipment.Name, caseorBranchName);
                injectorResult.ValvePortToBellowArea = FindValue(nodeResults, "ValvePortToBellowArea", equipment.Name, caseorBranchName);
                injectorResult.TuningFactor = FindValue(nodeResults, "TuningFactor", equipment.Name, caseorBranchName);
                // A tuning factor within 1e-08 of -1e+31 is replaced by NaN, so the grid shows it
                // the same way as a value that was never reported.
                if (DataHelper.AlmostEqual(injectorResult.TuningFactor, -1e+31, 1e-08))
                {
                    injectorResult.TuningFactor = double.NaN;
                }

                injectorResult.ValveDischargeCoefficient = FindValue(nodeResults, "ValveDischargeCoefficient", equipment.Name, caseorBranchName);
                injectorResult.ValvePtro = FindValue(nodeResults, "ValvePtro", equipment.Name, caseorBranchName);
                injectorResult.ValveDomePressure = FindValue(nodeResults, "ValveDomePressure", equipment.Name, caseorBranchName);
                injectorResult.ValveOpeningPressure = FindValue(nodeResults, "ValveOpeningPressure", equipment.Name, caseorBranchName);
                injectorResult.ValveClosingPressure = FindValue(nodeResults, "ValveClosingPressure", equipment.Name, caseorBranchName);
                injectorResult.ValveStatus = FindStringValue(nodeResults, "ValveStatus", equipment.Name, caseorBranchName);
                // Asterisks are stripped from the status text, so "Open*" becomes "Open". The null
                // check covers a matched item whose string value is null; a missing item already
                // gives an empty string.
                if (injectorResult.ValveStatus != null)
                {
                    injectorResult.ValveStatus = injectorResult.ValveStatus.Replace(
                        "*", string.Empty);
                }

                injectorResult.ValveGasRateNoThrottling = FindValue(nodeResults, "ValveGasRateNoThrottling", equipment.Name, caseorBranchName);
                injectorResult.GasRateMax = FindValue(nodeResults, "GasRateMax", equipment.Name, caseorBranchName);
                injectorResult.ValvePositionStatus = FindStringValue(nodeResults, "ValvePositionStatus", equipment.Name, caseorBranchName);
                // Same asterisk removal as for ValveStatus, with the same null guard.
                if (injectorResult.ValvePositionStatus != null)
                {
                    injectorResult.ValvePositionStatus = injectorResult.ValvePositionStatus.Replace(
                        "*", string.Empty);
                }

                tagObject = injectorResult;
            }
            else if (result is GenericEquipmentResult)
            {
                // Heat exchanger equipment gets its own template, although its values are read the
                // same way as for other generic equipment.
                if (equipment is HeatExchanger)
                {
                    detailsTemplateResourceName = "HeatExchangerDetails";
                }
                else
                {
                    detailsTemplateResourceName = "GenericEquipmentDetails";
                }
                var genericResult = (GenericEquipmentResult)result;
                genericResult.Duty = FindValue(nodeResults, "Duty", equipment.Name, caseorBranchName);

                genericResult.TemperatureDifference = FindValue(nodeResults, "TemperatureDifference", equipment.Name, caseorBranchName);

                genericResult.PressureDifference = FindValue(nodeResults, "PressureDifference", equipment.Name, caseorBranchName);
                genericResult.InputTemperature = FindValue(nodeResults, "InputTemperature", equipment.Name, caseorBranchName);

                genericResult.PressureRatio = FindValue(nodeResults, "PressureRatio", equipment.Name, caseorBranchName);
                genericResult.EnthalpyDifference = FindValue(nodeResults, "EnthalpyDifference", equipment.Name, caseorBranchName);

                // Collects user-defined outputs: every item whose name begins with "[user]."
                // becomes one VariableResults entry. Entries stay in list order, and duplicates
                // are kept.
                var results = new List<VariableResults>();
                foreach (ScalarDataItem item in nodeResults)
                {
                    if (item.Name.StartsWith("[user]."))
                    {
                        var variableResult = new VariableResults();
                        // Seven characters is the length of the "[user]." prefix, so "[user].Flow"
                        // becomes "Flow".
                        variableResult.Name = item.Name.Remove(0, 7);
                        variableResult.Data = item.DoubleValue;
                        variableResult.EngineUnit = item.ItemValueMeasurement;
                        results.Add(variableResult);
                    }
                }

                // ExtraOutput is assigned only when at least one user output exists; otherwise it
                // keeps whatever value the result already held.
                if (results.Count > 0)
                {
                    genericResult.ExtraOutput = results.ToArray();
                }
                
                tagObject = genericResult;
            }
            else if (result is AdderMultiplierResult)
            {
                var adderResult = (AdderMultiplierResult)result;

                // Input and output rates are read for both modes before the mode decides which
                // derived values to compute.
                adderResult.InputTotalMassFlowrate = FindValue(nodeResults, "InputTotalMassFlowrate", equipment.Name, caseorBranchName);
                adderResult.InputLiquidFlowrate = FindValue(nodeResults, "InputLiquidFlowrate", equipment.Name, caseorBranchName);
                adderResult.InputGasFlowrate = FindValue(nodeResults, "InputGasFlowrate", equipment.Name, caseorBranchName);
                adderResult.InputOilFlowrate = FindValue(nodeResults, "InputOilFlowrate", equipment.Name, caseorBranchName);
                adderResult.InputWaterFlowrate = FindValue(nodeResults, "InputWaterFlowrate", equipment.Name, caseorBranchName);

                adderResult.OutputTotalMassFlowrate = FindValue(nodeResults, "OutputTotalMassFlowrate", equipment.Name, caseorBranchName);
                adderResult.OutputLiquidFlowrate = FindValue(nodeResults, "OutputLiquidFlowrate", equipment.Name, caseorBranchName);
                adderResult.OutputGasFlowrate = FindValue(nodeResults, "OutputGasFlowrate", equipment.Name, caseorBranchName);
                adderResult.OutputOilFlowrate = FindValue(nodeResults, "OutputOilFlowrate", equipment.Name, caseorBranchName);
                adderResult.OutputWaterFlowrate = FindValue(nodeResults, "OutputWaterFlowrate", equipment.Name, caseorBranchName);

                // Multiplier mode needs both a MultiplierAdder and its UseAsMultiplier flag. Any
                // other equipment, or a MultiplierAdder with the flag off, is treated as an adder.
                if ((equipment is MultiplierAdder) && ((MultiplierAdder)equipment).UseAsMultiplier)
                {
                    detailsTemplateResourceName = "MultiplierDetails";

                    // Each factor is output divided by input, rounded to five decimals by
                    // GetFactorValue. Example: output 150 and input 100 give 1.5, while an input
                    // of 0 gives NaN.
                    adderResult.OutputTotalMassFlowrateFactor = GetFactorValue(adderResult.OutputTotalMassFlowrate, adderResult.InputTotalMassFlowrate);
                    adderResult.OutputLiquidFlowrateFactor = GetFactorValue(adderResult.OutputLiquidFlowrate, adderResult.InputLiquidFlowrate);
                    adderResult.OutputGasFlowrateFactor = GetFactorValue(adderResult.OutputGasFlowrate, adderResult.InputGasFlowrate);
                    adderResult.OutputOilFlowrateFactor = GetFactorValue(adderResult.OutputOilFlowrate, adderResult.InputOilFlowrate);
                    adderResult.OutputWaterFlowrateFactor = GetFactorValue(adderResult.OutputWaterFlowrate, adderResult.InputWaterFlowrate);
                }
                else
                {
                    detailsTemplateResourceName = "AdderDetails";

                    // Each added amount is output minus input; for example, 150 - 100 = 50. A
                    // missing rate reads as NaN, so its difference is NaN as well.
                    adderResult.OutputTotalMassFlowrateAdded = adderResult.OutputTotalMassFlowrate - adderResult.InputTotalMassFlowrate;
                    adderResult.OutputLiquidFlowrateAdded = adderResult.OutputLiquidFlowrate - adderResult.InputLiquidFlowrate;
                    adderResult.OutputGasFlowrateAdded = adderResult.OutputGasFlowrate - adderResult.InputGasFlowrate;
                    adderResult.OutputOilFlowrateAdded = adderResult.OutputOilFlowrate - adderResult.InputOilFlowrate;
                    adderResult.OutputWaterFlowrateAdded = adderResult.OutputWaterFlowrate - adderResult.InputWaterFlowrate;
                }
                tagObject = adderResult;
            }
            else if (result is CompletionResult)
            {
                var completionResult = (CompletionResult)result;
                detailsTemplateResourceName = "CompletionDetails";
                completionResult.IsInjectingIntoCompletion = FindBooleanValue(nodeResults, "IsInjectingIntoCompletion", equipment.Name, caseorBranchName);
                completionResult.StaticReservoirPressure = FindValue(nodeResults, "StaticReservoirPressure", equipment.Name, caseorBranchName);
                completionResult.FlowingPressure = FindValue(nodeResults, "FlowingPressure", equipment.Name, caseorBranchName);
                completionResult.FlowingTemperature = FindValue(nodeResults, "FlowingTemperature", equipment.Name, caseorBranchName);

                completionResult.AverageReservoirTemperature = FindValue(nodeResults, "AverageReservoirTemperature", equipment.Name, caseorBranchName);
                completionResult.Flowrate = FindValue(nodeResults, "Flowrate", equipment.Name, caseorBranchName);

                // Drawdown is derived rather than read: static reservoir pressure minus flowing
                // pressure, for example 3000 - 2200 = 800. If either value is missing, the result
                // is NaN.
                completionResult.DrawdownPressure = completionResult.StaticReservoirPressure - completionResult.FlowingPressure;

                completionResult.StockTankLiquidVolumeFlowRate = FindValue(nodeResults, "StockTankLiquidVolumeFlowRate", equipment.Name, caseorBranchName);
                completionResult.StockTankGasVolumeFlowRate = FindValue(nodeResults, "StockTankGasVolumeFlowRate", equipment.Name, caseorBranchName);
                completionResult.TotalMassFlowrate = FindValue(nodeResults, "TotalMassFlowrate", equipment.Name, caseorBranchName);
                completionResult.CompletionStockTankLiquidVolumeFlowRate = FindValue(nodeResults, "CompletionStockTankLiquidVolumeFlowRate", equipment.Name, caseorBranchName);
                completionResult.CompletionStockTankGasVolumeFlowRate = FindValue(nodeResults, "CompletionStockTankGasVolumeFlowRate", equipment.Name, caseorBranchName);
                completionResult.CompletionTotalMassFlowrate = FindValue(nodeResults, "CompletionTotalMassFlowrate", equipment.Name, caseorBranchName);


                tagObject = completionResult;
            }
            else if (result is HorizontalCompletionResult)
            {
                var hzCompletionResult = (HorizontalCompletionResult)result;
                detailsTemplateResourceName = "HorizontalCompletionDetails";
                // Unlike the completion branch above, heel and toe drawdowns are read directly
                // from the results instead of being computed.
                hzCompletionResult.StaticBHP = FindValue(nodeResults, "StaticBHP", equipment.Name, caseorBranchName);
                hzCompletionResult.HeelDrawdown = FindValue(nodeResults, "HeelDrawdown", equipment.Name, caseorBranchName);
                hzCompletionResult.ToeDrawdown = FindValue(nodeResults, "ToeDrawdown", equipment.Name, caseorBranchName);

                hzCompletionResult.StaticBHT = FindValue(nodeResults, "StaticBHT", equipment.Name, caseorBranchName);
                hzCompletionResult.FlowingBHT = FindValue(nodeResults, "FlowingBHT", equipment.Name, caseorBranchName);

                hzCompletionResult.StockTankLiquidRate = FindValue(nodeResults, "StockTankLiquidRate", equipment.Name, caseorBranchName);
                hzCompletionResult.StockTankGasRate = FindValue(nodeResults, "StockTankGasRate", equipment.Name, caseorBranchName);
                hzCompletionResult.MassFlowrate = FindValue(nodeResults, "MassFlowrate", equipment.Name, caseorBranchName);
                tagObject = hzCompletionResult;
            }
            else if(result is HeatExchangerResult)
            {
                var heatExchangerResult = (GenericEquipmentResult)result;

                detailsTemplateResourceName = "HeatExchangeResultDetails";
                heatExchangerResult.Duty = FindValue(nodeResults, "Duty", equipment.Name, caseorBranchName);
                heatExchangerResult.TemperatureDifference = FindValue(nodeResults, "TemperatureDifference", equipment.Name, caseorBranchName);
                heatExchangerResult.PressureDifference = FindValue(nodeResults, "PressureDifference", equipment.Name, caseorBranchName);
                heatExchangerResult.EnthalpyDifference = FindValue(nodeResults, "EnthalpyDifference", equipment.Name, caseorBranchName);

                tagObject = heatExchangerResult;
            }
            else if (result is MultiPhaseBoosterResult)
            {
                var multiPhaseBoosterResult = (MultiPhaseBoosterResult)result;
                // Reads the combined power along with separate compressor and pump powers and
                // efficiencies; nothing is derived.
                detailsTemplateResourceName = "MultiphaseBoosterDetails";
                
                multiPhaseBoosterResult.Power = FindValue(nodeResults, "Power", equipment.Name, caseorBranchName);
                multiPhaseBoosterResult.Speed = FindValue(nodeResults, "Speed", equipment.Name, caseorBranchName);

                multiPhaseBoosterResult.PressureDifference = FindValue(nodeResults, "PressureDifference", equipment.Name, caseorBranchName);
                multiPhaseBoosterResult.CompressorPower = FindValue(nodeResults, "CompressorPower", equipment.Name, caseorBranchName);
                multiPhaseBoosterResult.CompressorEfficiency = FindValue(nodeResults, "CompressorEfficiency", equipment.Name, caseorBranchName);

                multiPhaseBoosterResult.PumpPower = FindValue(nodeResults, "PumpPower", equipment.Name, caseorBranchName);
                multiPhaseBoosterResult.PumpEfficiency = FindValue(nodeResults, "PumpEfficiency", equipment.Name, caseorBranchName);
                
                
                multiPhaseBoosterResult.TemperatureDifference = FindValue(nodeResults, "TemperatureDifference", equipment.Name, caseorBranchName);
                multiPhaseBoosterResult.GasVolumeFraction = FindValue(nodeResults, "GasVolumeFraction", equipment.Name, caseorBranchName);
                
                multiPhaseBoosterResult.OutletPressure = FindValue(nodeResults, "OutletPressure", equipment.Name, caseorBranchName);

                multiPhaseBoosterResult.Route = FindStringValue(nodeResults, "Route", equipment.Name, caseorBranchName);
                multiPhaseBoosterResult.TotalVolumeRate = FindValue(nodeResults, "TotalVolumeRate", equipment.Name, caseorBranchName);
                multiPhaseBoosterResult.LimitedBy = FindStringValue(nodeResults, "LimitedBy", equipment.Name, caseorBranchName);
                multiPhaseBoosterResult.PressureRatio = FindValue(nodeResults, "PressureRatio", equipment.Name, caseorBranchName);
                tagObject = multiPhaseBoosterResult;
            }
            else if (result is MelteToMultiPhaseBoosterResult)
            {
                var melteToMultiphaseBoosterResult = (MelteToMultiPhaseBoosterResult)result;
                detailsTemplateResourceName = "MelteToBoosterDetails";

                melteToMultiphaseBoosterResult.GasVolumeFraction = FindValue(nodeResults, "GasVolumeFraction", equipment.Name, caseorBranchName);
                melteToMultiphaseBoosterResult.OutletPressure = FindValue(nodeResults, "OutletPressure", equipment.Name, caseorBranchName);
                melteToMultiphaseBoosterResult.Power = FindValue(nodeResults, "Power", equipment.Name, caseorBranchName);
                melteToMultiphaseBoosterResult.PressureDifference = FindValue(nodeResults, "PressureDifference", equipment.Name, caseorBranchName);
                // Speed comes from the "Speed(fraction)" key here, not from "Speed" as in the
                // MultiPhaseBooster branch.
                melteToMultiphaseBoosterResult.Speed = FindValue(nodeResults, "Speed(fraction)", equipment.Name, caseorBranchName);
                melteToMultiphaseBoosterResult.TemperatureDifference = FindValue(nodeResults, "TemperatureDifference", equipment.Name, caseorBranchName);
                melteToMultiphaseBoosterResult.TotalVolumeRate = FindValue(nodeResults, "TotalVolumeRate", equipment.Name, caseorBranchName);    
                melteToMultiphaseBoosterResult.LimitedBy = FindStringValue(nodeResults, "LimitedBy", equipment.Name, caseorBranchName);    
                melteToMultiphaseBoosterResult.PressureRatio = FindValue(nodeResults, "PressureRatio", equipment.Name, caseorBranchName);    

                // The pump name item is matched by passing its own key as the item type, so it is
                // found under that label rather than under the equipment name; only the case or
                // branch name still has to match. A missing item gives an empty name, which
                // ChangeFramoPumpName passes through unchanged.
                var pumpName = FindStringValue(nodeResults, "OSS Booster Pump Name", "OSS Booster Pump Name", caseorBranchName);
                melteToMultiphaseBoosterResult.PumpName = ChangeFramoPumpName(pumpName);
                tagObject = melteToMultiphaseBoosterResult;
            }
            else if (result is MelteToWetGasCompressorResult)
            {
                var melteToWetGasCompressorResult = (MelteToWetGasCompressorResult)result;
                detailsTemplateResourceName = "MelteToWetGasCompressorDetails";

                melteToWetGasCompressorResult.GasVolumeFraction = FindValue(nodeResults, "GasVolumeFraction", equipment.Name, caseorBranchName);
                melteToWetGasCompressorResult.OutletPressure = FindValue(nodeResults, "OutletPressure", equipment.Name, caseorBranchName);
                melteToWetGasCompressorResult.Power = FindValue(nodeResults, "Power", equipment.Name, caseorBranchName);
                melteToWetGasCompressorResult.PressureDifference = FindValue(nodeResults, "PressureDifference", equipment.Name, caseorBranchName);
                melteToWetGasCompressorResult.Speed = FindValue(nodeResults, "Speed(fraction)", equipment.Name, caseorBranchName);
                melteToWetGasCompressorResult.SpeedRpm = FindValue(nodeResults, "SpeedRpm", equipment.Name, caseorBranchName);
                melteToWetGasCompressorResult.TemperatureDifference = FindValue(nodeResults, "TemperatureDifference", equipment.Name, caseorBranchName);
                melteToWetGasCompressorResult.TotalVolumeRate = FindValue(nodeResults, "TotalVolumeRate", equipment.Name, caseorBranchName);
                melteToWetGasCompressorResult.UpstreamCoolerDuty = FindValue(nodeResults, "UpstreamCoolerDuty", equipment.Name, caseorBranchName);
                melteToWetGasCompressorResult.DownstreamCoolerDuty = FindValue(nodeResults, "DownstreamCoolerDuty", equipment.Name, caseorBranchName);
                melteToWetGasCompressorResult.LimitedBy = FindStringValue(nodeResults, "LimitedBy", equipment.Name, caseorBranchName);
                melteToWetGasCompressorResult.PressureRatio = FindValue(nodeResults, "PressureRatio", equipment.Name, caseorBranchName);
                // Same lookup pattern as the booster pump name above, using this compressor
                // result's own key.
                var pumpName = FindStringValue(nodeResults, "WGC Booster Pump Name", "WGC Booster Pump Name", caseorBranchName);
                melteToWetGasCompressorResult.PumpName = ChangeFramoPumpName(pumpName);
                tagObject = melteToWetGasCompressorResult;
            }
            else if (result is PCPResult)
            {
                var pcpResult = (PCPResult)result;
                // PCP results read six values, with no derived fields.
                detailsTemplateResourceName = "PCPDetails";

                pcpResult.Head = FindValue(nodeResults, "Head", equipment.Name, caseorBranchName);
                pcpResult.PressureDifference = FindValue(nodeResults, "PressureDifference", equipment.Name, caseorBranchName);
                pcpResult.TotalEfficiency = FindValue(nodeResults, "TotalEfficiency", equipment.Name, caseorBranchName);
                pcpResult.Power = FindValue(nodeResults, "Power", equipment.Name, caseorBranchName);
                pcpResult.Torque = FindValue(nodeResults, "Torque", equipment.Name, caseorBranchName);                
                pcpResult.WorkingSpeed = FindValue(nodeResults, "WorkingSpeed", equipment.Name, caseorBranchName);
               

                tagObject = pcpResult;
            }
        }

        /// <summary>
        /// Changes the name of the pump.
        /// </summary>
        /// <param name="framoPumpName">Name of the pump.</param>
        /// <returns>The changed pumps name.</returns>
        internal static string ChangeFramoPumpName(string framoPumpName)
        {
            // Every occurrence of the "FRAMO" text is replaced by "MelteTo". This throws if the
            // name is null, but FindStringValue returns an empty string instead of null.
            string pumpName = framoPumpName.Replace(framo, melteTo);
            return pumpName;
        }
        
        /// <summary>
        /// Ratio helper for multiplier mode. Only an input of exactly zero is guarded, so a NaN
        /// input passes the check and the division returns NaN. Math.Round with a digit count
        /// rounds midpoints to even.
        /// </summary>
        private static double GetFactorValue(double output, double input)
        {
            if (input != 0)
            {
                return Math.Round(output / input, 5);
            }
            
            return double.NaN;
        }
        /// <summary>
        /// Data types left out by GetInvolvedEquipmentDataTypes when pipe types are not wanted.
        /// Unknown is in this list, so items whose type is still Unknown after the stream lookup
        /// are reported only when pipe types are included.
        /// </summary>
        private static readonly List<EquipmentDataType> PipeDataTypes = new List<EquipmentDataType> { EquipmentDataType.Unknown, EquipmentDataType.PipeZoneLine, EquipmentDataType.PipeSegmentLine };
        /// <summary>
        /// Maps the localized stream inlet and outlet labels to their data types.
        /// GetInvolvedEquipmentDataTypes looks a result's Comments text up here when the model
        /// item's own type is Unknown, so matching depends on Comments holding the same resource
        /// text.
        /// </summary>
        public static readonly Dictionary<string, EquipmentDataType> StreamEquipmentDataTypes = new Dictionary<string, EquipmentDataType> {{CoreStrings.EquipmentDataType_StreamInlet, EquipmentDataType.StreamInlet}, { CoreStrings.EquipmentDataType_StreamOutlet, EquipmentDataType.StreamOutlet}};


        /// <summary>
        /// Builds the distinct list of equipment data types behind a set of results, in order of
        /// first appearance. Each result is resolved through GetNamedItemFromResult, which queries
        /// the current workspace model. Example: take results for a compressor, a PipeSegmentLine
        /// item and an Unknown item whose Comments hold the stream inlet label, with
        /// isPipeTypesIncluded false. The output is General, then the compressor's type, then
        /// StreamInlet.
        /// </summary>
        public static List<EquipmentDataType> GetInvolvedEquipmentDataTypes(ICollection<Result> nodeResults, bool isPipeTypesIncluded)
        {
            // General is seeded first, so it is present even when the input is empty or nothing in
            // it resolves.
            var items = new List<EquipmentDataType>{EquipmentDataType.General};           

            foreach (var nodeResult in nodeResults)
            {
                // Null results, and results that resolve to no model item, are skipped without
                // affecting the list.
                if(nodeResult==null)
                    continue;   

                var namedItem = GetNamedItemFromResult(nodeResult);
                if (namedItem==null)
                    continue;

                var type = namedItem.GetEquipmentDataType();
                if (type == EquipmentDataType.Unknown)
                {
                    // Only an Unknown type is replaced, and only when the result's Comments text
                    // is one of the two stream labels; otherwise it stays Unknown and goes on to
                    // the pipe filter.
                    if (StreamEquipmentDataTypes.Keys.Contains(nodeResult.Comments))
                    {
                        type = StreamEquipmentDataTypes[nodeResult.Comments];
                    }
                }
                // Duplicates are dropped here, and pipe-related types pass only when
                // isPipeTypesIncluded is true.
                if (!items.Contains(type) && (isPipeTypesIncluded || !PipeDataTypes.Contains(type)))
                {
                    items.Add(type);
                }
            }

            return items;
        }

        /// <summary>
        /// Extension that resolves a result to its model item through its involved entity.
        /// SingleOrDefault returns null when there are no involved entities and throws
        /// InvalidOperationException when there is more than one, so a result may carry at most
        /// one.
        /// </summary>
        public static NamedItem GetNamedItemFromResult(this Result equipmentResult)
        {
            NamedItem namedItem = null;
            var involvedEntity = equipmentResult.InvolvedEntities.SingleOrDefault();
            if (involvedEntity != null)
            {
                namedItem = GetModelItem(involvedEntity);
            }
            return namedItem;
        }

        /// <summary>
        /// Resolves an involved entity to a model item, stopping at the first hit. It tries the
        /// durable id in the current workspace model's data source first. Next comes equipment by
        /// name in the default network, then measurement points by name that are connected in the
        /// default network. Returns null when every step fails.
        /// </summary>
        public static NamedItem GetModelItem(this InvolvedEntity entity)
        {
            NamedItem namedItem = null;
            var model = DataHelper.GetCurrentWorkspaceModel();
            // The durable id combines the model's own source with the entity id. The as-cast
            // yields null when the id resolves to nothing or to an object of another kind, and the
            // search then moves on to the name-based steps.
            var obj = model.DataSource.Resolve(new DurableId(model.DurableId.Source, entity.EntityId)) as IDictionaryObjectEx;
            if (obj != null)
            {
                // try to create the standard domain object by the seabed impl object
                var host = ServiceDirectory.GetService<IDomainObjectHost>();
                var accessor = (NamedItemSeabedImplAccessor)host.Admin.GetImplAccessor(model.DataSource, typeof(NamedItemSeabedImpl));
                IDomainObjectImpl impl = accessor.CreateImpl(obj);
                // A null impl also falls through to the name-based lookups instead of returning.
                if (impl != null)
                {
                    // ToFacade wraps the created impl as a NamedItem, and the method returns at
                    // once without trying the name lookups.
                    namedItem = host.Admin.ToFacade<NamedItem>(impl);
                    return namedItem;
                }
            }

            // The name-based lookups need an id to search for, so a blank id ends the search here
            // with null.
            if (string.IsNullOrWhiteSpace(entity.EntityId))
            {
                return namedItem;
            }

            var defaultNetwork = model.DefaultNetwork;
            if (namedItem == null)
            {
                // The entity id is treated as an equipment name within the default network. If
                // several items match, the first one the query returns is used.
                var criteria = new EquipmentAccessor.QueryCriteria
                            {
                                Network = defaultNetwork,
                                Name = entity.EntityId
                            };
                namedItem = FacadeAccessor.Query<Equipment>(model.DataSource, criteria).FirstOrDefault();
                if (namedItem == null)
                {
                    var criteria2 = new MeasurementPointAccessor.QueryCriteria
                    {
                        Name = entity.EntityId
                    };
                    var mps = FacadeAccessor.Query<MeasurementPoint>(model.DataSource, criteria2);
                    // Measurement points are queried by name across the whole data source and then
                    // narrowed to those whose connection point lies in the default network. Points
                    // without a connection point are skipped.
                    namedItem = mps.FirstOrDefault(x => x.ConnectionPoint != null && x.ConnectionPoint.Network == defaultNetwork);
                }
            }
            return namedItem;
        }

        /// <summary>
        /// Display text for the item's equipment data type, produced by EnumResource from the enum
        /// value.
        /// </summary>
        public static string GetEquipmentDataTypeDisplayValue(this NamedItem equipment)
        {
            return new EnumResource(equipment.GetEquipmentDataType(), false).DisplayValue;
        }



        /// <summary>
        /// Turns a task execution's Type into display text. Two fixed type names map to dedicated
        /// resource strings. Any other name is looked up in CoreStrings using the name itself as
        /// the resource key, and the raw name is returned when no non-blank resource exists. Null
        /// input or a blank type gives an empty string.
        /// </summary>
        public static string GetTaskExecutionType(TaskExecution dataSource)
        {
            if (dataSource == null)
            {
                return string.Empty;
            }

            string name = dataSource.TaskName;
            name = dataSource.Type;

            if ((dataSource != null) && !string.IsNullOrWhiteSpace(name))
            {
                switch (name)
                {
                    case "DefaultDiagnosisResult":
                        return CoreStrings.SnapshotResultType;
                    case "DefaultCommentResult":
                        return CoreStrings.CommentResultType;
                    default:
                        // ResourceManager.GetString returns null for a missing key, and the blank
                        // check treats that like an empty resource. Example: a type "Foo" with no
                        // resource entry leaves the switch and is returned as "Foo".
                        string displayValue = CoreStrings.ResourceManager.GetString(name);
                        if (!string.IsNullOrWhiteSpace(displayValue))
                        {
                            return displayValue;
                        }
                        break;
                }
                return name;
            }
            return string.Empty;
        }
    }
}
