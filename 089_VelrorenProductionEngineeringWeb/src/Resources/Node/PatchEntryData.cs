/*
 * Immutable record of one patch entry: operation id, target property name, new value and a
 * possible-values flag. NodePatchResource reads the first three of these and takes the flag from
 * the patch instead of from this entry.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node
{
    internal class PatchEntryData : IPatchEntryData
    {
        public PatchEntryData(string operationGuild, string actualPropertyName, DiscriminatedValue effectiveValue, bool ignorePossibleValuesCheck)
        {
            OperationGuid = operationGuild;
            ActualProperty = actualPropertyName;
            Value = effectiveValue;
            IgnorePossibleValuesCheck = ignorePossibleValuesCheck;
        }

        public string OperationGuid { get; private set; }
        public string ActualProperty { get; private set; }
        public DiscriminatedValue Value { get; private set; }
        public bool IgnorePossibleValuesCheck { get; private set; }
    }
}
