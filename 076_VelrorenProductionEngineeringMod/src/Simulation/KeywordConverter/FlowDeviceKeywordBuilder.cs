using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    /// <summary>
    /// The main codes of a flow device (DEVFCERT, DEVFFACT): each names the device's model by its
    /// TYPE sub code.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal abstract class FlowDeviceKeywordBuilder : MainCodeKeyword
    {
        protected const string TypeKeyword = KeywordConstants.SubCode_Type;
    }
}
