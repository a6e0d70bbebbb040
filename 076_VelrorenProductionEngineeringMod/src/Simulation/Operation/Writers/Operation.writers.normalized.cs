/*
 * Builds the engine's ODT input text for heat exchangers, pumps and user equipment, and the
 * performance-curve blocks for pump and compressor catalog data. Each equipment writer returns
 * EMPTY for inactive items; otherwise it fills format templates with the name and specification
 * values through EngineHelper.Format. When _engineUIDGenerator is set, each writer also records a
 * KeywordInfo under a new UID in the shared _keywordInfoMap and appends that UID's line. The curve
 * writers scale each catalog point to the operating speed, convert it to engine units, keep only
 * complete points, and emit aligned rate, head and efficiency arrays between header and footer
 * lines. GenerateDllInputLines emits an entry point's DLL input only if xpcudddq2s6iavx does not
 * already hold it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Writers = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using System.Globalization;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    internal partial class OperationODTInputWriter
    {
        private string GenerateProfileLines(HeatExchanger exchanger)
        {
            // Inactive exchangers return before any UID is drawn, so they get no entry in
            // _keywordInfoMap.
            if (!IsActive(exchanger))
                return EMPTY;

            string fileText = string.Format(CultureInfo.InvariantCulture, ODT_THERMAL_TEMPLATE, exchanger.Name);

            // The map entry is set by index, so an existing entry under the same UID is
            // overwritten rather than raising an error.
            if (_engineUIDGenerator != null)
            {
                int uid = _engineUIDGenerator.GetNextUID(exchanger.DurableId.Instance);
                _keywordInfoMap[uid] = new KeywordInfo(exchanger.DurableId)
                                       {
                                           Keyword = HX_CODE,
                                           Uid = uid,
                                           Label = exchanger.Name
                                       };

                // For exchangers the UID line comes before the temperature and pressure lines,
                // while the pump writer appends it after its main template.
                fileText += GetUidLine(uid, exchanger);
            }

            // Only the three listed temperature specifications write a line; any other value adds
            // nothing here.
            switch (exchanger.TemperatureSpec)
            {
                case EquipmentTemperatureSpec.deltaTemperature:
                    fileText += string.Format(CultureInfo.InvariantCulture, ODT_CONFIG_TEMPLATE, EngineHelper.Format(ODT_TEMPERATURE_KEY, ODT_TEMPERATURE_MEASUREMENT, exchanger.TemperatureDifferential, GetSubCodeKeyword(exchanger.Id, HX_CODE, ODT_TEMPERATURE_KEY)));
                    break;
                case EquipmentTemperatureSpec.dischargeTemperature:
                    fileText += string.Format(CultureInfo.InvariantCulture, ODT_CONFIG_TEMPLATE, EngineHelper.Format(EngineVariableNames.OUT_TEMPERATURE, ODT_OUT_TEMPERATURE_MEASUREMENT, exchanger.DischargeTemperature, GetSubCodeKeyword(exchanger.Id, HX_CODE, EngineVariableNames.OUT_TEMPERATURE)));
                    break;
                case EquipmentTemperatureSpec.duty:
                    {
                        // A duty with a sub-code keyword is written with that keyword; without
                        // one, the other EngineHelper.Format overload is used, taking a boolean
                        // and the value but no keyword.
                        string keywordStr = GetSubCodeKeyword(exchanger.Id, HX_CODE, EngineVariableNames.HEAT_DUTY);
                        if (!string.IsNullOrWhiteSpace(keywordStr))
                        {
                            fileText += string.Format(CultureInfo.InvariantCulture, ODT_CONFIG_TEMPLATE, EngineHelper.Format(EngineVariableNames.HEAT_DUTY, EngineVariableNames.POWER, exchanger.Duty, keywordStr));
                        }
                        else
                        {
                            fileText += string.Format(CultureInfo.InvariantCulture, ODT_CONFIG_TEMPLATE, EngineHelper.Format(EngineVariableNames.HEAT_DUTY, EngineVariableNames.POWER, true, exchanger.Duty));
                        }

                        break;
                    }
            }

            // At most one pressure line is written, and pressure specifications other than these
            // two add nothing.
            switch (exchanger.PressureSpec)
            {
                case HeatExchangerPressureSpec.dischargePressure:
                    fileText += string.Format(CultureInfo.InvariantCulture, ODT_CONFIG_TEMPLATE, EngineHelper.Format(EngineVariableNames.OUT_PRESSURE, EngineVariableNames.PRESS, exchanger.DischargePressure, GetSubCodeKeyword(exchanger.Id, HX_CODE, EngineVariableNames.OUT_PRESSURE)));
                    break;
                case HeatExchangerPressureSpec.pressureDrop:
                    fileText += string.Format(CultureInfo.InvariantCulture, ODT_CONFIG_TEMPLATE, EngineHelper.Format(EngineVariableNames.PRESS_DROP, EngineVariableNames.PRESSURE_DIFF, exchanger.PressureDrop, GetSubCodeKeyword(exchanger.Id, HX_CODE, EngineVariableNames.PRESS_DROP)));
                    break;
            }

            // The accumulated exchanger text fills the first slot of the profile template and
            // EMPTY fills the second.
            return string.Format(ODT_PROFILE_TEMPLATE, fileText, EMPTY);
        }

        private string GenerateProfileLines(GenericPump pump)
        {
            // Any curve block goes into this builder before the pump line, so in the returned text
            // the curve comes before the pump that names it through GetCrvName.
            StringBuilder lines = new StringBuilder();

            if (!IsActive(pump))
            {
                return EMPTY;
            }

            if (pump.UseCurves)
            {
                // The as cast gives null when CatalogData is not GenericPumpCatalogData, and that
                // null is passed to GeneratePumpCurveLines unchanged.
                lines.Append(GeneratePumpCurveLines(pump.CatalogData as GenericPumpCatalogData));
            }

            string keyword = PUMP_CODE;
            // When Operation.isPressureIteration() is true, the outlet-pressure slot gets
            // string.Empty. Pressure differential, ratio and power are always written.
            string fileText = string.Format(CultureInfo.InvariantCulture, ODT_PUMP_TEMPATE,
                pump.Name,
                pump.GenericPumpRoute,
                Operation.isPressureIteration() ? string.Empty : EngineHelper.Format(EngineVariableNames.OUT_PRESSURE, EngineVariableNames.PRESS, pump.Pressure, GetSubCodeKeyword(pump.Id, keyword, EngineVariableNames.OUT_PRESSURE)),
                EngineHelper.Format(EngineVariableNames.PRESS_DROP, EngineVariableNames.PRESSURE_DIFF, pump.PressureDifferential, GetSubCodeKeyword(pump.Id, keyword, EngineVariableNames.PRESS_DROP)),
                EngineHelper.Format(EngineVariableNames.PRESS_RATIO, pump.PressureRatio, GetSubCodeKeyword(pump.Id, keyword, EngineVariableNames.PRESS_RATIO)),
                EngineHelper.Format(EngineVariableNames.PTECHPOWER, EngineVariableNames.POWER, pump.Power, GetSubCodeKeyword(pump.Id, keyword, EngineVariableNames.PTECHPOWER)));

            if (_engineUIDGenerator != null)
            {
                int uid = _engineUIDGenerator.GetNextUID(pump.DurableId.Instance);
                _keywordInfoMap[uid] = new KeywordInfo(pump.DurableId)
                                       {
                                           Keyword = keyword,
                                           Uid = uid,
                                           Label = pump.Name
                                       };

                fileText += GetUidLine(uid, pump);
            }

            // In curve mode the pump names its curve and adds speed, stages and CHANGE_RATING if
            // viscosity correction is on. In the other mode only efficiency is written. If the
            // catalog data is a null object, neither is written.
            if (pump.UseCurves)
            {
                GenericPumpCatalogData catPump = pump.CatalogData as GenericPumpCatalogData;

                if (!DataHelper.IsNullObject(catPump))
                {
                    fileText += string.Format(CultureInfo.InvariantCulture, PUMP_CURVE_TEMPLATE,
                                              catPump.GetCrvName(),
                                              EngineHelper.Format(EngineVariableNames.OPERATINGSPEED, EngineVariableNames.SPEED, catPump.OperatingSpeed, GetSubCodeKeyword(pump.Id, keyword, EngineVariableNames.OPERATINGSPEED), true),
                                              EngineHelper.Format(EngineVariableNames.NUMBERSTAGES, "-", catPump.NumberStages, GetSubCodeKeyword(pump.Id, keyword, EngineVariableNames.NUMBERSTAGES)),
                                              catPump.UseViscosityCorrection ? CHANGE_RATING : string.Empty);
                }
            }
            else
            {
                fileText += EngineHelper.Format(EngineVariableNames.EFF, "fraction", pump.Efficiency, GetSubCodeKeyword(pump.Id, keyword, EngineVariableNames.EFF));
            }

            // AppendLine ends the pump block with a newline, after any curve lines added above.
            lines.AppendLine(fileText);

            return lines.ToString();
        }

        private string GenerateProfileLines(UserEquipment ue, Model simulationModel)
        {
            if (!IsActive(ue))
                return EMPTY;

            var pluginService = NuSystem.GetService<IPluginService>();

            // The cast is direct, so an entry point of any other type throws InvalidCastException
            // instead of being skipped.
            var entryPoint = (UserEquipmentEntryPoint)pluginService.GetEntryPoint(ue.UserEquipmentSource, ue.UserEquipmentEntryPoint);

            StringBuilder fluidSb = new StringBuilder();
            string innerFluidName = null;
            // Fluid lines are written only for entry points that need a fluid and when the
            // equipment has an associated fluid in the model.
            if (entryPoint.IsFluidRequired)
            {
                //Get the associated Fluid
                Fluid fluid = ue.GetAssociatedFluid(simulationModel);
                if(fluid != null)
                {
                    // The inner fluid name combines the equipment and fluid names and is passed to
                    // the fluid writer as the local fluid's name.
                    innerFluidName = string.Format(Common.ExtendedWriterTemplates.INNER_FLUID_SOURCE_TEMPLATE, ue.Name, fluid.Name);
                    ODTFluidWriter fluidWriter = new ODTFluidWriter(Operation, MainCodeItems, IgnoreInactive);
                    fluidSb.Append(fluidWriter.GenerateLocalFluidLines(fluid, Operation, ue, simulationModel, null, innerFluidName));
                    // If the fluid writer produced only whitespace, the equipment refers to the
                    // fluid by its own name instead of the combined inner name.
                    if (string.IsNullOrWhiteSpace(fluidSb.ToString())) innerFluidName = fluid.Name;
                }
            }

            StringBuilder KeyWordSb = new StringBuilder();
            string keyword = USER_CODE;
            // Each parameter becomes one keyword: its engine name from the entry point plus
            // LEFT_BRACE_RIGHT_BRACE, its measurement, its actual value and any sub-code keyword.
            foreach (var key in ue.Parameters.Keys)
            {
                Parameter parameter = ue.Parameters[key];
                StringBuilder parameterSB = new StringBuilder();
                string parameterEngineName= entryPoint.GetParameterEngineName(parameter.Name);
                var parameterValue = parameter.GetActualValue();
                parameterSB.Append(EngineHelper.Format(parameterEngineName + EngineVariableNames.LEFT_BRACE_RIGHT_BRACE, parameter.Measurement, parameterValue, GetSubCodeKeyword(ue.Id, keyword, parameterEngineName)));
                // When the formatted text contains STRING_XOR, everything from the first
                // STRING_PARAMETER_RIGHT_BRACE after that marker to the end is cut. The separator
                // is then added back below.
                if (parameterSB.ToString().Contains(STRING_XOR))
                {
                    string str = parameterSB.ToString();
                    int index = str.IndexOf(STRING_PARAMETER_RIGHT_BRACE, str.IndexOf(STRING_XOR), StringComparison.InvariantCulture);
                    parameterSB.Remove(index, parameterSB.Length - index);
                }

                // Every parameter ends with STRING_PARAMETER_RIGHT_BRACE, so KeyWordSb is a run of
                // terminated parameter keywords.
                parameterSB.Append(STRING_PARAMETER_RIGHT_BRACE);
                KeyWordSb.Append(parameterSB);
            }


            // The invoked method name is the plugin name, the StrDoubleUnderScore separator and
            // the entry point name, with spaces replaced by underscores; for example, plugin "Flow
            // Kit" and entry "Run Step" give "Flow_Kit", the separator, then "Run_Step".
            string strMethod = entryPoint.Plugin.Name + Common.WellODTInputWriterConstant.StrDoubleUnderScore + entryPoint.Name;
            strMethod = strMethod.Replace(' ', '_');
            
            string fileText = string.Format(Common.OdtWriterTemplates.USER_INVOKE, strMethod);
            fileText += string.Format(Common.OdtWriterTemplates.USER_TERMINALNAME, ue.Name);
            // The UID line follows the invoke and terminal-name lines, before the parameter
            // keywords.
            if (_engineUIDGenerator != null)
            { 
                int uid = _engineUIDGenerator.GetNextUID(ue.DurableId.Instance);
                _keywordInfoMap[uid] = new KeywordInfo(ue.DurableId)
                {
                    Keyword = keyword,
                    Uid = uid,
                    Label = ue.Name
                };
                fileText += GetUidLine(uid, ue);
            }

            // The parameter run is moved behind a leading STRING_PARAMETER_RIGHT_BRACE and loses
            // its final character. With no parameters nothing is added.
            if (KeyWordSb.Length > 0) fileText += string.Format(STRING_PARAMETER_RIGHT_BRACE + KeyWordSb.ToString(0, KeyWordSb.Length - 1));
            // The inner-fluid reference is added only when a fluid name was found above.
            if (entryPoint.IsFluidRequired && !string.IsNullOrWhiteSpace(innerFluidName)) fileText += string.Format(Common.OdtWriterTemplates.USER_INNER_FLUID_SOURCE_TEMPLATE, innerFluidName);

            fileText += EMPTY;
            // Any local fluid lines come before the equipment block, so the fluid they define
            // appears first in the output.
            return fluidSb.ToString() + fileText;

        }

        private string GenerateDllInputLines(UserEquipment ue)
        {
            // A null or inactive equipment yields EMPTY without looking up the plugin service.
            if (ue == null || !IsActive(ue))
                return EMPTY;

            var pluginService = NuSystem.GetService<IPluginService>();
                
            var entryPoint = (UserEquipmentEntryPoint)pluginService.GetEntryPoint(ue.UserEquipmentSource, ue.UserEquipmentEntryPoint);

            var fileText = new StringBuilder();
            // The first time an entry point reaches this check, it is added to xpcudddq2s6iavx and
            // its DLL input is returned. Later equipment with an equal entry point gets empty text
            // for as long as that collection is kept.
            if (!xpcudddq2s6iavx.Contains(entryPoint))
            {
                xpcudddq2s6iavx.Add(entryPoint);
                fileText.Append(entryPoint.GenerateDllInputLines()); // Equipment Entry point can provide DllInput
            }

            return fileText.ToString();

        }

        /// <summary>
        /// Generate pump curve lines.
        /// </summary>
        /// <param name="catPump">catPump</param>
        public static string GeneratePumpCurveLines(GenericPumpCatalogData catPump)
        {
            // A null-object catalog yields EMPTY, so a pump without curve data adds no curve
            // block.
            if (DataHelper.IsNullObject(catPump))
            {
                return EMPTY;
            }

            StringBuilder curveValues = new StringBuilder();

            // The block is built in a fixed order: points header, curve header with name, stages
            // and speed, then the rate, head and efficiency arrays, the manufacturer data line and
            // the footer.
            string curveLine = ODT_USER_CURVE_POINTS_HEADER;
            curveValues.AppendLine(curveLine);

            curveLine = string.Format(ODT_PUMP_CURVE_HEADER_TEMPLATE, catPump.GetCrvName(),
                        EngineHelper.Format(EngineVariableNames.NUMBERSTAGES, catPump.NumberStages),
                        EngineHelper.Format(EngineVariableNames.OPERATINGSPEED, EngineVariableNames.SPEED, true, catPump.OperatingSpeed));
            curveValues.AppendLine(curveLine);
            List<double> performanceRate = new List<double>();
            List<double> performanceHead = new List<double>();
            List<double> performanceEfficiency = new List<double>();
            // A BaseStages of 0 is passed to the head and power scaling as 1, so those calls never
            // receive a zero base stage count.
            double baseStages = catPump.BaseStages == 0 ? 1 : catPump.BaseStages;
            foreach (CurveData curveData in catPump.PerformanceCurve)
            {
                // Each catalog point is scaled from BaseSpeed to OperatingSpeed, and head and
                // power also by NumberStages over baseStages, before conversion to engine units.
                double flowrate = ModelUnitConverterFactory.UnitConverter.LiquidFlowrateToEngine(curveData.GetOperationRate(catPump.OperatingSpeed, catPump.BaseSpeed));
                double head = ModelUnitConverterFactory.UnitConverter.DistanceToEngine(curveData.GetOperationHead(catPump.OperatingSpeed, catPump.BaseSpeed, catPump.NumberStages, baseStages, catPump.HeadFactor));
                double power = ModelUnitConverterFactory.UnitConverter.PowerToEngine(curveData.GetOperationPower(catPump.OperatingSpeed, catPump.BaseSpeed, catPump.NumberStages, baseStages));
                // A NaN catalog efficiency is derived from this point's converted power, head and
                // rate; otherwise the catalog efficiency is converted directly.
                double efficiency = double.IsNaN(curveData.Efficiency) ? (curveData.GetOperationEfficiency(power, head, flowrate)) : ModelUnitConverterFactory.UnitConverter.EfficiencyToEngine(curveData.Efficiency);

                // A point is kept only if rate, head and efficiency are all numbers, with power
                // left unchecked, so the three arrays stay aligned: five points with one NaN head
                // give three arrays of four values.
                if (!double.IsNaN(flowrate) && !double.IsNaN(head) && !double.IsNaN(efficiency))
                {
                    performanceRate.Add(flowrate);
                    performanceHead.Add(head);
                    performanceEfficiency.Add(efficiency);
                }
            }

            // The rate array is labelled with the MOLAR_FLOW display symbol and the head array
            // with the PRESS symbol, while efficiency uses the EFF name itself.
            curveLine = string.Format(ODT_USER_CURVE_POINTS_TEMPLATE, catPump.GetCrvName(),
                        Helper.GetEngineDisplaySymbol(EngineVariableNames.MOLAR_FLOW), GenerateArrayValuesLine(performanceRate));
            curveValues.AppendLine(curveLine);

            curveLine = string.Format(ODT_USER_CURVE_POINTS_TEMPLATE, catPump.GetCrvName(),
                        Helper.GetEngineDisplaySymbol(EngineVariableNames.PRESS), GenerateArrayValuesLine(performanceHead));
            curveValues.AppendLine(curveLine);

            curveLine = string.Format(ODT_USER_CURVE_POINTS_TEMPLATE, catPump.GetCrvName(),
                        EngineVariableNames.EFF, GenerateArrayValuesLine(performanceEfficiency));
            curveValues.AppendLine(curveLine);

            // The data line ties the curve name to the catalog's manufacturer, and the footer then
            // closes the block.
            curveLine = string.Format(ODT_USER_CURVE_POINTS_DATA_TEMPLATE, catPump.Manufacturer, catPump.GetCrvName());
            curveValues.AppendLine(curveLine);

            curveLine = ODT_USER_CURVE_POINTS_FOOTER;
            curveValues.AppendLine(curveLine);

            return curveValues.ToString();
        }

        /// <summary>
        /// Generate compressor curve lines.
        /// </summary>
        /// <param name="catComp">catComp</param>
        private static string GenerateCompressorCurveLines(CompressorCatalogData catComp)
        {
            // Unlike the pump writer, the builder is created before the null-object check, but a
            // null-object catalog still yields EMPTY.
            StringBuilder curveValues = new StringBuilder();

            if (DataHelper.IsNullObject(catComp))
            {
                return EMPTY;
            }

            string curveLine = ODT_USER_CURVE_POINTS_HEADER;
            curveValues.AppendLine(curveLine);

            // The compressor curve header has a speed slot but no stage-count slot, unlike the
            // pump header.
            curveLine = string.Format(ODT_PUMP_CURVE_HEADER_TEMPLATE, catComp.GetCrvName(), EngineHelper.Format(EngineVariableNames.OPERATINGSPEED, EngineVariableNames.SPEED, true, catComp.OperatingSpeed));
            curveValues.AppendLine(curveLine);
            List<double> performanceRate = new List<double>();
            List<double> performanceHead = new List<double>();
            List<double> performanceEfficiency = new List<double>();
            foreach (CompressorCurveData curveData in catComp.PerformanceCurve)
            {
                // Compressor points use the gas-flow and compressor-head conversions, and the
                // stage arguments are fixed at 1, so only speed and HeadFactor scale the points.
                double flowrate = ModelUnitConverterFactory.UnitConverter.SurfaceGasFlowrateToEngine(curveData.GetOperationRate(catComp.OperatingSpeed, catComp.BaseSpeed));
                double head = ModelUnitConverterFactory.UnitConverter.CompressorHeadToEngine(curveData.GetOperationHead(catComp.OperatingSpeed, catComp.BaseSpeed, 1, catComp.HeadFactor));
                double power = ModelUnitConverterFactory.UnitConverter.PowerToEngine(curveData.GetOperationPower(catComp.OperatingSpeed, catComp.BaseSpeed, 1));
                double efficiency = double.IsNaN(curveData.Efficiency) ? (curveData.GetOperationEfficiency(power, head, flowrate)) : ModelUnitConverterFactory.UnitConverter.EfficiencyToEngine(curveData.Efficiency);

                // The same NaN filter as for pumps keeps the rate, head and efficiency arrays the
                // same length.
                if (!double.IsNaN(flowrate) && !double.IsNaN(head) && !double.IsNaN(efficiency))
                {
                    performanceRate.Add(flowrate);
                    performanceHead.Add(head);
                    performanceEfficiency.Add(efficiency);
                }
            }

            // Compressor rate and head arrays are labelled with the STD_GAS_FLOW and
            // HEAD_ABOVE_MDRYBASEUINT display symbols instead of the pump's symbols.
            curveLine = string.Format(ODT_USER_CURVE_POINTS_TEMPLATE, catComp.GetCrvName(), Helper.GetEngineDisplaySymbol(EngineVariableNames.STD_GAS_FLOW), GenerateArrayValuesLine(performanceRate));
            curveValues.AppendLine(curveLine);

            curveLine = string.Format(ODT_USER_CURVE_POINTS_TEMPLATE, catComp.GetCrvName(), Helper.GetEngineDisplaySymbol(EngineVariableNames.HEAD_ABOVE_MDRYBASEUINT), GenerateArrayValuesLine(performanceHead));
            curveValues.AppendLine(curveLine);

            curveLine = string.Format(ODT_USER_CURVE_POINTS_TEMPLATE, catComp.GetCrvName(), EngineVariableNames.EFF, GenerateArrayValuesLine(performanceEfficiency));
            curveValues.AppendLine(curveLine);

            curveLine = string.Format(ODT_USER_CURVE_POINTS_DATA_TEMPLATE, catComp.Manufacturer, catComp.GetCrvName());
            curveValues.AppendLine(curveLine);

            curveLine = ODT_USER_CURVE_POINTS_FOOTER;
            curveValues.AppendLine(curveLine);

            return curveValues.ToString();
        }
    }
}
