/*
 * Emits keywords under the DEVFFACT main code: the shared device type plus FFACTOR and HFACTOR,
 * each offered as a string overload and a double overload that route to the matching
 * AppendSubCodeKeyword overload.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    [ExcludeFromCodeCoverage]
    internal partial class FlowDeviceFactorKeywordBuilder : FlowDeviceKeywordBuilder
    {
        protected override string GetMainCode()
        {
            return "DEVFFACT";
        }

        public void AppendType(string value)
        {
            AppendSubCodeKeyword(TypeKeyword, value);
        }

        public void AppendFfactor(string value)
        {
            AppendSubCodeKeyword("FFACTOR", value);
        }

        public void AppendHfactor(string value)
        {
            AppendSubCodeKeyword("HFACTOR", value);
        }

        /// <summary>
        /// The double overloads leave number formatting to the base class, so callers do not format
        /// values themselves.
        /// </summary>
        public void AppendFfactor(double value)
        {
            AppendSubCodeKeyword("FFACTOR", value);
        }

        public void AppendHfactor(double value)
        {
            AppendSubCodeKeyword("HFACTOR", value);
        }
    }
}
