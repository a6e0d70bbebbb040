/*
 * Builds and fills the WPF spreadsheet views of simulation results. For equipment rows,
 * NewEquipDetailedResult picks an empty result class from the equipment's runtime type, and
 * TaskExecutionHelper then fills it from the result data. The column builders pair each new
 * DataTable column with a DataGrid column that is bound one-way to the same column name.
 * System-result columns come from a result's scalar items, and standard columns come from a
 * ResultVariableInfo map. Names already in the table are skipped, so repeated calls do not
 * duplicate columns.
 */
using Velroren.Production.Engineering.UI.Grid;
using Velroren.Production.Engineering.UI.Primitives;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.UI.Converters;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Results.Extensions
{
    /// <summary>
    /// Helper methods for Spreadsheet tables
    /// </summary>
    public static class TableExtensions
    {
        /// <summary>
        /// Fill the table element for result type equipment in spreadsheet viewer
        /// </summary>
        public static void GenerateEquipmentData(
            this Result equipmentResult, GridDataRow row, string caseOrBranchName, NamedItem equipment)
        {
            // Without a row there is nothing to fill, so neither the type cell nor the details are
            // set.
            if (row == null)
            {
                return;
            }

            var equipmentDataType = equipment.GetEquipmentDataType();
            // The type cell is written only when the table has that column, so tables built
            // without it stay unchanged. Its text is the display value of the equipment data
            // type's enum resource.
            if (row.Table.Columns.Contains(CoreStrings.Type))
                row["Type"] = new EnumResource(equipmentDataType, false).DisplayValue;

            // Details are added after the type cell; the same public method serves callers that
            // need only the details.
            AddEquipmentDetail(equipmentResult, row, caseOrBranchName, equipment);
        }

        public static void AddEquipmentDetail(this Result equipmentResult, GridDataRow row, string caseOrBranchName, NamedItem equipment)
        {
            // This may be null for equipment kinds that have no result class, such as a
            // three-phase separator; that value is still handed to SetDetails.
            var resultTypeEquipment = NewEquipDetailedResult(equipment);

            // With no result data there is nothing to copy, so the row keeps only the type cell
            // set above.
            if (equipmentResult != null)
            {
                TaskExecutionHelper.SetDetails(resultTypeEquipment, equipmentResult, row, equipment, caseOrBranchName);
            }
        }

        /// <summary>
        /// Overload for scalar items rather than a grid row. Instead of writing cells, it returns
        /// through the out parameters the tag object and details template that
        /// TaskExecutionHelper.GetTagObject produces for this equipment.
        /// </summary>
        public static void GenerateEquipmentData(
                this ICollection<ScalarDataItem> equipmentResults, string caseOrBranchName,
                NamedItem equipment, out object tagObject, out string detailsTemplate)
        {

            var resultTypeEquipment = NewEquipDetailedResult(equipment);
            TaskExecutionHelper.GetTagObject(resultTypeEquipment, equipmentResults, equipment, caseOrBranchName, out tagObject, out detailsTemplate);
        }

        /// <summary>
        /// Tests the equipment's runtime type in a fixed order, and the first matching branch
        /// decides. Null is returned for null equipment, a three-phase separator, a multiphase
        /// booster of any unlisted booster type, and any type not listed. Several kinds share a
        /// class: choke and SSSV give ChokeResult; expander, non-reciprocating compressor, generic
        /// pump, ESP and rod pump give FMDResult; injector and gas-lift injection give
        /// InjectorResult.
        /// </summary>
        public static EquipmentResult NewEquipDetailedResult(NamedItem equipment)
        {
            EquipmentResult resultTypeEquipment = null;
            if (equipment is Choke)
            {
                resultTypeEquipment = new ChokeResult();
            }
            else if (equipment is SSSV)
            {
                resultTypeEquipment = new ChokeResult();
            }
            else if (equipment is FlowControlValve)
            {
                resultTypeEquipment = new FlowControlValveResult();
            }
            else if (equipment is Perforation)
            {
                // Horizontal fluid entry gets its own completion result; every other entry type
                // falls back to CompletionResult.
                if (((Perforation)equipment).FluidEntryType == FluidEntryType.Horizontal)
                    resultTypeEquipment = new HorizontalCompletionResult();
                else
                    resultTypeEquipment = new CompletionResult();
            }
            else if (equipment is Compressor || equipment is Model.StandardDomain.Expander)
            {
                // Only a reciprocating compressor gets RecipResult; an expander fails the
                // compressor test and so gets FMDResult.
                if (equipment is Compressor && ((Compressor)equipment).IsReciprocating)
                    resultTypeEquipment = new RecipResult();
                else
                    resultTypeEquipment = new FMDResult();
            }
            else if (equipment is SinglephaseSeparator)
            {
                // For a single-phase separator, the discarded stream is the separated fluid's enum
                // name as it stands.
                resultTypeEquipment = new SeparatorResult();
                var equipmentDataContext = (SinglephaseSeparator)equipment;
                ((SeparatorResult)resultTypeEquipment).DiscardedStream = equipmentDataContext.SeparatedFluid.ToString();
            }
            else if (equipment is TwoPhaseSeparator)
            {
                resultTypeEquipment = new SeparatorResult();
                var equipmentDataContext = (TwoPhaseSeparator)equipment;
                if (equipmentDataContext != null)
                {
                    // These four fluid choices all collapse to the LiquidsOnly name. For example,
                    // OilAndGas gives DiscardedStream "LiquidsOnly", while any other value keeps
                    // its own name.
                    if (equipmentDataContext.SeparatedFluid == SeparatorFluidType.OilAndWater
                        || equipmentDataContext.SeparatedFluid == SeparatorFluidType.WaterAndGas
                        || equipmentDataContext.SeparatedFluid == SeparatorFluidType.LiquidsOnly
                        || equipmentDataContext.SeparatedFluid == SeparatorFluidType.OilAndGas)
                        ((SeparatorResult)resultTypeEquipment).DiscardedStream = Enum.GetName(typeof(SeparatorFluidType), SeparatorFluidType.LiquidsOnly);
                    else
                        ((SeparatorResult)resultTypeEquipment).DiscardedStream = equipmentDataContext.SeparatedFluid.ToString();
                }
            }
            else if (equipment is ThreePhaseSeparator)
            {
            }
            else if (equipment is MultiplierAdder)
            {
                var equipmentDataContext = (MultiplierAdder)equipment;
                if (equipmentDataContext != null)
                    resultTypeEquipment = new AdderMultiplierResult();
            }
            else if (equipment is Injector)
            {
                resultTypeEquipment = new InjectorResult();
            }
            else if (equipment is GasLiftInjection)
            {
                resultTypeEquipment = new InjectorResult();
            }
            else if (equipment is GenericEquipment || equipment is UserEquipment)
                resultTypeEquipment = new GenericEquipmentResult();
            else if (equipment is GenericPump)
                resultTypeEquipment = new FMDResult();
            else if (equipment is HeatExchanger)
                resultTypeEquipment = new HeatExchangerResult();
            else if (equipment is MultiphaseBooster)
            {
                var equipmentDataContext = (MultiphaseBooster)equipment;
                // Each of the three booster types has its own result class; any other value leaves
                // the result null.
                if (equipmentDataContext.BoosterType == BoosterType.MelteToWetGasCompressor)
                    resultTypeEquipment = new MelteToWetGasCompressorResult();
                else if (equipmentDataContext.BoosterType == BoosterType.MelteToMultiphasePump)
                    resultTypeEquipment = new MelteToMultiPhaseBoosterResult();
                else if (equipmentDataContext.BoosterType == BoosterType.TwoSubseaMultiphasePumps)
                    resultTypeEquipment = new MultiPhaseBoosterResult();
            }
            else if (equipment is ESP)
                resultTypeEquipment = new FMDResult();
            else if (equipment is PCP)
                resultTypeEquipment = new PCPResult();
            else if (equipment is RodPump)
                resultTypeEquipment = new FMDResult();

            return resultTypeEquipment;
        }

        /// <summary>
        /// The header abbreviation is set even when it is null, unlike the text-column builder,
        /// which skips blank ones. The header shows the full name, the column carries the unit
        /// measurement, and the binding reads the named field one-way.
        /// </summary>
        public static CustomDataGridUnitColumn CreateNewUnitColumn(string variableName, string variableMeasurement, string bindingName, string headerAbbreviation = null)
        {
            var unitColumn = new CustomDataGridUnitColumn();

            DataGridColumnExtension.SetHeaderAbbreviation(unitColumn, headerAbbreviation);

            unitColumn.Header = variableName;
            unitColumn.UnitMeasurement = variableMeasurement;
            unitColumn.Binding = CreateBinding(bindingName);

            return unitColumn;
        }

        public static CustomDataGridTextColumn CreateNewTextColumn(string bindingName, string columnHeaderName, string headerAbbreviation = null)
        {
            var textColumn = new CustomDataGridTextColumn();
            // A blank or whitespace abbreviation leaves the attached property untouched.
            if (!string.IsNullOrWhiteSpace(headerAbbreviation))
            {
                DataGridColumnExtension.SetHeaderAbbreviation(textColumn, headerAbbreviation);
            }
            textColumn.Header = columnHeaderName;
            textColumn.Binding = CreateBinding(bindingName);
            return textColumn;
        }

        /// <summary>
        /// Builds a string column that is read-only unless the caller says otherwise. The caption
        /// is the display text, and the name is the key that bindings use.
        /// </summary>
        public static DataColumn CreateNewTextDataColumn(string columnName, string columnCaption, bool isReadOnly = true)
        {
            var column = new DataColumn(columnName, typeof(string));
            column.ReadOnly = isReadOnly;
            column.Caption = columnCaption;
            return column;
        }

        /// <summary>
        /// WPF would read a dot or bracket in the name as a property-path step or an indexer. Such
        /// names are therefore wrapped in brackets so the whole name becomes one indexer key. For
        /// example, "Temp.Out" becomes "[Temp.Out]", while "Pressure" stays a plain path.
        /// </summary>
        private static Binding CreateBinding(string bindingName)
        {
            if (bindingName.Contains(".") || bindingName.Contains("["))
            {
                bindingName = string.Format("[{0}]", bindingName);
            }
            var binding = new Binding(bindingName);
            // One-way binding, so edits in the grid are not written back to the row.
            binding.Mode = BindingMode.OneWay;
            return binding;
        }

        /// <summary>
        /// For each scalar item of the result, adds a hidden unit grid column and a double data
        /// column. An item is skipped when it is excluded by name, already in the table, or one of
        /// the standard system-analysis variables. Nothing happens for a null result.
        /// </summary>
        public static void CreateSystemResultColumnsFromResultItems(this GridDataTable systemResultProfile,
            ObservableCollection<DataGridColumn> systemResultProfileColumns, Result branchSet, string[] excludeItems = null)
        {
            if (branchSet == null)
                return;

            IEnumerable<ScalarDataItem> dataItemList;
            if (excludeItems != null)
            {
                // Exclusion matches on Name. Except then also drops repeated items, which the
                // unfiltered branch keeps.
                var results = branchSet.GetScalarItems().Where(ar => excludeItems.Contains(ar.Name)).ToList();
                dataItemList = branchSet.GetScalarItems().Except(results).ToList();
            }
            else
            {
                dataItemList = branchSet.GetScalarItems().ToList();
            }

            // Locking on the table serialises calls that lock on the same table object, so two
            // such callers cannot both pass the Contains check for one key.
            lock (systemResultProfile)
            {
                foreach (var resultDataItem in dataItemList)
                {
                    // The column key is the item's DictionaryKey, or its Name when that key is
                    // blank.
                    var variableKey = string.IsNullOrWhiteSpace(resultDataItem.DictionaryKey)
                        ? resultDataItem.Name
                        : resultDataItem.DictionaryKey;

                    // GetString returns null for a missing resource, so the display name falls
                    // back to the item's Name.
                    var resourceName = CoreResourceStrings.ResourceManager.GetString(variableKey);
                    var displayName = !string.IsNullOrWhiteSpace(resourceName) ? resourceName : resultDataItem.Name;

                    // The short-name key is built from DictionaryKey even when variableKey came
                    // from Name. A missing short name also falls back to Name.
                    var variableShortNameKey = resultDataItem.DictionaryKey + "_SN";
                    resourceName = CoreResourceStrings.ResourceManager.GetString(variableShortNameKey);
                    var columnShortName = !string.IsNullOrWhiteSpace(resourceName) ? resourceName : resultDataItem.Name;

                    var dataColumn = new DataColumn(variableKey, typeof(double))
                                     {
                                         ReadOnly = false,
                                         Caption = displayName,
                                     };

                    //result item DictionaryKey found in the selected standard unit columns
                    var unitColumnExist = ResultMapping.SystemAnalysisSystemVarMap.Any(x => x.Key.Trim().ToUpper() == variableKey.Trim().ToUpper());

                    // The map check trims and upper-cases both sides, so " pout " matches "POUT";
                    // keys found there get no column from this method.
                    if (!systemResultProfile.Columns.Contains(variableKey) && !unitColumnExist)
                    {
                        var unitColumn = CreateNewUnitColumn(displayName, resultDataItem.ItemValueMeasurement, variableKey,
                            columnShortName);
                        // These columns start hidden, unlike map-built columns marked
                        // ShowAsDefault.
                        unitColumn.Visibility = System.Windows.Visibility.Collapsed;
                        systemResultProfileColumns.Add(unitColumn);

                        // The grid column has already been added at this point. If adding the data
                        // column throws, the error is only logged at info level and the loop moves
                        // on to the next item.
                        try
                        {
                            systemResultProfile.Columns.Add(dataColumn);
                        }
                        catch (Exception)
                        {
                            NuLogger.Info("DataColumn: " + dataColumn.ColumnName + " already added");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each map entry, adds a double data column and a matching unit grid column, skipping
        /// names the table already has. The column is named by VariableResourceKey, or by the map
        /// key when that is blank. The data column caption prefers ShortName over DisplayName,
        /// while the grid header uses DisplayName with ShortName as its abbreviation. Grid columns
        /// start hidden unless ShowAsDefault is set.
        /// </summary>
        public static void CreateStandardUnitResultColumnsFromMap(this GridDataTable gridDataTable, ObservableCollection<DataGridColumn> dataGridColumns, Dictionary<string, ResultVariableInfo> infoMap)
        {
            foreach (KeyValuePair<string, ResultVariableInfo> infoItem in infoMap)
            {
                string variableKey = string.IsNullOrWhiteSpace(infoItem.Value.VariableResourceKey)
                    ? infoItem.Key
                    : infoItem.Value.VariableResourceKey;
                if (!gridDataTable.Columns.Contains(variableKey))
                {
                    var dataColumn = new DataColumn(variableKey, typeof(double))
                                     {
                                         ReadOnly = false,
                                         Caption = !string.IsNullOrWhiteSpace(infoItem.Value.ShortName)
                                                ? infoItem.Value.ShortName
                                                : infoItem.Value.DisplayName
                                     };

                    var unitColumn = CreateNewUnitColumn(infoItem.Value.DisplayName,
                        infoItem.Value.UnitMeasurement, variableKey, infoItem.Value.ShortName);
                    if (!infoItem.Value.ShowAsDefault)
                    {
                        unitColumn.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    dataGridColumns.Add(unitColumn);
                    gridDataTable.Columns.Add(dataColumn);
                }
            }
        }

        /// <summary>
        /// Builds columns the same way as the unit-column method, and also records in
        /// profileVariables the map key of each newly created column shown by default, without
        /// duplicates. For example, an entry keyed "Pressure" with resource key "P_Res" and
        /// ShowAsDefault creates column "P_Res" and adds "Pressure" to the list. If the table
        /// already has "P_Res", nothing is added.
        /// </summary>
        public static void CreateStandardResultColumnsFromMap(this GridDataTable resultProfileTable,
            ObservableCollection<DataGridColumn> resultProfileColumns,
            Dictionary<string, ResultVariableInfo> infoMap, List<string> profileVariables)
        {
            DataColumn dataColumn = null;
            foreach (string variableKey in infoMap.Keys)
            {
                ResultVariableInfo infoItem = infoMap[variableKey];
                string resultKey = string.IsNullOrWhiteSpace(infoItem.VariableResourceKey)
                                       ? variableKey
                                       : infoItem.VariableResourceKey;
                // The data column is built for every entry but is used only when the name is new
                // to the table.
                dataColumn = new DataColumn(resultKey, typeof(double))
                             {
                                 ReadOnly = false,
                                 Caption = !string.IsNullOrWhiteSpace(infoItem.ShortName)
                                                ? infoItem.ShortName
                                                : infoItem.DisplayName
                             };
                if (!resultProfileTable.Columns.Contains(resultKey))
                {
                    CustomDataGridUnitColumn unitColumn =
                        CreateNewUnitColumn(infoItem.DisplayName, infoItem.UnitMeasurement, resultKey, infoItem.ShortName);
                    if (!infoItem.ShowAsDefault)
                    {
                        unitColumn.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        // A null list turns the recording off, and hidden columns are never
                        // recorded.
                        if (profileVariables != null && !profileVariables.Contains(variableKey))
                        {
                            profileVariables.Add(variableKey);
                        }
                    }
                    resultProfileColumns.Add(unitColumn);
                    resultProfileTable.Columns.Add(dataColumn);
                }
            }
        }

        /// <summary>
        /// Passes a null list, so no profile variables are recorded.
        /// </summary>
        public static void CreateStandardResultColumnsFromMap(this GridDataTable resultProfileTable,
            ObservableCollection<DataGridColumn> resultProfileColumns,
            Dictionary<string, ResultVariableInfo> infoMap)
        {
            resultProfileTable.CreateStandardResultColumnsFromMap(resultProfileColumns, infoMap, null);
        }
    }
}
