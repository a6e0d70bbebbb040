/*
 * Builds the engine input text block for each kind of well and network equipment: gas lift valves,
 * SSSVs, measurement points, flow control valves, generic equipment, injectors, lift gas sources
 * and three-phase separators. Each generator starts from a main code or header line, appends
 * sub-code and value lines only for values that are set, then a label and UID line, and ends the
 * block with EngineInputWriterBase.EndMarker. When _engineUIDGenerator is present, the generic
 * equipment, injector, lift gas and separator generators take a new UID for the object's durable
 * id and record it in _keywordInfoMap with the keyword and label. The two fluid-writing generators
 * first emit a local fluid definition through FluidEngineWriter and then refer to it by name.
 */
using System.Globalization;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Collections.Immutable;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    internal partial class EquipmentProfileWriter : EngineInputWriterBase
    {
        #region Gas Lift Valve Protected Methods
        /// <summary>
        /// Produces the valve block. An inactive valve yields an empty string with no end marker,
        /// whereas the other generators return the end marker alone for inactive objects.
        /// </summary>
        private string GenerateValveLines(GasLiftInjection valve)
        {
            if (!IsValveActive(valve))
                return string.Empty;

            string keyword = EngineCodeProvider.GetEngineMaincode(true);
            string lines = AddMainCode(keyword);

            // The global VPC flag switches the whole valve description: when it is on, only the
            // VPC port size, Ptro and raw data are written and none of the standard valve values
            // below.
            if (VpcFlag.IsVpcActive())
            {
                lines += GenerateVpcLines(valve, keyword);
            }
            else
            {
                // A null or empty valve type skips both lines; otherwise the same type string is
                // mapped once to a mode code and once to a type code.
                if (!string.IsNullOrEmpty(valve.ValveType))
                {
                    lines = AddSubCodeAndValue(lines, EngineSystemKeyword.TEMPERATURE, GasLiftInjection.GetValveModeCode(valve.ValveType));
                    lines = AddSubCodeAndValue(lines, EngineSystemKeyword.ENTHALPYTYPE, GasLiftInjection.GetValveTypeCode(valve.ValveType));
                }

                // Each optional value below follows the same rule: NaN means "not set", and a
                // value is written only when it is set and its Required flag is on, so a set value
                // whose flag is off is left out.
                if (!double.IsNaN(valve.PortSize) && valve.PortSizeRequired )
                {
                    lines = AddSubCodeAndValue(valve, lines, keyword, EngineSystemKeyword.P, EngineSystemKeyword.PVALUE, valve.PortSize);
                }

                if (!double.IsNaN(valve.Ptro) && valve.PtroSizeRequired)
                {
                    lines = AddSubCodeAndValue(valve, lines, keyword, EngineSystemKeyword.TUBINGPRESSURE, EngineSystemKeyword.PRESSVALUE, valve.Ptro);
                }

                if (!double.IsNaN(valve.SpringPressure) && valve.SpringPressureRequired)
                {
                    lines = AddSubCodeAndValue(valve, lines, keyword, EngineSystemKeyword.TUBINGPRESSURE, EngineSystemKeyword.PRESSVALUE, valve.SpringPressure);
                }

                if (!double.IsNaN(valve.DischargeCoefficient) && valve.DischargeCoefficientRequired)
                {
                    lines = AddSubCodeAndValue(valve, lines, keyword, EngineSystemKeyword.MASSTRANSFER, EngineSystemKeyword.PVALUE, valve.DischargeCoefficient);
                }

                // The tuning factor has no Required flag; it depends only on the parent wellhead
                // being the advanced type.
                if (valve.ParentWellHead.IsAdvancedType() && !double.IsNaN(valve.TuningFactor))
                {
                    lines = AddSubCodeAndValue(valve, lines, keyword, EngineSystemKeyword.ENABLEHOLDUP, EngineSystemKeyword.PVALUE, valve.TuningFactor);
                }

                // Both areas must be set because the line carries their ratio, for example
                // PortArea 0.1 and BellowArea 0.5 give 0.2. A BellowArea of zero does not throw:
                // double division gives infinity, or NaN when PortArea is also zero.
                if (valve.BellowAreaRequired && !double.IsNaN(valve.BellowArea) && !double.IsNaN(valve.PortArea))
                {
                    lines += EngineHelper.Format(EngineSystemKeyword.TUBINGTYPE, EngineSystemKeyword.PVALUE, valve.PortArea / valve.BellowArea, false, "DEFF");
                }
            }

            // The label and UID lines come after all value lines in both the VPC and the standard
            // branches.
            lines = AddLabel(lines, valve.Name);
            lines = AddUidLine(lines, keyword, valve);

            // The block is closed by a CRLF followed by the shared end marker.
            return lines + EngineSystemKeyword.CRLF + EngineInputWriterBase.EndMarker;
        }

        /// <summary>
        /// Builds only the VPC body lines, without the main code, which the caller has already
        /// added. Each value line is prefixed with a CRLF.
        /// </summary>
        private string GenerateVpcLines(GasLiftInjection valve, string keyword)
        {
            string lines = string.Empty;
            VpcGasLiftValve vpcVal = valve.VpcGasLiftValve;
            // The VPC port size needs only to be set; the VPC Ptro also needs VpcPtroRequired on
            // the owning valve.
            if (!double.IsNaN(vpcVal.PortSize))
            {
                // The sub-code keyword is derived from the owning valve's Id, not from the VPC
                // object.
                string pSubCodeKeyword = GetSubCodeKeyword(valve.Id, keyword, EngineSystemKeyword.P);
                lines += EngineSystemKeyword.CRLF + EngineHelper.Format(EngineSystemKeyword.DIMENSION, EngineSystemKeyword.PVALUE, vpcVal.PortSize, pSubCodeKeyword);
            }
            if (!double.IsNaN(vpcVal.Ptro) && valve.VpcPtroRequired)
            {
                string pSubCodeKeyword = GetSubCodeKeyword(valve.Id, keyword, EngineSystemKeyword.TUBINGPRESSURE);
                lines += EngineSystemKeyword.CRLF + EngineHelper.Format(EngineSystemKeyword.PRESSURE, EngineSystemKeyword.PRESSVALUE, vpcVal.Ptro, pSubCodeKeyword);
            }
            // The raw VPC data line is always appended, even when neither value above was written,
            // so the VPC block never lacks it.
            lines = lines + EngineSystemKeyword.CRLF + EngineSystemKeyword.ENGINEACTIVEINPUT  + " " + vpcVal.VpcRawData + EngineSystemKeyword.NEWLINE;
            return lines;
        }
        #endregion

        #region SSSV
        /// <summary>
        /// The SSSV block holds a single value, BeanID, under the PCSSVMODEL keyword, followed by
        /// the label and a UID line.
        /// </summary>
        private string GenerateProfileLines(SSSV sssv)
        {
            if (!IsActive(sssv))
                return EngineInputWriterBase.EndMarker;

            string keyword = EngineSystemKeyword.PCSSVMODEL;
            string lines = AddMainCode(keyword);

            lines = AddSubCodeAndValue(sssv, lines, keyword, EngineSystemKeyword.ISPECTYPE, EngineSystemKeyword.NUMVAL, sssv.BeanID);
            lines = AddLabel(lines, sssv.Name);
            lines = AddUidLine(lines, keyword, sssv, true);

            return lines + EngineSystemKeyword.CRLF + EngineInputWriterBase.EndMarker;
        }
        #endregion

        #region NAPoint
        /// <summary>
        /// No data is written for a measurement point. An active point, or any point when
        /// IgnoreInactive is set, gets the end marker wrapped in the LINEGENERATION format;
        /// otherwise only the bare end marker is returned.
        /// </summary>
        private string GenerateProfileLines(MeasurementPoint naPoint)
        {
            if (naPoint.IsActive || IgnoreInactive)
                return string.Format(EngineSystemKeyword.LINEGENERATION, EngineInputWriterBase.EndMarker);

            return EngineInputWriterBase.EndMarker;
        }
        #endregion

        #region FCV
        /// <summary>
        /// All FCV text generation is handed to the controller wrapper built for the valve.
        /// </summary>
        private string GenerateProfileLines(FlowControlValve fcv)
        {
            var flowControlValveWithMasterController = CreateFlowControlValveController(fcv);
            return flowControlValveWithMasterController.GenerateLine();
        }
        #endregion

        #region Generic Equipment Node

        /// <summary>
        /// Writes a bracketed header with the equipment name, an optional UID line, then at most
        /// one temperature line, at most one pressure line and one route line, in that order.
        /// </summary>
        private string GenerateProfileLines(GenericEquipment equip)
        {
            if (!IsActive(equip))
                return EngineInputWriterBase.EndMarker;

            string eqpModel = EngineSystemKeyword.WSTEPMODEL;
            string lines = string.Format(CultureInfo.InvariantCulture, "[{0}]", equip.Name);

            if (_engineUIDGenerator != null)
            {
                // If there's a UID Generation facility, allocate a UID to this, and then remember the id->uid and the uid->(objId, keyword)
                // Generate the UID() lines.

                int uid = _engineUIDGenerator.GetNextUID(equip.DurableId.Instance);
                // The map is keyed by UID, so a repeated UID overwrites the earlier entry rather
                // than adding a second one.
                _keywordInfoMap[uid] = new KeywordInfo(equip.DurableId) { Keyword = eqpModel, Uid = uid, Label = equip.Name };

                lines += GetUidLine(uid, equip);
            }

            // Only the three listed temperature specs produce a line; any other value adds
            // nothing. Each case pairs its value with a sub-code built from the equipment Id and
            // WSTEPMODEL.
            switch (equip.TemperatureSpec)
            {
                case EquipmentTemperatureSpec.deltaTemperature:
                    lines += string.Format(CultureInfo.InvariantCulture, Constants.FORMEQUIPMENTKEYWORD,
                        EngineHelper.Format(EngineSystemKeyword.ADPER, EngineSystemKeyword.T, equip.TemperatureDifferential, GetSubCodeKeyword(equip.Id, eqpModel, EngineSystemKeyword.ENGINEMODE)));
                    break;
                case EquipmentTemperatureSpec.dischargeTemperature:
                    lines += string.Format(CultureInfo.InvariantCulture, Constants.FORMEQUIPMENTKEYWORD,
                        EngineHelper.Format(EngineSystemKeyword.DELTAP, EngineSystemKeyword.TEMPERATURE, equip.DischargeTemperature, GetSubCodeKeyword(equip.Id, eqpModel, EngineSystemKeyword.PRESSURE)));
                    break;
                case EquipmentTemperatureSpec.duty:
                    lines += string.Format(CultureInfo.InvariantCulture, Constants.FORMEQUIPMENTKEYWORD,
                        EngineHelper.Format(EngineSystemKeyword.PRESSUREFROM, EngineSystemKeyword.PRESSVALUE, equip.Duty, GetSubCodeKeyword(equip.Id, eqpModel, EngineSystemKeyword.NOP)));
                    break;
            }

            // The pressure spec likewise adds at most one line, and any unlisted spec leaves the
            // block without a pressure line.
            switch (equip.PressureSpec)
            {
                case EquipmentPressureSpec.deltaPressure:
                    lines += string.Format(CultureInfo.InvariantCulture, Constants.FORMEQUIPMENTKEYWORD,
                        EngineHelper.Format(EngineSystemKeyword.APRES, EngineSystemKeyword.PO, equip.PressureDrop, GetSubCodeKeyword(equip.Id, eqpModel, EngineSystemKeyword.BOREHOLE)));
                    break;
                case EquipmentPressureSpec.dischargePressure:
                    lines += string.Format(CultureInfo.InvariantCulture, Constants.FORMEQUIPMENTKEYWORD,
                        EngineHelper.Format(EngineSystemKeyword.APRES, EngineSystemKeyword.PRESSVALUE, equip.DischargePressure, GetSubCodeKeyword(equip.Id, eqpModel, EngineSystemKeyword.CASING)));
                    break;
                case EquipmentPressureSpec.pressureRatio:
                    lines += string.Format(CultureInfo.InvariantCulture, Constants.FORMEQUIPMENTKEYWORD,
                        EngineHelper.Format(EngineSystemKeyword.MASSFLOW, equip.PressureRatio, GetSubCodeKeyword(equip.Id, eqpModel, EngineSystemKeyword.DELTA)));
                    break;
            }

            // The default route and the isenthalpic route write the same ROUTE line, so an
            // unspecified route is sent as isenthalpic.
            switch (equip.Route)
            {
                case GenericEquipmentRoute.defaultRoute:
                case GenericEquipmentRoute.isenthalpicRoute:
                    lines += EngineSystemKeyword.ROUTE + EngineSystemKeyword.SPACE + EngineSystemKeyword.ROUTEISENTHALPIC + EngineSystemKeyword.CRLF;
                    break;
                case GenericEquipmentRoute.isentropicRoute:
                    lines += EngineSystemKeyword.ROUTEISENTROPIC;
                    break;
                case GenericEquipmentRoute.isothermalRoute:
                    lines += EngineSystemKeyword.ROUTEISOTHERMIC;
                    break;
            }

            // The accumulated lines and the end marker are combined through the shared
            // FORMEQUIPMENT template.
            return string.Format(Constants.FORMEQUIPMENT, lines, EngineInputWriterBase.EndMarker);
        }

        #endregion

        #region Injector
        /// <summary>
        /// Emits a local fluid definition for the injector followed by its FDAT block. When a
        /// boundary condition is supplied, it can replace the injector's own temperature and flow
        /// rate.
        /// </summary>
        private string GenerateProfileLines(Injector injector, IBoundaryPairExtension condition = null)
        {
            if (!IsActive(injector))
                return EngineInputWriterBase.EndMarker;

            Fluid injectorFluid = injector.GetAssociatedFluid(WorkspaceDataRoot.Current.Model);
            // An injector without an associated fluid in the current workspace model produces only
            // the end marker, with no fluid or FDAT lines.
            if (injectorFluid == null)
                return EngineInputWriterBase.EndMarker;

            StringBuilder tmp = new StringBuilder();
            // The local fluid name joins the injector and fluid names, for example injector "INJ1"
            // and fluid "Brine" give "INJ1_fluidBrine".
            string liftFluidName = injector.Name + "_fluid" + injectorFluid.Name;
            var generator = new FluidEngineWriter(this.Operation, this.MainCodeItems, this.IgnoreInactive);
            tmp.Append(generator.GenerateLocalFluidLines(injectorFluid, this.Operation, injector, WorkspaceDataRoot.Current.Model, condition, liftFluidName));
            // When the fluid writer returned nothing but whitespace, no local definition exists,
            // so the reference falls back to the fluid's own name.
            if (string.IsNullOrWhiteSpace(tmp.ToString()))
            {
                liftFluidName = injectorFluid.Name;
            }
            string lines = EngineSystemKeyword.CRLF + injector.Name + EngineSystemKeyword.FLUIDEQUALS + liftFluidName + EngineSystemKeyword.NEWLINE;
            if (_engineUIDGenerator != null)
            {
                int uid = _engineUIDGenerator.GetNextUID(injector.DurableId.Instance);
                _keywordInfoMap[uid] = new KeywordInfo(injector.DurableId) { Keyword = EngineSystemKeyword.FDAT, Uid = uid, Label = injector.Name };
                lines += GetUidLine(uid, injector);
            }

            // The condition's temperature takes precedence whenever a condition is passed,
            // regardless of the operation type.
            double temperature = condition == null ? injector.Temperature : condition.Temperature;
            lines = AddSubCodeAndValue(injector, lines, EngineSystemKeyword.FDAT, EngineSystemKeyword.FTMP, EngineSystemKeyword.TEMPERATURE, temperature);

            // Condition flow rates are used only for network operations; in any other operation
            // the injector's own rates are used even when a condition is given.
            if (condition != null && this.Operation is INetworkSimOperation)
            {
                // At most one rate line is written, chosen by the flow rate type. A NaN rate for
                // the chosen type writes no rate line, and the other rates are not tried.
                if (condition.FlowRateType == FlowRateType.GasFlowRate && !double.IsNaN(condition.GasFlowRate))
                {
                    lines = AddSubCodeAndValue(injector, lines, EngineSystemKeyword.FDAT, EngineSystemKeyword.FMGAS, EngineSystemKeyword.NVAL, condition.GasFlowRate);
                }
                else if (condition.FlowRateType == FlowRateType.LiquidFlowRate && !double.IsNaN(condition.LiquidFlowRate))
                {
                    lines = AddSubCodeAndValue(injector, lines, EngineSystemKeyword.FDAT, EngineSystemKeyword.FMLIQ, EngineSystemKeyword.HVAL, condition.LiquidFlowRate);
                }
                else if (condition.FlowRateType == FlowRateType.MassFlowRate && !double.IsNaN(condition.MassFlowRate))
                {
                    lines = AddSubCodeAndValue(injector, lines, EngineSystemKeyword.FDAT, EngineSystemKeyword.FM, EngineSystemKeyword.MFR, condition.MassFlowRate);
                }
            }
            else
            {
                if (injector.FlowrateType == FlowRateType.GasFlowRate && !double.IsNaN(injector.GasFlowRate))
                {
                    lines = AddSubCodeAndValue(injector, lines, EngineSystemKeyword.FDAT, EngineSystemKeyword.FMGAS, EngineSystemKeyword.NVAL, injector.GasFlowRate);
                }
                else if (injector.FlowrateType == FlowRateType.LiquidFlowRate && !double.IsNaN(injector.LiquidFlowRate))
                {
                    lines = AddSubCodeAndValue(injector, lines, EngineSystemKeyword.FDAT, EngineSystemKeyword.FMLIQ, EngineSystemKeyword.HVAL, injector.LiquidFlowRate);
                }
                else if (injector.FlowrateType == FlowRateType.MassFlowRate && !double.IsNaN(injector.MassFlowRate))
                {
                    lines = AddSubCodeAndValue(injector, lines, EngineSystemKeyword.FDAT, EngineSystemKeyword.FM, EngineSystemKeyword.MFR, injector.MassFlowRate);
                }
            }

            // The fluid definition lines go first in the builder so that they come before the FDAT
            // block that refers to them.
            tmp.Append(lines);
            tmp.Append(EngineInputWriterBase.EndMarker);

            return tmp.ToString();
        }

        #endregion

        #region GasLiftSource
        /// <summary>
        /// Writes the lift gas fluid and an FDAT gas rate block for a gas lift injection, using the
        /// stream outlet of the annulus the gas enters from.
        /// </summary>
        private string GenerateLiftGasSourceLines(GasLiftInjection injector, Model model)
        {
            if (!IsActive(injector))
                return EngineInputWriterBase.EndMarker;

            // Injection through the outer tubing of a concentric completion takes the outer well
            // string's outlet; every other case takes the casing string's outlet.
            Source lift = injector.ParentWellHead.IsInjectionThroughOuterTubingInConcentricTubing ? injector.ParentWellHead.DefaultBorehole.OuterWellString.StreamOutlet : injector.ParentWellHead.DefaultBorehole.CasingWellString.StreamOutlet;

            if (lift == null)
                return EngineInputWriterBase.EndMarker;

            Fluid liftFluid = lift.GetAssociatedFluid(model);

            if (liftFluid == null)
                return EngineInputWriterBase.EndMarker;

            StringBuilder tmp = new StringBuilder();
            string liftFluidName = injector.Name + "_fluid" + liftFluid.Name;
            var generator = new FluidEngineWriter(this.Operation, this.MainCodeItems, this.IgnoreInactive);
            tmp.Append(generator.GenerateLocalFluidLines(liftFluid, this.Operation, lift, WorkspaceDataRoot.Current.Model, null, liftFluidName));
            // The same fallback as for injectors applies: with no local fluid lines written, the
            // block refers to the source fluid by its own name.
            if (string.IsNullOrWhiteSpace(tmp.ToString()))
            {
                liftFluidName = liftFluid.Name;
            }
            string lines = EngineSystemKeyword.CRLF + injector.Name + EngineSystemKeyword.FLUIDEQUALS + liftFluidName + EngineSystemKeyword.NEWLINE;
            if (_engineUIDGenerator != null)
            {
                int uid = _engineUIDGenerator.GetNextUID(injector.DurableId.Instance);
                _keywordInfoMap[uid] = new KeywordInfo(injector.DurableId) { Keyword = EngineSystemKeyword.FDAT, Uid = uid, Label = injector.Name };
                lines += GetUidLine(uid, injector);
            }
            // The gas rate is written unconditionally, without the NaN test the other generators
            // use.
            lines = AddSubCodeAndValue(injector, lines, EngineSystemKeyword.FDAT, EngineSystemKeyword.FMGAS, EngineSystemKeyword.NVAL, injector.GasRate);
            // AppendLine adds a line break after the FDAT lines, before the end marker.
            tmp.AppendLine(lines);
            tmp.Append(EngineInputWriterBase.EndMarker);

            return tmp.ToString();
        }
        #endregion

        #region ThreePhaseSeparator
        /// <summary>
        /// Writes one DITTO line set naming the product fluid's counterpart phase and the matching
        /// efficiency, then an optional UID line, wrapped in the FORMEQUIPMENT template.
        /// </summary>
        private string GenerateProfileLines(ThreePhaseSeparator separator)
        {
            if (!IsActive(separator))
                return EngineInputWriterBase.EndMarker;

            StringBuilder tmp = new StringBuilder();
            SeparatorFluidType fluid = separator.ProductFluid;
            // The counterpart phase depends on which outlets exist. Gas pairs with oil when a
            // middle outlet exists, otherwise with water, and always uses GasOilEfficiency. Oil
            // and water pair with gas when a top outlet exists, using GasOilEfficiency; without
            // one, oil pairs with water and water pairs with oil, both using WaterOilEfficiency.
            // Any other product fluid writes no DITTO lines.
            switch (fluid)
            {
                case SeparatorFluidType.gas:
                    SeparatorFluidType gasAt = (separator.MiddleOutlet == null) ? SeparatorFluidType.water : SeparatorFluidType.oil;
                    double gasEff = separator.GasOilEfficiency;
                    tmp.Append(CreateSeparatorDITTO(EngineSystemKeyword.SEPARATOR, separator, gasAt, gasEff));
                    break;

                case SeparatorFluidType.oil:
                    SeparatorFluidType oilAt = (separator.TopOutlet == null) ? SeparatorFluidType.water : SeparatorFluidType.gas;
                    double oilEff = (separator.TopOutlet == null) ? separator.WaterOilEfficiency : separator.GasOilEfficiency;
                    tmp.Append(CreateSeparatorDITTO(EngineSystemKeyword.SEPARATOR, separator, oilAt, oilEff));
                    break;

                case SeparatorFluidType.water:
                    SeparatorFluidType waterAt = (separator.TopOutlet == null) ? SeparatorFluidType.oil : SeparatorFluidType.gas;
                    double waterEff = (separator.TopOutlet == null) ? separator.WaterOilEfficiency : separator.GasOilEfficiency;
                    tmp.Append(CreateSeparatorDITTO(EngineSystemKeyword.SEPARATOR, separator, waterAt, waterEff));
                    break;
            }

            // Unlike generic equipment, the UID line here follows the separation lines instead of
            // preceding them.
            if (_engineUIDGenerator != null)
            {
                // If there's a UID Generation facility, allocate a UID to this, and then remember the id->uid and the uid->(objId, keyword)
                // Generate the UID() lines.

                int uid = _engineUIDGenerator.GetNextUID(separator.DurableId.Instance);
                _keywordInfoMap[uid] = new KeywordInfo(separator.DurableId) { Keyword = EngineSystemKeyword.SEPARATOR, Uid = uid, Label = separator.Name };

                tmp.Append(GetUidLine(uid, separator));
            }

            return string.Format(Constants.FORMEQUIPMENT, tmp, EngineInputWriterBase.EndMarker);
        }

        /// <summary>
        /// Composes the keyword and fluid line, the efficiency line with a sub-code from the
        /// separator Id, and the NAME line. The location text is the enum member name produced by
        /// ToString, for example "water".
        /// </summary>
        private string CreateSeparatorDITTO(string keyword, ThreePhaseSeparator separator, SeparatorFluidType location, double efficiency)
        {
            return keyword + EngineSystemKeyword.FLUID + location.ToString() + EngineSystemKeyword.CRLF
                 + (EngineHelper.Format(EngineSystemKeyword.TEFFICIENCY, EngineSystemKeyword.ASV, efficiency, GetSubCodeKeyword(separator.Id, keyword, EngineSystemKeyword.EFFY)))
                 + EngineSystemKeyword.CRLF + "NAME =\"" + separator.Name + EngineSystemKeyword.NEWLINE;
        }
        #endregion
    }
}
