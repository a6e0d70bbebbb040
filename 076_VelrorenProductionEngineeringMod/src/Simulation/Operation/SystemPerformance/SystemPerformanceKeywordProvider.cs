using System;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
#if(IsMockITF)
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.CommonInterfaces.Factory;
#endif


namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    /// <summary>
    /// Helper to get the keyword.
    /// </summary>
    public class SystemPerformanceKeywordProvider
    {
        #region Private, Fields

        // The sys perf that uses this engine provider
        private readonly SystemPerformanceOperation operation;

        /// <summary>
        /// Gets the keyword sensitivity value provider to take the temperature from.
        /// </summary>
        /// <value>The keyword sensitivity value provider to take the temperature from.</value>
        private  ISystemPerformanceSensitivityValueProvider KeywordSensitivityValueProvider
        => this.operation.CurrentKeywordSensitivityValueProvider;
        #endregion Private, Fields

        #region Constructors 

        /// <summary>
        /// Ctor of SystemPerformanceKeyword provider.
        /// </summary>
        /// <param name="operation">The operation.</param>
        public SystemPerformanceKeywordProvider(SystemPerformanceOperation operation)
        {
            this.operation = operation;
        }

        #endregion Constructors 

        #region Private Methods

        /// <summary>
        /// Gets the Pw static line.
        /// </summary>
        /// <param name="completion">The perforation.</param>
        /// <returns>String</returns>
        public string GetPwStaticLine(NamedItem completion)
        {
            if (IsPerforationWithCompletionModel(completion))
            {
                return GetLine(completion, "StaticPw", "PwStatic");
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the temperature line.
        /// </summary>
        /// <param name="completion">The perforation.</param> 
        /// <returns>String</returns>
        public string GetTemperatureLine(NamedItem completion)
        {
            if (IsPerforationWithCompletionModel(completion))
            {
                return GetLine(completion, "StaticTemperature", "TemperatureStatic");
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets a line from a completion model keyword.
        /// </summary>
        /// <param name="completion">The named item.</param>
        /// <param name="subCode">The sub Code.</param>
        /// <returns>The keyword value.</returns>
        public string GetCompletionModelKeywordText(NamedItem completion, string subCode)
        {
            if (IsPerforationWithCompletionModel(completion))
            {
                return GetKeywordText(completion, subCode);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the esp keyword text.
        /// </summary>
        /// <param name="espDescription">The esp description.</param>
        /// <param name="subCode">The sub code.</param>
        /// <returns>string.</returns>
        public string GetEspKeywordText(IImplESPDescription espDescription, string subCode)
        {
            if (espDescription == null)
            {
                return string.Empty;
            }
            var esp = FacadeAccessor.Resolve<ESP>(espDescription.DurableId);
            return this.GetKeywordText(esp, subCode);
        }

        /// <summary>
        /// Gets the keyword text.
        /// </summary>
        /// <param name="namedItem">The named item.</param>
        /// <param name="subCode">The sub code.</param>
        /// <returns>string.</returns>
        public string GetKeywordText(NamedItem namedItem, string subCode)
        {
            if (namedItem != null)
            {
                return this.GetLine(namedItem as IPropertyNameFromSubCode, namedItem, subCode);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the keyword value.
        /// </summary>
        /// <param name="namedItem">The named item.</param>
        /// <param name="subCode">The sub Code.</param>
        /// <returns>object.</returns>
        public object GetKeywordValue(NamedItem namedItem, string subCode)
        {
            if (namedItem != null)
            {
                return this.GetValue(namedItem as IPropertyNameFromSubCode, namedItem, subCode);
            }

            return null;
        }

        private static bool IsPerforationWithCompletionModel(NamedItem item)
        {
            if (item != null)
            {
                if (item is Perforation perforation)
                {
                    return perforation.CompModel != null;
                }
            }
            return false;
        }

        private String GetLine(NamedItem namedItem, String keyword, String componentPropertySubcode)
        {
            if (namedItem == null || keyword == null || componentPropertySubcode == null)
            {
                return string.Empty;
            }

            var value = this.GetValue(namedItem, componentPropertySubcode);
            var keywordName = this.GetKeyword(namedItem, keyword);
            if (!string.IsNullOrEmpty(value))
            {
                return keywordName + ResourceStrings.DefaultKeywordValueSeparator + value + CommonStringResources.EndOfLine;
            }
            else
            {
                return string.Empty;
            }
        }

        private string GetKeyword(NamedItem namedItem, string keyword)
        {
            var perforation = namedItem as Perforation;
            if (perforation?.CompModel is HydraulicFractureCompletionModel && keyword == "Pwf")
            {
                return "PI";
            }

            return keyword;
        }

        private string GetLine(IPropertyNameFromSubCode instance, NamedItem namedItem, string subCode)
        {
            return this.GetLine(namedItem, subCode, this.GetPropertyName(instance, subCode));
        }

        private String GetValue(NamedItem namedItem, String prop)
        {
            if (this.KeywordSensitivityValueProvider == null || prop == null)
            {
                return string.Empty;
            }

            bool hasValue;
            object v;
            string vstr;
            (hasValue, v, vstr) = this.KeywordSensitivityValueProvider.GetValueAndData(namedItem, prop);
            if (!hasValue)
            {
                return string.Empty;
            }

            return FormatWithUnitMeasurement(v, vstr);

        }

        private static string FormatWithUnitMeasurement(object value, string measurement)
        {
            return EngineHelper.Format("{0}={1}", measurement, value);
        }

        private string GetPropertyName(IPropertyNameFromSubCode instance, string subCode)
        {
            if (string.IsNullOrEmpty(subCode) || instance == null)
            {
                return null;
            }

            return instance.GetPropertyName(subCode);
        }

        private object GetValue(IPropertyNameFromSubCode instance, NamedItem namedItem, string subCode)
        {
            return this.GetRawValue(this.GetPropertyName(instance, subCode), namedItem);
        }

        private object GetRawValue(String prop, NamedItem namedItem)
        {
            if (this.KeywordSensitivityValueProvider == null || prop == null)
            {
                return null;
            }

            bool hasValue;
            object v;
            (hasValue, v, _) = this.KeywordSensitivityValueProvider.GetValueAndData(namedItem, prop);
            if (!hasValue)
            {
                return null;
            }

            return v;
        }

        #endregion Private Methods
    }
}
