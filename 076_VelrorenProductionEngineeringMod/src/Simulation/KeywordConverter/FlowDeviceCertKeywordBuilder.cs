/*
 * Emits keywords under the DEVFCERT main code: a device type, plus POUT, XMIN and XMAX, each value
 * string passed unchanged to AppendSubCodeKeyword.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    [ExcludeFromCodeCoverage]
    internal partial class FlowDeviceCertKeywordBuilder : FlowDeviceKeywordBuilder
    {
        protected override string GetMainCode()
        {
            return "DEVFCERT";
        }

        public void AppendType(string value)
        {
            // TypeKeyword comes from FlowDeviceKeywordBuilder, so this builder and the factor
            // builder write the device type under the same sub-code name.
            AppendSubCodeKeyword(TypeKeyword, value);
        }

        public void AppendPout(string value)
        {
            AppendSubCodeKeyword("POUT", value);
        }

        public void AppendXmin(string value)
        {
            AppendSubCodeKeyword("XMIN", value);
        }

        public void AppendXmax(string value)
        {
            AppendSubCodeKeyword("XMAX", value);
        }
    }
}
