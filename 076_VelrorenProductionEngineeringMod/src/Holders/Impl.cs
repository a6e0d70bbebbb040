// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
    // Used in SqlUpgradeActionBase.cs, UpgradeAction.cs.
    internal static partial class NuString
    {
        internal const string _AXQFREI_XHILIUFkiv3_o6sT0Sw = "_AXQFREI_XHILIUFkiv3_o6sT0Sw";
        internal const string _hvDUsZvf4IOYJPJsx2_lDHszgk8M_ = "_hvDUsZvf4IOYJPJsx2_lDHszgk8M_";
        internal const string _nhi9WxvGXPZ2YaLbJIFQiff2l = "_nhi9WxvGXPZ2YaLbJIFQiff2l";
        internal const string _tLzTAeMCZhIZl8hqnUXLMIbJaE = "_tLzTAeMCZhIZl8hqnUXLMIbJaE";
    }
}
