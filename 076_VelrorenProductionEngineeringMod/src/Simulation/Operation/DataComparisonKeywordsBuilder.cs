/*
 * Produces engine keyword text for a data comparison operation. ToKeywords joins the operation
 * section built by the base class with a default options section. Two overrides supply its pieces:
 * a unit-factor options code and the data term sections. The data term sections are built from the
 * keywords that the calculation variable reports.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter;

    internal class DataComparisonKeywordsBuilder : OperationKeywordBuilder<DataComparisonOperation>, IOperationKeywordWriter<DataComparisonOperation>
    {
        public DataComparisonKeywordsBuilder(IEnumerable<Velroren.Production.Engineering.Model.Infrastructure.Plugins.IPluginService> pluginServices) : base(pluginServices)
        {
        }

        /// <summary>
        /// The operation section comes first, then a newline, then the options section.
        /// </summary>
        public string ToKeywords(DataComparisonOperation operation)
        {
            var optionsSection = new OptionsSectionBuilder().GetCode();
            var operationSection = ToKeywordsImpl(operation);
            return operationSection + KeywordBuilder.NewLine + optionsSection;
        }

        /// <summary>
        /// Sets only the unit factor, taken from a localized string.
        /// </summary>
        protected override KeywordSectionCode GetOptionsMainCode(DataComparisonOperation operation)
        {
            var sectionOptions = new ListSectionOptions();
            sectionOptions.AppendUFactor($@"{Localization.LocalizationSimulation.KeywordsLineOutputUnitFactor}");
            return sectionOptions;
        }

        /// <summary>
        /// Returns no sections when the variable reports no engine keywords. Otherwise it builds
        /// one data term section, or two for a two-phase separator that separates gas and water.
        /// </summary>
        protected override IEnumerable<KeywordSectionCode> GetPushMainCodes(DataComparisonOperation operation)
        {
            if (!operation.CalcVariable.GetEngineKeywords(out var divKeyword, out var calcKeyword))
            {
                return Enumerable.Empty<KeywordSectionCode>();
            }

            // Any base object that is not a TwoPhaseSeparator, or a separator with another fluid
            // type, takes the single-section path.
            var tsCalcVariable = operation.CalcVariable.BaseObject as TwoPhaseSeparator;

            //default case
            if (tsCalcVariable == null ||
                tsCalcVariable.SeparatedFluid != SeparatorFluidType.gasWater)
            {
                return new[]
                {
                    CreateDataTermSection(operation, divKeyword, calcKeyword)
                };
            }

            // The two sections share keywords and differ only in the label suffix, "Gas " or
            // "Liquid ".
            return new[]
            {
                CreateDataTermSection(operation, divKeyword, calcKeyword, "Gas "),
                CreateDataTermSection(operation, divKeyword, calcKeyword, "Liquid ")
            };
        }

        /// <summary>
        /// The third argument becomes the main code. The last one is appended to the label after
        /// the object name, giving a label such as "Sep1 Gas ". The text line quotes the keyword
        /// and the unit's display symbol.
        /// </summary>
        private static DataTermSectionCode CreateDataTermSection(DataComparisonOperation operation, string mainCode, string calcKeyword, string divKeyword = "")
        {
            var section = new DataTermSectionCode();
            section.AppendMaincode(mainCode);
            section.AppendLabel($@"{operation.CalcVariable.BaseObject.Name} {divKeyword}");
            section.AppendText($@"'{calcKeyword}' '{operation.CalcVariable.UnitMeasurementName.GetEngineDisplaySymbol()}'");
            return section;
        }

        private static bool HasAvailableValue(DataComparisonOperation operation, System.Func<MeasuredDataPoint, double> valueFunc)
        {
            return (operation.HasWell() && operation.WellLevelMeasuredData.Any(x => !double.IsNaN(valueFunc(x)))) || (operation.HasFlowline() && operation.FlowlineMeasuredData.Any(x => !double.IsNaN(valueFunc(x))));
        }

        private MinMaxPair MinMax(CalculationVariable calcVariable)
        {
            return new MinMaxPair
            {
                Min = calcVariable.MinValue,
                Max = calcVariable.MaxValue
            };
        }
    }
}
