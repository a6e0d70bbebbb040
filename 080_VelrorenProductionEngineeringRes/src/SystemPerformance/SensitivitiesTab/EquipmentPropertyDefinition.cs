/*
 * Maps a simulation equipment object and one of its result property names to a localized display
 * name for the sensitivity plot. GetPropertyDisplayName first puts the item into a private
 * equipment category with GetEquipmentType, then looks the property name up in that category's
 * table. An item with no category, or a property not listed for its category, yields an empty
 * string rather than an error. The tables are static and are not changed after type
 * initialization, so all instances share them.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Results.SystemPerformance.SensitivitiesTab
{
    public class EquipmentPropertyDefinition
    {
        /// <summary>
        /// Private categories used only as keys of the static table; None has no table entry, so it
        /// always leads to an empty display name.
        /// </summary>
        private enum EquipmentType
        {
            None,
            ESP,
            Choke,
            FlowControlValve,
            GasLiftInjection,
            Completion,
            HorizontalCompletion
        }

        /// <summary>
        /// Mapping between simulation equipment name and dictionary of equipment
        /// property name and display name.
        /// </summary>
        private static readonly Dictionary<EquipmentType, Dictionary<string, string>> _equipmentMap =
            new Dictionary<EquipmentType, Dictionary<string, string>>
            {
                {
                    EquipmentType.ESP,
                    new Dictionary<string, string>
                    {
                        { "Power", CoreStrings.Power },
                        { "SurfacePower", CoreStrings.EspSurfacePower },
                        { "DifferentialTemperature", CoreStrings.DeltaT_Abbreviation },
                        { "TotalPressureDifference", CoreStrings.DeltaP_Abbreviation },
                        { "EfficiencyPercent", CoreStrings.PumpEfficiency },
                        { "InletFlowingLiquidRate", CoreStrings.InletFlowrate_Abbreviation },
                        { "FlowingLiquidVolumeFlowRate", CoreStrings.OutletFlowrate_Abbreviation },
                        { "Speed", CoreStrings.Speed },
                        { "Head", CoreStrings.Head }
                    }
                },
                {
                    EquipmentType.FlowControlValve,
                    new Dictionary<string, string>
                    {
                        { "OpeningArea", CoreStrings.OpeningArea },
                        { "Position", CoreStrings.Position },
                        { "PressureDifference", CoreStrings.DeltaP_Abbreviation_ChokeAndSSSV },
                        { "StockTankOilVolumeFlowRate", CoreStrings.StockTankOilVolumeFlowRate },
                        { "StockTankLiquidVolumeFlowRate", CoreStrings.StockTankLiquidVolumeFlowRate },
                        { "StockTankWaterVolumeFlowRate", CoreStrings.StockTankWaterVolumeFlowRate },
                        { "StockTankGasVolumeFlowRate", CoreStrings.StockTankGasVolumeFlowRate },
                    }
                },
                {
                    EquipmentType.Choke,
                    new Dictionary<string, string>
                    {
                        { "PressureDifference", CoreStrings.DeltaP_Abbreviation_ChokeAndSSSV },
                        { "StockTankOilVolumeFlowRate", CoreStrings.StockTankOilVolumeFlowRate },
                        { "StockTankLiquidVolumeFlowRate", CoreStrings.StockTankLiquidVolumeFlowRate },
                        { "StockTankWaterVolumeFlowRate", CoreStrings.StockTankWaterVolumeFlowRate },
                        { "StockTankGasVolumeFlowRate", CoreStrings.StockTankGasVolumeFlowRate },
                    }
                },
                {
                    EquipmentType.GasLiftInjection,
                    new Dictionary<string, string>
                    {
                        { "InjectionFluidStockTankGasRate", CoreStrings.InjectionGasRate_Label },
                        { "PressureDifferenceAcrossInjectionPort", CoreStrings.PressDifference_Abbreviation },
                    }
                },
                {
                    EquipmentType.Completion,
                    new Dictionary<string, string>
                    {
                        { "StaticReservoirPressure", CoreStrings.StaticReservoirPressure },
                        { "FlowingPressure", CoreStrings.FlowingBHP },
                        { "AverageReservoirTemperature", CoreStrings.StaticBHT },
                        { "FlowingTemperature", CoreStrings.FlowingBHT },
                        { "StockTankLiquidVolumeFlowRate", CoreStrings.LiquidRate },
                        { "StockTankWaterVolumeFlowRate", CoreStrings.WaterFlowrate },
                        { "StockTankOilVolumeFlowRate", CoreStrings.OilFlowrate },
                        { "StockTankGasVolumeFlowRate", CoreStrings.GasRate },
                        { "TotalMassFlowrate", CoreStrings.MassRate },
                    }
                },
                {
                    EquipmentType.HorizontalCompletion,
                    new Dictionary<string, string>
                    {
                        { "StaticBHP", CoreStrings.StaticReservoirPressure },
                        { "HeelDrawdown", CoreStrings.HeelDrawdown },
                        { "ToeDrawdown", CoreStrings.ToeDrawdown },
                        { "StaticBHT", CoreStrings.StaticBHT },
                        { "FlowingBHT", CoreStrings.FlowingBHT },
                        { "StockTankLiquidRate", CoreStrings.LiquidRate },
                        { "StockTankGasRate", CoreStrings.GasRate },
                        { "MassFlowrate", CoreStrings.MassRate },
                    }
                },
            };

        /// <summary>
        /// Returns an empty string in both miss cases, so callers can treat empty as no label. The
        /// property name must not be null, because Dictionary.TryGetValue throws on a null key. For
        /// example, a distributed Perforation with "StockTankLiquidRate" gives
        /// CoreStrings.LiquidRate, while the same item with "StockTankLiquidVolumeFlowRate" gives
        /// an empty string, since that key is not in the HorizontalCompletion table.
        /// </summary>
        public string GetPropertyDisplayName(NamedItem namedItem, string propertyName)
            {
            var equipmentType = GetEquipmentType(namedItem);

            // Reached with EquipmentType.None, the only category without a table.
            if (!_equipmentMap.TryGetValue(equipmentType, out Dictionary<string, string> mapping))
                {
                    return string.Empty;
                }

                if (!mapping.TryGetValue(propertyName, out string displayName))
                {
                    return string.Empty;
                }

                return displayName;
            }

        /// <summary>
        /// Picks the category by runtime type with a pattern switch; the first matching case wins,
        /// so the case order decides the result for an object that matches more than one type.
        /// </summary>
        private EquipmentType GetEquipmentType(NamedItem namedItem)
        {
            switch(namedItem)
            {
                case Choke _: return EquipmentType.Choke;
                case ESP _: return EquipmentType.ESP;
                case FlowControlValve _: return EquipmentType.FlowControlValve;
                // A gas lift injection only gets property names when UseAsGasValve is true;
                // otherwise it is treated like unknown equipment and every lookup returns empty.
                case GasLiftInjection gasLift: return gasLift.UseAsGasValve ? EquipmentType.GasLiftInjection : EquipmentType.None;
                // Perforations split in two: a distributed completion uses the
                // HorizontalCompletion table, whose keys (StaticBHP, HeelDrawdown and so on)
                // differ from the plain Completion keys even where the display names are the same.
                case Perforation perforation: return perforation.IsDistributedCompletion() ? EquipmentType.HorizontalCompletion : EquipmentType.Completion;                                    
                // Any other NamedItem, and a null item, end up here, because null matches no type
                // pattern.
                default: return EquipmentType.None;
                }
        }
    }
}
