/*
 * Builds two static lookup tables that map result-variable keys to ResultVariableInfo descriptors:
 * one tagged with the GLDesignOperation type name, and one tagged with the NodalAnalysisOperation
 * type name. Each table is filled in a local dictionary and assigned to its static field only at
 * the end, so a non-null field means the build finished. The alias table is built under the
 * s_syncRoot09 lock. The nodal table is built lazily the first time FluidBaseVAriable is read,
 * from the six operating-line instances exposed by the static properties at the bottom.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public partial class ResultMapping : ResultConstants
    {
        /// <summary>
        /// Fills gasliftDesignVarMap once. Every entry passes the same string as its key and as its
        /// unitType, and the units format and display type vary per entry.
        /// </summary>
        private static void InitAliasResultVariableMapping()
        {
            lock (s_syncRoot09)
            {
                // This check runs inside the lock, so a second thread that waited on the lock
                // returns here instead of building the map again.
                if (gasliftDesignVarMap != null) return;
                // The map is filled locally and published only at the final assignment, so readers
                // of the field never see a partly filled map.
                var map = new Dictionary<string, ResultVariableInfo>();

                AddAliasVariable(SpecialUnitsConstant.PRESSURE_PRESSURE, CoreResourceStrings.Valve_InjectionPressureTooltip, CoreResourceStrings.Valve_InjectionPressure,
                                 SpecialUnitsConstant.PRESSURE_FORMAT, true, SpecialUnitsConstant.PRESSURE_PRESSURE, map);

                AddAliasVariable(SpecialUnitsConstant.PRESSURE_INT, CoreResourceStrings.Valve_ProductionPressureTooltip, CoreResourceStrings.Valve_ProductionPressure,
                                 SpecialUnitsConstant.PRESSURE_FORMAT, true, SpecialUnitsConstant.PRESSURE_INT, map);

                AddAliasVariable(SpecialUnitsConstant.GAS_FLOW_RATE_SURFACE_FLOW, CoreResourceStrings.Valve_ActualUnloadingGasInjectionRateTooltip, CoreResourceStrings.Valve_ActualUnloadingGasInjectionRate,
                                 SpecialUnitsConstant.PRESSURE_FORMAT, true, SpecialUnitsConstant.GAS_FLOW_RATE_SURFACE_FLOW, map);

                AddAliasVariable(SpecialUnitsConstant.LIQUID_FLOW_RATE_SURFACE_FLOW, CoreResourceStrings.Valve_ActualUnloadingLiquidRateTooltip, CoreResourceStrings.Valve_ActualUnloadingLiquidRate,
                                 SpecialUnitsConstant.LIQUID_FLOW_RATE_FORMAT, true, SpecialUnitsConstant.LIQUID_FLOW_RATE_SURFACE_FLOW, map);

                // Appending PRESSURE_POINT_ALIAS_SUFFIX gives this entry a key that differs from
                // the one built from the same constant above. Its descriptor uses different
                // tooltip and display texts.
                AddAliasVariable(SpecialUnitsConstant.PRESSURE_PRESSURE + SpecialUnitsConstant.PRESSURE_POINT_ALIAS_SUFFIX, CoreResourceStrings.Valve_SpringPressureTooltip, CoreResourceStrings.Valve_SpringPressure,
                                 SpecialUnitsConstant.PRESSURE_FORMAT, true, SpecialUnitsConstant.PRESSURE_PRESSURE + SpecialUnitsConstant.PRESSURE_POINT_ALIAS_SUFFIX, map);

                AddAliasVariable(SpecialUnitsConstant.PRESSURE_INT + SpecialUnitsConstant.PRESSURE_POINT_ALIAS_SUFFIX, CoreResourceStrings.Valve_SpringPressureTooltip, CoreResourceStrings.Valve_SpringPressure,
                    SpecialUnitsConstant.NO_UNIT, true, SpecialUnitsConstant.PRESSURE_INT + SpecialUnitsConstant.PRESSURE_POINT_ALIAS_SUFFIX, map);

                // Passing typeof(String) overrides AddAliasVariable's double default, so this
                // entry holds text rather than a number.
                AddAliasVariable(SpecialUnitsConstant.NO_UNIT + SpecialUnitsConstant.PRESSURE_POINT_ALIAS_SUFFIX, ConnectionSetup.nameTooltip, ConnectionSetup.Name,
                                    SpecialUnitsConstant.NO_UNIT, true, SpecialUnitsConstant.NO_UNIT + SpecialUnitsConstant.PRESSURE_POINT_ALIAS_SUFFIX, map, typeof(String));

                AddAliasVariable(SpecialUnitsConstant.NO_UNIT, NodeData_Tooltip, NodeData,
           SpecialUnitsConstant.NO_UNIT, true, SpecialUnitsConstant.NO_UNIT, map, typeof(String));

                AddAliasVariable(SpecialUnitsConstant.NO_UNIT, EDFlowbranch_tooltip, EDFlowbranch,
                                    SpecialUnitsConstant.NO_UNIT, true, SpecialUnitsConstant.NO_UNIT, map, typeof(String));

                AddAliasVariable(SpecialUnitsConstant.R0_TEMPERATURE, EquipmentEquipmentname_tooltip, EquipmentEquipmentname,
                                 SpecialUnitsConstant.PRESSURE_FORMAT, true, SpecialUnitsConstant.R0_TEMPERATURE, map);

                AddAliasVariable(SpecialUnitsConstant.R15_LIQUID_DENSITY, HORIZONTALLINECOLOR_tooltip, HORIZONTALLINECOLOR,
                    SpecialUnitsConstant.PRESSURE_FORMAT, true, SpecialUnitsConstant.R15_LIQUID_DENSITY, map);

                AddAliasVariable(SpecialUnitsConstant.R20_DELTA_PRESSURE, ISDESIGNEQUIPMENT, ISDESIGNEQUIPMENT,
                                   SpecialUnitsConstant.PRESSURE_FORMAT, true, SpecialUnitsConstant.R20_DELTA_PRESSURE, map);

                // typeof(Double) is passed explicitly here, but it gives the same DataType as
                // omitting the argument.
                AddAliasVariable(SpecialUnitsConstant.NO_UNIT, SUBZONELIST_tooltip, SUBZONELIST,
                                   SpecialUnitsConstant.PRESSURE_FORMAT, true, SpecialUnitsConstant.NO_UNIT, map, typeof(Double));

                AddAliasVariable(SpecialUnitsConstant.NO_UNIT, Zone_tooltip, Zone,
                    SpecialUnitsConstant.PRESSURE_FORMAT, true, SpecialUnitsConstant.NO_UNIT, map);

                AddAliasVariable(SpecialUnitsConstant.NO_UNIT, GeneralPlacementlayer_tooltip, GeneralPlacementlayer,
                    SpecialUnitsConstant.LIQUID_FLOW_RATE_FORMAT, true, SpecialUnitsConstant.NO_UNIT, map);

                AddAliasVariable("", "", "",
                    SpecialUnitsConstant.LIQUID_FLOW_RATE_FORMAT, true, "", map);
                // Assigning the field last is what makes the early-return check above reliable.
                gasliftDesignVarMap = map;
            }
        }

        /// <summary>
        /// Builds one descriptor for the alias table and tags it with the GLDesignOperation type
        /// name. It uses origVariable both as the dictionary key and as the first two constructor
        /// arguments.
        /// </summary>
        private static void AddAliasVariable(string origVariable, string description, string displayName, string defaultUnitsFormat,
                                             bool canConvert, string unitType, IDictionary<string, ResultVariableInfo> resultDict, Type dataType = null)
        {
            // A null dataType, which is also the parameter default, means numeric. Only callers
            // that pass a type get anything other than double.
            if (dataType == null) dataType = typeof(double);
            var value = new ResultVariableInfo(origVariable, origVariable, description, displayName, defaultUnitsFormat, canConvert, unitType)
            {
                DataType = dataType,
                EquipmentTypeName = (typeof(GLDesignOperation)).Name
            };
            resultDict.Add(origVariable, value);
        }

        /// <summary>
        /// Adds one numeric descriptor tagged with the NodalAnalysisOperation type name. The
        /// indexer assignment means a repeated name replaces the earlier entry rather than adding a
        /// second one.
        /// </summary>
        private static void AddOldNewVariable(string name, string description, string displayName, string defaultUnitsFormat,
                                              bool canConvert, string unitType, IDictionary<string, ResultVariableInfo> resultDict)
        {
            resultDict[name] = new ResultVariableInfo(name, name, description, displayName, defaultUnitsFormat, canConvert, unitType)
            {
                DataType = typeof(double),
                EquipmentTypeName = (typeof(NodalAnalysisOperation)).Name
            };
        }

        private static void InitOldNewResultVariableMap()
        {
            // Once the map exists, later calls do nothing. This check is unlocked, and the method
            // relies on the field being set only after the dictionary is complete.
            if (nodalAnalysisSystemVarMap != null)
            {
                return;
            }
            // The array order fixes the insertion order into the dictionary, and every operating
            // line contributes the same set of variables.
            IList<NodalOperatingLine> nodalOperatingLineInstances =
                new[] { MaxDrawdownLine, ErosionalVelocityLine, InversionPointLine, LiquidLoadingLine, AofpLine, ReservoirPressureLine };
            Dictionary<string, ResultVariableInfo> dictionary = new Dictionary<string, ResultVariableInfo>();
            // Each line adds four pairs: gas, oil, liquid and mass. In each pair the "P" variable
            // is a node pressure that takes the line's PressureName and PressureShortName, and the
            // rate variable takes the line's DisplayName with its own flow units. Six lines times
            // eight calls gives 48 writes, so with distinct names the dictionary holds 48 entries
            // before Fluid is added.
            foreach (NodalOperatingLine nodalOperatingLineInstance in nodalOperatingLineInstances)
            {
                // GasFlowrateP
                AddOldNewVariable(nodalOperatingLineInstance.GasFlowrateP, nodalOperatingLineInstance.PressureName,
                                  nodalOperatingLineInstance.PressureShortName,
                                  SpecialUnitsConstant.PRESSURE_FORMAT, true, SpecialUnitsConstant.NODE_PRESSURE, dictionary);

                // GasFlowrate
                AddOldNewVariable(nodalOperatingLineInstance.GasFlowrate,
                                  nodalOperatingLineInstance.DisplayName, nodalOperatingLineInstance.DisplayName,
                                  SpecialUnitsConstant.GAS_FLOW_RATE_FORMAT, true, SpecialUnitsConstant.GAS_FLOW_RATE_SURFACE_FLOW, dictionary);

                // OilFlowrateP
                AddOldNewVariable(nodalOperatingLineInstance.OilFlowrateP,
                                  nodalOperatingLineInstance.PressureName, nodalOperatingLineInstance.PressureShortName,
                                  SpecialUnitsConstant.PRESSURE_FORMAT, true, SpecialUnitsConstant.NODE_PRESSURE, dictionary);

                // OilFlowrate
                AddOldNewVariable(nodalOperatingLineInstance.OilFlowrate,
                                  nodalOperatingLineInstance.DisplayName, nodalOperatingLineInstance.DisplayName,
                                  SpecialUnitsConstant.LIQUID_FLOW_RATE_FORMAT, true, SpecialUnitsConstant.OIL_FLOW_RATE_SURFACE_FLOW, dictionary);

                // LiquidFlowrateP
                AddOldNewVariable(nodalOperatingLineInstance.LiquidFlowrateP,
                                  nodalOperatingLineInstance.PressureName, nodalOperatingLineInstance.PressureShortName,
                                  SpecialUnitsConstant.PRESSURE_FORMAT, true, SpecialUnitsConstant.NODE_PRESSURE, dictionary);

                // LiquidFlowrate
                AddOldNewVariable(nodalOperatingLineInstance.LiquidFlowrate,
                                  nodalOperatingLineInstance.DisplayName, nodalOperatingLineInstance.DisplayName,
                                  SpecialUnitsConstant.LIQUID_FLOW_RATE_FORMAT, true, SpecialUnitsConstant.LIQUID_FLOW_RATE_SURFACE_FLOW, dictionary);

                // MassFlowrateP
                AddOldNewVariable(nodalOperatingLineInstance.MassFlowrateP,
                                  nodalOperatingLineInstance.PressureName, nodalOperatingLineInstance.PressureShortName,
                                  SpecialUnitsConstant.PRESSURE_FORMAT, true, SpecialUnitsConstant.NODE_PRESSURE, dictionary);

                // MassFlowrate
                AddOldNewVariable(nodalOperatingLineInstance.MassFlowrate,
                                  nodalOperatingLineInstance.DisplayName, nodalOperatingLineInstance.DisplayName,
                                  SpecialUnitsConstant.MASS_FLOW_RATE_FORMAT, true, SpecialUnitsConstant.MASS_FLOW_RATE, dictionary);
            }
            // The Fluid entry is the only non-numeric descriptor in this table. It is typed
            // String, and it is built with false for the constructor argument that
            // AddOldNewVariable always passes as true.
            const string FLUID_NAME_FIELD = "Fluid";

            // Keeping this descriptor in cachedResultVariableInfo lets FluidBaseVAriable return
            // the very instance stored under "Fluid" in the dictionary.
            cachedResultVariableInfo = new ResultVariableInfo(FLUID_NAME_FIELD, FLUID_NAME_FIELD, FLUID_NAME_FIELD, SpecialUnitsConstant.STRING,
                SpecialUnitsConstant.NO_UNIT, false, FLUID_NAME_FIELD)
            {
                DataType = typeof(String),
                EquipmentTypeName = (typeof(NodalAnalysisOperation)).Name
            };

            // This entry is added after the loop, so it is always the last key inserted.
            dictionary.Add(FLUID_NAME_FIELD, cachedResultVariableInfo);
            nodalAnalysisSystemVarMap = dictionary;
        }

        /// <summary>
        /// These six getters return the static operating-line instances that
        /// InitOldNewResultVariableMap iterates to generate its variable names.
        /// </summary>
        public static NodalOperatingLine MaxDrawdownLine { get { return s_minimumFlowingPressureLine; } }
        public static NodalOperatingLine ErosionalVelocityLine { get { return s_erosionalVelocityRatioLine; } }
        public static NodalOperatingLine InversionPointLine { get { return s_inversionPointLine; } }
        public static NodalOperatingLine LiquidLoadingLine { get { return s_liquidLoadingLine; } }
        public static NodalOperatingLine AofpLine { get { return s_aofpLine; } }
        public static NodalOperatingLine ReservoirPressureLine { get { return s_reservoirPressureLine; } }
        public static ResultVariableInfo FluidBaseVAriable
        {
            get
            {
                // Reading this property is what triggers the lazy build of
                // nodalAnalysisSystemVarMap. The build sets cachedResultVariableInfo as a side
                // effect, so later reads skip it.
                if (cachedResultVariableInfo == null) { InitOldNewResultVariableMap(); }
                return cachedResultVariableInfo;
            }
        }
    }
}
