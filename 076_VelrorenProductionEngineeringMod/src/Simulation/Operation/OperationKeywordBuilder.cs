/*
 * Turns a model calibration operation into simulator keyword text. ToKeywordsImpl asks the plugin
 * services for the vertical and horizontal flow correlation entry points, then builds each keyword
 * section in a fixed order and joins them through a KeywordBlock. Lookup tables filled in the
 * constructor map the calculation variable type and the flow rate type to keyword fragments,
 * operation properties and section append methods. Subclasses must supply the options section and
 * may override the optimize, correlation factor and push sections, whose defaults add nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    internal abstract class OperationKeywordBuilder<TOperation> where TOperation : ModelCalibrationOperation
    {
        /// <summary>
        /// Lookup of the ITERN type text by calculation variable type; calcOutletPressure has no
        /// entry, so GetIternMainCode must return before looking it up, and any other type without
        /// an entry throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<CalcVariableType, Func<FlowRateType, CalculationVariable, string>> IternToKeyword;
        /// <summary>
        /// Expressions rather than compiled delegates, so that GetPropertyInfo can reach the
        /// property and read its UnitMeasurementAttribute by reflection.
        /// </summary>
        private readonly Dictionary<FlowRateType, Expression<Func<TOperation, double>>> RateToProperty;
        /// <summary>
        /// Chooses the append method for the rate value; FrateKeywordWriter is also passed to these
        /// actions, so it has to be usable as a FluidDensitySection.
        /// </summary>
        private readonly Dictionary<FlowRateType, Action<FluidDensitySection, string>> RateToKeyword;
        private readonly IEnumerable<IPluginService> pluginServices;

        /// <summary>
        /// Sub code written when the flow rate is the calculated variable, e.g. GasFlowRate becomes
        /// "gas".
        /// </summary>
        private static readonly Dictionary<FlowRateType, string> FlowRateTypeToSubCode = new Dictionary<FlowRateType, string>()
        {
            { FlowRateType.GasFlowRate, "gas" },
            { FlowRateType.MassFlowRate, "mass" },
            { FlowRateType.LiquidFlowRate, "liq" }
        };

        protected OperationKeywordBuilder(IEnumerable<IPluginService> pluginServices)
        {
            // Inlet pressure always yields "q", and a custom variable yields "+" for direct
            // proportionality and "-" otherwise.
            this.IternToKeyword = new Dictionary<CalcVariableType, Func<FlowRateType, CalculationVariable, string>>
            {
                { CalcVariableType.calcFlowrate, (flowRateType, variable) => OperationKeywordBuilder<TOperation>.FlowRateTypeToSubCode[ flowRateType ] },
                { CalcVariableType.calcInletPressure, (flowRateType, variable) => "q" },
                { CalcVariableType.calcCustom, (flowRateType, variable) => variable.IsDirectProportionality ? "+" : "-" }
            };
            this.RateToProperty = new Dictionary<FlowRateType, Expression<Func<TOperation, double>>>
            {
                { FlowRateType.GasFlowRate, r => r.GasFlowRate },
                { FlowRateType.LiquidFlowRate, r => r.LiquidFlowRate },
                { FlowRateType.MassFlowRate, r => r.MassFlowRate }
            };
            this.RateToKeyword = new Dictionary<FlowRateType, Action<FluidDensitySection, string>>
            {
                { FlowRateType.GasFlowRate, ( converter, valueString ) => converter.AppendGas( valueString ) },
                { FlowRateType.LiquidFlowRate, ( converter, valueString ) => converter.AppendLiquid( valueString ) },
                { FlowRateType.MassFlowRate, ( converter, valueString ) => converter.AppendMass( valueString ) }
            };
            this.pluginServices = pluginServices;
        }
        
        protected string ToKeywordsImpl(TOperation operation)
        {
            // Both lists are materialised once because several sections below enumerate them
            // again.
            List<FlowCorrelationEntryPoint> verticalCorrelations = operation.GetEntryPoints(pluginServices, FlowCorrelationEntryPointType.VerticalFlow).ToList();
            List<FlowCorrelationEntryPoint> horizontalCorrelations = operation.GetEntryPoints(pluginServices, FlowCorrelationEntryPointType.HorizontalFlow).ToList();

            // The initializer order fixes the output order; the user DLL and push entries are
            // sequences rather than single sections.
            return new KeywordBlock
            {
                this.GetPlotMainCode(),
                this.GetOptimizeMainCode(operation),
                this.GetMulticaseMainCode(verticalCorrelations, horizontalCorrelations),
                this.GetUserDllMainCodes(verticalCorrelations, horizontalCorrelations),
                this.GetVcorrMainCodeForTypeAndSwapAngle(operation, verticalCorrelations.Any()),
                this.GetVcorrMainCodeForFactors(operation),
                this.GetHcorrMainCodeForType(horizontalCorrelations.Any()),
                this.GetHcorrMainCodeForFactors(operation),
                this.GetOptionsMainCode(operation),
                this.GetRateOrFrateMainCode(operation),
                this.GetIternMainCode(operation),
                this.GetPushMainCodes(operation)
            }.ToKeywords();
        }

        private KeywordSection GetIternMainCode(TOperation operation)
        {
            // When outlet pressure is the calculated variable no ITERN section is written.
            if (operation.CalculationVariableType == CalcVariableType.calcOutletPressure) return null;

            IternKeywordSection iternMainCode = new IternKeywordSection();

            iternMainCode.AppendType(this.IternToKeyword[operation.CalculationVariableType].Invoke(operation.FlowRateType, operation.CalcVariable));

            if (operation.CalculationVariableType == CalcVariableType.calcCustom)
            {
                // Bounds are written only for a custom variable, using its own unit name and min
                // and max values.
                iternMainCode.AppendXmin(EngineHelper.Format("{0}:0:{1}", operation.CalcVariable.UnitMeasurementName, operation.CalcVariable.MinValue, false, string.Empty));
                iternMainCode.AppendXmax(EngineHelper.Format("{0}:0:{1}", operation.CalcVariable.UnitMeasurementName, operation.CalcVariable.MaxValue, false, string.Empty));
            }

            // The outlet pressure is added only when the flowline has no injection.
            if (!operation.HasAnyInjectionInFlowline())
            {
                iternMainCode.AppendPout(GetUnitMeasurementValueString(operation, o => o.OutletPressure));
            }

            return iternMainCode;
        }

        protected abstract KeywordSection GetOptionsMainCode(TOperation operation);

        protected virtual KeywordSection GetOptimizeMainCode(TOperation operation)
        {
            return null;
        }

        /// <summary>
        /// Always returns a section, even when both lists are empty and it holds neither ALPHA nor
        /// BETA.
        /// </summary>
        private KeywordSection GetMulticaseMainCode(IList<FlowCorrelationEntryPoint> verticalCorrelations, IList<FlowCorrelationEntryPoint> horizontalCorrelations)
        {
            MulticaseKeywordSection multicaseMainCode = new MulticaseKeywordSection();

            if (verticalCorrelations.Any())
            {
                // Names are sorted so the output does not depend on the order the plugins return
                // them in; the default string comparer is culture sensitive.
                multicaseMainCode.AppendAlpha(verticalCorrelations.Select(entryPoint => entryPoint.Name).OrderBy(name => name).ToArray());
            }
            if (horizontalCorrelations.Any())
            {
                multicaseMainCode.AppendBeta(horizontalCorrelations.Select(entryPoint => entryPoint.Name).OrderBy(name => name).ToArray());
            }

            return multicaseMainCode;
        }
        
        /// <summary>
        /// Content is fixed and does not depend on the operation.
        /// </summary>
        private KeywordSection GetPlotMainCode()
        {
            PlotKeywordSection plotMainCode = new PlotKeywordSection();

            plotMainCode.AppendCasedata();
            plotMainCode.AppendJobdata();
            plotMainCode.AppendXycase("CaseList");

            return plotMainCode;
        }

        protected virtual IEnumerable<KeywordSection> GetPushMainCodes(TOperation operation)
        {
            return Enumerable.Empty<KeywordSection>();
        }

        private KeywordSection GetRateOrFrateMainCode(TOperation operation)
        {
            // A flow rate that is itself being calculated has no known value to write, so no rate
            // section is produced.
            if (operation.CalculationVariableType == CalcVariableType.calcFlowrate) return null;

            // Flowing conditions need FRATE with base pressure and temperature; any other
            // condition uses the plain RATE section.
            if (operation.FlowRateCondition == FlowRateCondition.Flowing) return this.GetFrateMainCode(operation);

            return this.GetRateMainCode(operation);
        }

        private KeywordSection GetRateMainCode(TOperation operation)
        {
            FluidDensitySection rateMainCode = new FluidDensitySection();

            this.RateToKeyword[operation.FlowRateType].Invoke(rateMainCode, GetUnitMeasurementValueString(operation, this.RateToProperty[operation.FlowRateType]));

            return rateMainCode;
        }

        private KeywordSection GetFrateMainCode(TOperation operation)
        {
            FrateKeywordWriter frateMainCode = new FrateKeywordWriter();

            this.RateToKeyword[operation.FlowRateType].Invoke(frateMainCode, GetUnitMeasurementValueString(operation, this.RateToProperty[operation.FlowRateType]));
            frateMainCode.AppendBasePres(GetUnitMeasurementValueString(operation, o => o.FlowRateConditionPressure));
            frateMainCode.AppendBaseTemp(GetUnitMeasurementValueString(operation, o => o.FlowRateConditionTemperature));

            return frateMainCode;
        }

        protected static double RadiansToDegrees(double radians)
        {
            // For example, Math.PI / 2 gives 90.
            return radians * 180 / Math.PI;
        }

        private static PropertyInfo GetPropertyInfo(Expression<Func<TOperation, double>> propertyLambda)
        {
            // The cast throws InvalidCastException when the lambda body is not a member access,
            // and the as cast gives null when the member is a field rather than a property.
            var memberExp = (MemberExpression)propertyLambda.Body;
            var propertyInfo = memberExp.Member as PropertyInfo;

            return propertyInfo;
        }

        private static string GetUnitMeasurementValueString(TOperation operation, Expression<Func<TOperation, double>> propertyLambda)
        {
            PropertyInfo propertyInfo = GetPropertyInfo(propertyLambda);
            // Only attributes declared directly on the property are searched; a property without
            // UnitMeasurementAttribute makes the indexing below throw IndexOutOfRangeException.
            object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(UnitMeasurementAttribute), false);
            // The value is unboxed as Double, matching the double the expressions return.
            Double valueMeasurement = (Double)propertyInfo.GetValue(operation);
            UnitMeasurementAttribute unitMeasurementAttribute = (UnitMeasurementAttribute)customAttributes[0];

            // The unit name comes from the attribute on the property, not from the operation, so
            // every value of one property is written in the same unit.
            return EngineHelper.Format("{0}:1:{1}", unitMeasurementAttribute.UnitMeasurementName, true, valueMeasurement);
        }

        private static bool RequiresUserDll(FlowCorrelationEntryPoint entryPoint)
        {
            // Only entry points whose plugin names a file need a USERDLL section.
            return !string.IsNullOrEmpty(entryPoint.Plugin.FileName);
        }

        private IEnumerable<KeywordSection> GetUserDllMainCodes(IEnumerable<FlowCorrelationEntryPoint> verticalCorrelations, IEnumerable<FlowCorrelationEntryPoint> horizontalCorrelations)
        {
            // Union drops an entry point that appears in both lists, so it is written once, and
            // sorting by name keeps the output stable; the Select runs lazily and builds new
            // writers each time the sequence is enumerated.
            return verticalCorrelations.Union(horizontalCorrelations)
                .Where(RequiresUserDll)
                .OrderBy(entryPoint => entryPoint.Name)
                .Select(entryPoint =>
                {
                    UserDllKeywordWriter userDllMainCode = new UserDllKeywordWriter();
                    userDllMainCode.AppendPluginFileName(entryPoint.GetPluginFileName());
                    userDllMainCode.AppendName(entryPoint.Name);
                    userDllMainCode.AppendFunctionName(entryPoint.FunctionName);
                    // The linkage info enum is written as its integer value.
                    userDllMainCode.AppendLinkageInfo(((int)entryPoint.LinkageInfo).ToString());
                    userDllMainCode.AppendEntryPointType(entryPoint.GetEntryPointType());
                    userDllMainCode.AppendTitle(entryPoint.DisplayName);
                    userDllMainCode.AppendOptions(entryPoint.GenerateOptions());
                    userDllMainCode.AppendDescription(entryPoint.GenerateDescription());
                    return userDllMainCode;
                });
        }

        private KeywordSection GetVcorrMainCodeForTypeAndSwapAngle(TOperation operation, bool requiredType)
        {
            VcorrKeywordWriter vcorrMainCode = new VcorrKeywordWriter();

            if (requiredType)
            {
                // The library type is requested only when vertical correlations exist.
                vcorrMainCode.AppendType("WRITE-AS-LIBRARY");
            }

            // The swap angle is stored in radians but written in degrees with the invariant
            // culture, so the decimal separator is always a point.
            vcorrMainCode.AppendAngle(RadiansToDegrees(operation.SwapAngle).ToString(CultureInfo.InvariantCulture));

            return vcorrMainCode;
        }

        protected virtual KeywordSection GetVcorrMainCodeForFactors(TOperation operation)
        {
            return null;
        }

        private KeywordSection GetHcorrMainCodeForType(bool requriedType)
        {
            // Unlike VCORR, which always carries the angle, HCORR is left out entirely when there
            // are no horizontal correlations.
            if (!requriedType) return null;

            HcorrKeywordWriter hcorrMainCode = new HcorrKeywordWriter();
            hcorrMainCode.AppendType("WRITE-AS-LIBRARY");
            return hcorrMainCode;
        }

        protected virtual KeywordSection GetHcorrMainCodeForFactors(TOperation operation)
        {
            return null;
        }
    }
}
