/*
 * Internal description of one patch entry: its operation GUID, the property to change, the new
 * DiscriminatedValue, and a possible-values check flag.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Server;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node
{
    internal interface IPatchEntryData
    {
        string OperationGuid { get; }
        string ActualProperty { get; }
        DiscriminatedValue Value { get; }
        bool IgnorePossibleValuesCheck { get; }
    }
}
