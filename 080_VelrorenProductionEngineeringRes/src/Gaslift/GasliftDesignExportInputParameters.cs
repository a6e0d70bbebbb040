/*
 * Reads the stored inputs of a gas lift design run and regroups them into eight categories of
 * name, value and unit entries for export. The constructor checks that the task's configuration
 * resolves to a gas lift design operation, then fetches its input results once. It fills each
 * category list by matching scalar result items on that category's dictionary key. Each item goes
 * through ParameterAndUnit.CreateInstance, which decides whether the value is kept as stored,
 * written as inches, or converted to the display unit system.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Units;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    public sealed class GasliftDesignExportInputParameters
    {
        /// <summary>
        /// Fetched once in the constructor and searched again by every PopulateParameters call.
        /// </summary>
        private IEnumerable<Result> Results { get; set; }
        /// <summary>
        /// One list per input category; each is filled only in the constructor and afterwards only
        /// read through its matching public property.
        /// </summary>
        private readonly List<ParameterAndUnit> _boundaryConditions = new List<ParameterAndUnit>();
        private readonly List<ParameterAndUnit> _injectionParameters = new List<ParameterAndUnit>();
        private readonly List<ParameterAndUnit> _calculationOptions = new List<ParameterAndUnit>();
        private readonly List<ParameterAndUnit> _spacingControl = new List<ParameterAndUnit>();
        private readonly List<ParameterAndUnit> _designBias = new List<ParameterAndUnit>();
        private readonly List<ParameterAndUnit> _valveTemperatureCorrection = new List<ParameterAndUnit>();
        private readonly List<ParameterAndUnit> _valveSelectionFilter = new List<ParameterAndUnit>();
        private readonly List<ParameterAndUnit> _reportHeader = new List<ParameterAndUnit>();

        public GasliftDesignExportInputParameters(TaskExecution taskExecution)
        {
            // A task with no configuration reference fails here, before any lookup is tried.
            if (taskExecution == null || taskExecution.ConfigurationReference == null)
                throw new ArgumentNullException("taskExecution");            
            var operation = FacadeAccessor
                    .Resolve<Operation>(new Model.Infrastructure.Data.DurableId(taskExecution.ConfigurationReference));
            // Either a null resolve result or any other operation type gives null here and is
            // rejected, although the cast operation is not used after this check.
            var designOperation = operation as GLDesignOperation;
            if (designOperation == null)
                throw new ArgumentException("GLDesignOperation is null");
            var resultService = ServiceDirectory.GetService<IResultService>();
            // The type name requested here must be the same string that PopulateParameters
            // searches for, or every category list stays empty.
            Results = resultService.GetResults(taskExecution, new List<string> { "GaslfitDesignInputResults" });
            // False when no result was returned; the category lists are then all empty rather than
            // missing.
            IsValid = Results.Any();
            PopulateParameters(_boundaryConditions, GasliftDesignInputsIntoResults.InputCategory.BoundaryConditions);
            PopulateParameters(_injectionParameters, GasliftDesignInputsIntoResults.InputCategory.InjectionDesignParameters);
            PopulateParameters(_calculationOptions, GasliftDesignInputsIntoResults.InputCategory.CalculationOptions);
            PopulateParameters(_spacingControl, GasliftDesignInputsIntoResults.InputCategory.SpacingControl);
            PopulateParameters(_designBias, GasliftDesignInputsIntoResults.InputCategory.DesignBias);
            PopulateParameters(_valveTemperatureCorrection, GasliftDesignInputsIntoResults.InputCategory.TemperatureCorrection);
            PopulateParameters(_valveSelectionFilter, GasliftDesignInputsIntoResults.InputCategory.ValveSelectionfilter);
            PopulateParameters(_reportHeader, GasliftDesignInputsIntoResults.InputCategory.ReportHeader);
        }

        public bool IsValid { get; }
        /// <summary>
        /// These return the internal lists themselves, typed as read-only sequences of the shared
        /// interface.
        /// </summary>
        public IEnumerable<Engineering.CommonInterfaces.IParameterAndUnit> BoundaryConditions { get { return _boundaryConditions; } }
        public IEnumerable<Engineering.CommonInterfaces.IParameterAndUnit> InjectionParameters { get { return _injectionParameters; } }
        public IEnumerable<Engineering.CommonInterfaces.IParameterAndUnit> CalculationOptions { get { return _calculationOptions; } }
        public IEnumerable<Engineering.CommonInterfaces.IParameterAndUnit> SpacingControl { get { return _spacingControl; } }
        public IEnumerable<Engineering.CommonInterfaces.IParameterAndUnit> DesignBias { get { return _designBias; } }
        public IEnumerable<Engineering.CommonInterfaces.IParameterAndUnit> ValveTemperatureCorrection { get { return _valveTemperatureCorrection; } }
        public IEnumerable<Engineering.CommonInterfaces.IParameterAndUnit> ValveSelectionFilter { get { return _valveSelectionFilter; } }
        public IEnumerable<Engineering.CommonInterfaces.IParameterAndUnit> ReportHeader { get { return _reportHeader; } }

        
        /// <summary>
        /// Appends to the given list, in result order, every scalar item of the first matching
        /// result whose dictionary key belongs to the category. It returns with the list unchanged
        /// when no such result exists.
        /// </summary>
        private void PopulateParameters(List<ParameterAndUnit> parameters, GasliftDesignInputsIntoResults.InputCategory category)
        {
            var result = Results.FirstOrDefault(r => r.ResultType == "GaslfitDesignInputResults");
            if (result == null)
                return;
            var dictionaryKey = GasliftDesignInputsIntoResults.GetResultCategory(category);
            // Non-scalar items and items from other categories are skipped, so one result holds
            // the entries for all eight lists.
            var items = result.ResultItems.OfType<ScalarDataItem>().Where(r => r.DictionaryKey == dictionaryKey).ToList();
            parameters.AddRange(items.Select(ParameterAndUnit.CreateInstance));
        }

        public class ParameterAndUnit : Engineering.CommonInterfaces.IParameterAndUnit
        {
            /// <summary>
            /// Checks run in a fixed order. Non-double or dimensionless values are kept raw with an
            /// empty unit. Valve size and minimum port diameter are written in inches. Everything
            /// else is converted for display. A dimensionless valve size therefore stays raw.
            /// </summary>
            public static ParameterAndUnit CreateInstance(ScalarDataItem result)
            {
                if (!result.IsDouble || result.Measurement == "Dimensionless")
                {
                    return new ParameterAndUnit(result.Name, result.Value);
                }
                if(IsValveDiameterOrPortSize(result))
                {
                    return CreateInstanceForValveSizeOrPortDiameter(result);
                }

                var converter = new OceanUnitConverter(result.Measurement);
                // The stored double is converted using the current culture, with the item's own
                // value passed as the converter parameter; the unit becomes the converter's
                // display symbol.
                var value = converter.Convert(result.DoubleValue, typeof(double), result.Value, CultureInfo.CurrentCulture);
                return new ParameterAndUnit(result.Name, value, converter.DisplaySymbol);
            }

            private static ParameterAndUnit CreateInstanceForValveSizeOrPortDiameter(ScalarDataItem result)
            {
                // Gives a string value fixed to inches, so these two fields do not follow the
                // display unit system.
                string inchValue = Measurements.DiameterInInch(result.DoubleValue);
                
                ParameterAndUnit paramWithLocalizedUnit = new ParameterAndUnit(result.Name, inchValue)
                                                            {
                                                                Unit = "Inch"
                                                            };
                return paramWithLocalizedUnit;
            }

            /// <summary>
            /// A NaN valve size or port diameter fails this test and falls through to the general
            /// converter branch.
            /// </summary>
            private static bool IsValveDiameterOrPortSize(ScalarDataItem result)
            {
                return result.IsDouble && 
                       DataHelper.IsNotNaN(result.DoubleValue) && 
                       (result.Name == CoreStrings.ValveSize_Label || 
                        result.Name == CoreStrings.MinPortDiamaeter_Label);
            }

            /// <summary>
            /// Recorded by the Value setter so that StringValue can return a stored string
            /// unchanged.
            /// </summary>
            private bool IsString { get; set; }

            private ParameterAndUnit(string name, object value, string unit)
            {
                Name = name;
                Value = value;
                Unit = unit;
            }

            private ParameterAndUnit(string name, object value)
            {
                Name = name;
                Value = value;
                Unit = string.Empty;
            }

            public string Name { get; }

            private object _value;
            private object Value
            {
                get { return _value; }
                set
                {
                    // Set on every assignment, so IsString always reflects the current value.
                    IsString = value is string;
                    _value = value;
                }
            }

            public string Unit { get; private set; }
            /// <summary>
            /// The typed accessors convert on each read; for a string value DoubleValue and
            /// BooleanValue depend on that string parsing.
            /// </summary>
            public double DoubleValue { get { return Convert.ToDouble(Value); } }
            public bool BooleanValue { get { return Convert.ToBoolean(Value); } }
            public string StringValue { get { return IsString ? Value as string : Convert.ToString(Value); } }
        }    
    }
}
