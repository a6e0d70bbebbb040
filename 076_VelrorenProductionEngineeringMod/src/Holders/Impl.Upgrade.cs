// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    // Used in CalibrationDataUpgrade.cs.
    internal static partial class AttributeDataUpgrade
    {
        internal const string c_IDColumnName = "c_IDColumnName";
        internal const string c_ParentIdColumnName = "c_ParentIdColumnName";
    }

    // Used in SplitHxIntoHxAndAegisForPlugin.cs.
    internal static partial class FieldsForOlgaCorrelation
    {
        internal static partial class DefinitionName
        {
            internal const string Name = "Name";
        }
        internal static partial class IsDimensionlessCapillaryNumberCorrelation
        {
            internal const string Name = "Name";
        }
        internal static partial class IsFoamingCorrelation
        {
            internal const string Name = "Name";
        }
        internal static partial class MultiPhaseFlowPackageMapping
        {
            internal const string Name = "Name";
        }
        internal static partial class MultiPhaseNumber
        {
            internal const string Name = "Name";
        }
    }

    // Used in SplitHxIntoHxAndAegisForPlugin.cs.
    internal static partial class KnownColumnNames
    {
        internal static partial class FriendlyName
        {
            internal const string Name = "Name";
        }
        internal static partial class MappedCorrelation
        {
            internal const string Name = "Name";
        }
        internal static partial class UserName
        {
            internal const string Name = "Name";
        }
    }
}
